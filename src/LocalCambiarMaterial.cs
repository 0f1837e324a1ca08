/*
 * Gives this renderer materialA to materialD according to the stored "local" team value 1 to 4;
 * any other value keeps its current material.
 */
using UnityEngine;

public class LocalCambiarMaterial : MonoBehaviour {

	public Material materialA, materialB, materialC, materialD;
	
	// Use this for initialization
	public void Start () 
	{
		
		if (PlayerPrefs.GetInt("local") == 1)
			gameObject.renderer.material = materialA;
		if (PlayerPrefs.GetInt("local") == 2)
			gameObject.renderer.material = materialB;
		if (PlayerPrefs.GetInt("local") == 3)
			gameObject.renderer.material = materialC;
		if (PlayerPrefs.GetInt("local") == 4)
			gameObject.renderer.material = materialD;
	}
}
