using UnityEngine;


public class Area_Script : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	//Al salir del Area forzar salida del portero al origen
	void OnTriggerExit(Collider coll) 
	{
		
		// Both keeper tags must carry GoalKeeper_Script, or GetComponent returns null here.
		if (coll.gameObject.tag == "GoalKeeper" || coll.gameObject.tag == "GoalKeeper_Oponent") 
		{

			coll.gameObject.GetComponent<GoalKeeper_Script> ().state = GoalKeeper_Script.GoalKeeper_State.GO_ORIGIN;
			
		}
	}
}
