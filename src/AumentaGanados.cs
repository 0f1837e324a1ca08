using UnityEngine;

/// <summary>
/// Each time this component starts, adds one win; an unset key reads as 0.
/// </summary>
public class AumentaGanados : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		PlayerPrefs.SetInt("partidos_ganados",PlayerPrefs.GetInt("partidos_ganados")+1);
	}
}
