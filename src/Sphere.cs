using UnityEngine;

/// <summary>
/// The ball's component on "soccer_ball": Botones marks here the shoot and pass buttons of the touch controls.
/// </summary>
public class Sphere : MonoBehaviour {

	//Botón de disparo pulsado, y levantado el dedo tras pulsarlo
	public bool pressiPhoneShootButton;
	public bool pressiPhoneShootButtonEnded;
	//Botón de pase pulsado
	public bool pressiPhonePassButton;
}
