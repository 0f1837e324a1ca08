/*
 * Gives this renderer one of four inspector materials, chosen by the stored "visitante" team value
 * 1 to 4; any other value keeps its current material.
 */
using UnityEngine;

public class CambiarMaterial : MonoBehaviour {

	public Material materialA, materialB, materialC, materialD;
	
	// Use this for initialization
	public void Start () 
	{
		
		if (PlayerPrefs.GetInt("visitante") == 1)
			gameObject.renderer.material = materialA;
		if (PlayerPrefs.GetInt("visitante") == 2)
			gameObject.renderer.material = materialB;
		if (PlayerPrefs.GetInt("visitante") == 3)
			gameObject.renderer.material = materialC;
		if (PlayerPrefs.GetInt("visitante") == 4)
			gameObject.renderer.material = materialD;
	}
}
