using UnityEngine;


//Clase encargada de forzar al nombre del jugador de jugar como local o visitante.
public class Communicator : MonoBehaviour {

	public static string nameCPU;
	public static string namePlayer;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void Awake()
	{
		// Keeps this object across LoadLevel; the static names persist regardless.
		DontDestroyOnLoad (this);
	}
}
