using UnityEngine;

/// <summary>
/// Each time this component starts, adds one loss; an unset key reads as 0.
/// </summary>
public class AumentaPerdidos : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		PlayerPrefs.SetInt("partidos_perdidos",PlayerPrefs.GetInt("partidos_perdidos")+1);	
	}
}
