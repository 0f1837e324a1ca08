using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// Captures the screen to a PNG file and hands it to an Android send intent.
/// </summary>
public class BotonPantallazo : MonoBehaviour {

	public void CapturarPantalla ()
	{
		StartCoroutine (ScreenShotManual ());
	}


	IEnumerator ScreenShotManual ()
	{
		//Espera a que el Frame termine
		yield return new WaitForEndOfFrame();
		
		// ReadPixels must run after rendering finishes, which is why the coroutine waits for end
		// of frame first.
		Rect rect = new Rect(0, 0, Screen.width, Screen.height); //Se crea el objeto de captura
		// RGB24 drops alpha, and no mipmaps are needed for a one-off capture.
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false); //Asigna al objeto de captura las dimensiones de la pantalla creando una nueva textura
		texture.ReadPixels(rect, 0, 0);                   //Lee los pixeles
		texture.Apply();                                  //Los aplica
		byte[] dataToSave = texture.EncodeToPNG();        //Cofifica el archivo en bytes
		// The PNG bytes are already copied out, so the texture can be released now.
		Destroy(texture);                                 //Destruye el uso de memoria de la entrada
		
		//_________Inicio para Guardar el pantallazo en la isla y usarlo
		string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
		// Names resolve only to the second, so two captures in the same second share a file and
		// the later one overwrites it.
		File.WriteAllBytes(destination, dataToSave);

		
		//Inicio de Compartir________________________
		//Coge la clase Intent, genera un intent
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		// The Java bridge used from here works only in an Android player.
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		
		//Genera la acción de Iniciar
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		
		//Genera la ruta
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + destination);
		
		//Genera el Envió
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"),uriObject);
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),"Mensaje");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"),"Titulo");
		// Only the last setType applies, so the intent goes out as image/png.
		intentObject.Call<AndroidJavaObject> ("setType", "image/png");
		
		//Genera Actividad
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
	}
}
