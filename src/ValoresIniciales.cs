/*
 * Resets six match statistics stored in PlayerPrefs to zero when the component starts.
 */
using UnityEngine;

public class ValoresIniciales : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		PlayerPrefs.SetInt("partidos_jugados",0);
		PlayerPrefs.SetInt("partidos_ganados",0);
		PlayerPrefs.SetInt("partidos_perdidos",0);
		PlayerPrefs.SetInt("partidos_empatados",0);
		PlayerPrefs.SetInt("total_goles_realizados",0);
		PlayerPrefs.SetInt("total_goles_recibidos",0);
	}

}
