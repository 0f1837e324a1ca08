/*
 * A trigger volume that makes the linked keeper dive left or right, depending on this object's
 * tag, when a non-kinematic ball enters moving faster than 5 toward the keeper.
 */
using UnityEngine;

public class GoalKeeperJump : MonoBehaviour 
{
	
	public GoalKeeper_Script goalKeeper;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Ball" )
		{
			Vector3 d = goalKeeper.transform.forward;
			Vector3 v = other.gameObject.rigidbody.velocity;
			v.Normalize ();
			float dot = Vector3.Dot (d, v);
			
			Debug.Log ("det " + Mathf.Acos (dot) * 57 + " speed " + other.gameObject.rigidbody.velocity.magnitude); 
			
			// Acos gives 0 to pi, and 57 roughly turns it into degrees; a ball heading straight at
			// the keeper's front (dot -1) gives about 179 and passes the check.
			float det = Mathf.Acos (dot) * 57;
			
			if( det > 90 && det < 270) 
			{
				if (other.gameObject.rigidbody.velocity.magnitude > 5f)
				{
					if (!other.gameObject.rigidbody.isKinematic){
						if (tag == "GoalKeeper_Jump_Left") 
						{
							goalKeeper.state = GoalKeeper_Script.GoalKeeper_State.JUMP_LEFT;
							goalKeeper.gameObject.animation.Play ("portero_despeje_lateral_izquierdo_alto");
							Debug.Log ("Left");
						}
						
						if (tag == "GoalKeeper_Jump_Right") 
						{
							goalKeeper.state = GoalKeeper_Script.GoalKeeper_State.JUMP_RIGHT;
							goalKeeper.gameObject.animation.Play ("portero_despeje_lateral_derecho_alto");
							Debug.Log ("Right");
						}
					}
				}	
				
			}
		}
	}
}//fin clase
