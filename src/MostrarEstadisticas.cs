/*
 * Fills the statistics screen once, on Start: it finds six texts by name, reads the matching
 * stored counters and writes each one as a number. The played, won, lost and drawn counts are the
 * ones raised by the start button and by the result scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MostrarEstadisticas : MonoBehaviour {

	Text mi_partidos_jugados;
	Text mi_partidos_ganados;
	Text mi_partidos_perdidos;
	Text mi_partidos_empatados;
	Text mi_total_goles_realizados;
	Text mi_total_goles_recibidos;

	public int v_partidos_jugados;
	public int v_partidos_ganados;
	public int v_partidos_perdidos;
	public int v_partidos_empatados;
	public int v_total_goles_realizados;
	public int v_total_goles_recibidos;
	// Use this for initialization
	
	void Start () {
		// If any named object is missing, Find returns null and the GetComponent call throws, so
		// none of the texts get filled.
		mi_partidos_jugados = GameObject.Find ("txt_partidos_jugados").GetComponent<Text>();
		mi_partidos_ganados = GameObject.Find ("txt_partidos_ganados").GetComponent<Text>();
		mi_partidos_perdidos = GameObject.Find ("txt_partidos_perdidos").GetComponent<Text>();
		mi_partidos_empatados = GameObject.Find ("txt_partidos_empatados").GetComponent<Text>();
		mi_total_goles_realizados = GameObject.Find ("txt_total_goles_realizados").GetComponent<Text>();
		mi_total_goles_recibidos = GameObject.Find ("txt_total_goles_recibidos").GetComponent<Text>();

		// GetInt returns 0 for a key that was never saved, so a fresh install shows zeros.
		v_partidos_jugados = PlayerPrefs.GetInt ("partidos_jugados");
		v_partidos_ganados = PlayerPrefs.GetInt ("partidos_ganados");
		v_partidos_perdidos = PlayerPrefs.GetInt ("partidos_perdidos");
		v_partidos_empatados = PlayerPrefs.GetInt ("partidos_empatados");
		v_total_goles_realizados = PlayerPrefs.GetInt ("total_goles_realizados");
		v_total_goles_recibidos = PlayerPrefs.GetInt ("total_goles_recibidos");
		mi_partidos_jugados.text = "" + v_partidos_jugados;
		mi_partidos_ganados.text =""+ v_partidos_ganados;
		mi_partidos_perdidos.text =""+ v_partidos_perdidos;
		mi_partidos_empatados.text = "" + v_partidos_empatados;
		mi_total_goles_realizados.text =""+ v_total_goles_realizados;
		mi_total_goles_recibidos.text =""+ v_total_goles_recibidos;
	}
	
}
