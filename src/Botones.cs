using UnityEngine; 
 
/// <summary>
/// UI button handlers for touch input, sprint, pause, team choice and scene changes.
/// </summary>
public class Botones : MonoBehaviour
{

	
	GameObject sphere;
	/// <summary>
	/// Static so other scripts can read it: 1 normally, 1.4 while sprint is held.
	/// </summary>
	public static float Turbo = 1;
	
	//Referencia al GameObject Esfera para mover la esfera
	void Start()
	{
		sphere = GameObject.Find("soccer_ball");
		  
	}
	 
	
	//Accion de disparar de los botones del iPhone
	public void Disparar()
	{
		// Sphere is fetched on every press, so soccer_ball must have existed when Start ran.
		sphere.GetComponent<Sphere>().pressiPhoneShootButton = true;
	}
	
	//Accion de disparar de los botones del iPhone al levantar el dedo
	public void Disparar_soltar()
	{
		sphere.GetComponent<Sphere>().pressiPhoneShootButton = false;
		sphere.GetComponent<Sphere>().pressiPhoneShootButtonEnded = true;
	}
	
	//Accion de pases de los botones del iPhone
	public void Pasar()
	{
		sphere.GetComponent<Sphere>().pressiPhonePassButton = true;
	}
	
	//Accion de pases de los botones del iPhone al levantar el dedo
	public void Pasar_soltar()
	{
		sphere.GetComponent<Sphere>().pressiPhonePassButton = false;
	}
	
	//Acción de correr al botón de sprint del iPhone
	public void Sprint()
	{
		Turbo = 1.4f;
	}
	
	//Acción de dejar de correr al soltar el botón de sprint del iPhone
	public void Sprint_soltar()
	{
		Turbo = 1;
	}
	
	//Reinicio de tiempo y marcador al iniciar un partido desde el menu principal
	public void Iniciar ()
	{
		PlayerPrefs.SetInt ("tiempo", 1);
		PlayerPrefs.SetInt ("score1", 0);
		PlayerPrefs.SetInt ("score2", 0);
		PlayerPrefs.SetInt ("pausado", 0);
		Time.timeScale=1f;
		// The match counts as played here, at kickoff, before any result is known.
		PlayerPrefs.SetInt ("partidos_jugados", PlayerPrefs.GetInt("partidos_jugados")+1);
		//Cambio a la escena de inicio
		Application.LoadLevel ("cargando");
	}
	
	public void Continuar ()
	{
		Application.LoadLevel ("cargando");
	}
	
	public void YoSoy1()
	{
		// Team ids 1 to 4 select the matching textures and materials in the kit and logo scripts.
		PlayerPrefs.SetInt ("local", 1);
		Application.LoadLevel ("seleccion2");
	}
	
		public void YoSoy2()
	{
		PlayerPrefs.SetInt ("local", 2);
		Application.LoadLevel ("seleccion2");
	}
		public void YoSoy3()
	{
		PlayerPrefs.SetInt ("local", 3);
		Application.LoadLevel ("seleccion2");
	}
		public void YoSoy4()
	{
		PlayerPrefs.SetInt ("local", 4);
		Application.LoadLevel ("seleccion2");
	}
	
	public void IniciarCon1()
	{
		PlayerPrefs.SetInt ("visitante", 1);
		Application.LoadLevel ("inicio");
	}
	
		public void IniciarCon2()
	{
		PlayerPrefs.SetInt ("visitante", 2);
		Application.LoadLevel ("inicio");
	}
		public void IniciarCon3()
	{
		PlayerPrefs.SetInt ("visitante", 3);
		Application.LoadLevel ("inicio");
	}
		public void IniciarCon4()
	{
		PlayerPrefs.SetInt ("visitante", 4);
		Application.LoadLevel ("inicio");
	}
	
	public void Reiniciar()
	{
		Application.LoadLevel ("estadisticas");
	}
	
	public void IrASeleccion1()
	{
		Application.LoadLevel ("seleccion");
	}
	public void Ganar()
	{
		Application.LoadLevel ("youwin");
	}
	
	//Botón para salir del juego
	public void Salir()
	{
		Application.Quit();	
	}

	public void Pausa()
	{
		//Para pausar el juego.
		if(PlayerPrefs.GetInt ("pausado") == 0)
		{
			// A timeScale of 0 makes deltaTime 0, freezing motion driven by it, such as Rotar.
			Time.timeScale=0;
			PlayerPrefs.SetInt ("pausado", 1);
			Debug.Log("pausa1");
		}
		else
		{
			
			Time.timeScale=1f;
			PlayerPrefs.SetInt ("pausado", 0);
			Debug.Log("pausa0");
		}
	}
}
