/*
 * Fades this CanvasGroup in, holds, fades out, then loads the named scene; each phase lasts its
 * field's value in seconds.
 */
using UnityEngine;
using System.Collections;

public class FadeInOut : MonoBehaviour {
	public string NombreSiguienteEscena;
	
	public int TiempoFadeIn=2;
	public int TiempoEspera=2;
	public int TiempoFadeOut=2;
	
	public void Start() {
		CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
		
		canvasGroup.alpha = 0.0f;
		
		StartCoroutine(DoFade());
	}
	
	IEnumerator DoFade() {
		CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
		while (canvasGroup.alpha < 1.0f)
		{
			// Adding deltaTime over the duration each frame means TiempoFadeIn 2 at 60 fps adds
			// about 0.0083 per frame, reaching full alpha near 120 frames.
			canvasGroup.alpha += Time.deltaTime / TiempoFadeIn;
			yield return null;
		}
		
		yield return new WaitForSeconds(TiempoEspera);
		
		while (canvasGroup.alpha > 0.0f)
		{
			canvasGroup.alpha -= Time.deltaTime / TiempoFadeOut;
			yield return null;
		}
		
		Application.LoadLevel(NombreSiguienteEscena);
		
		canvasGroup.interactable = false;
		
		yield return null;
	}
}
