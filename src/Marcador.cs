/*
 * Shows the stored match score on two texts found by name, reading "score1" and "score2", which
 * starting a match from the menu resets to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Marcador : MonoBehaviour {

	Text mi_score_local;
	Text mi_score_visitante;
	public int score_local;
	public int score_visiting;
	// Use this for initialization
	
	void Start () {
		mi_score_local = GameObject.Find ("score_local_valrinor").GetComponent<Text>();
		mi_score_visitante = GameObject.Find ("score_visitante_valrinor").GetComponent<Text>();
		
		score_local = PlayerPrefs.GetInt ("score1");
		score_visiting =PlayerPrefs.GetInt ("score2");
		mi_score_local.text = "" + score_local;
		mi_score_visitante.text = ""+score_visiting;
	}
	
	
}
