/*
 * Shows a sped-up match clock on a UI Text, prefixed by the half number stored in PlayerPrefs
 * under "tiempo". At 45 game minutes it freezes the display, hides three objects and whistles;
 * past 46 it records the next half and loads the half-time scene, or a result scene chosen by
 * comparing the two stored scores.
 */
using UnityEngine;
using UnityEngine.UI;

public class TiempoDeJuego : MonoBehaviour {
	public Text counterText;
	public float seconds;
	public float minutes;
	private bool bandera1=true;
	public GameObject objeto1;
	public GameObject objeto2;
	public GameObject objeto3;
	public GameObject objeto4;
	public GameObject objeto5;
	public AudioClip Pitaso;


	// Use this for initialization
	void Start () {
		counterText = GetComponent<Text> ();
		audio.PlayOneShot (Pitaso);
	}
	
	// Update is called once per frame
	void Update () {
		// Game time runs ten times real time, so after 270 real seconds minutes reaches 45.
		minutes =  (int)(10 * Time.timeSinceLevelLoad / 60f);
		seconds = (int)(10 * Time.timeSinceLevelLoad  % 60f);

		if (minutes<45) {

			counterText.text = PlayerPrefs.GetInt("tiempo")+"T:" + minutes.ToString ("00") + ":" + seconds.ToString ("00");
		} else {
			// bandera1 keeps the end-of-half actions to the first frame at 45 minutes.
			if (bandera1) {
				counterText.text=PlayerPrefs.GetInt("tiempo")+"T:"+ "45" + ":" + "00";
				objeto3.SetActive(false);
				objeto4.SetActive(false);
				objeto5.SetActive(false);
				audio.PlayOneShot (Pitaso);
				bandera1=false;

				}
			if (minutes>46){
				if(PlayerPrefs.GetInt("tiempo")==1){
					PlayerPrefs.SetInt("tiempo",2);
					Application.LoadLevel("mediotiempo");
				}else if(PlayerPrefs.GetInt("tiempo")==2){
					PlayerPrefs.SetInt("tiempo",3);
					if((PlayerPrefs.GetInt("score1")>(PlayerPrefs.GetInt("score2")))){

						Application.LoadLevel("youwin");
					}else if((PlayerPrefs.GetInt("score1")<(PlayerPrefs.GetInt("score2")))){
						
						Application.LoadLevel("nowin");
					}else{
						
						Application.LoadLevel("empate");
					}
				}
			}
		}

	}
}
