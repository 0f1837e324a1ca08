using UnityEngine;

/// <summary>
/// Each time this component starts, adds one draw; an unset key reads as 0.
/// </summary>
public class AumentaEmpatados : MonoBehaviour {
	
	// Use this for initialization
	public void Start () 
	{
		PlayerPrefs.SetInt("partidos_empatados",PlayerPrefs.GetInt("partidos_empatados")+1);
	}
}
