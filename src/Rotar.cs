/*
 * Orbits around the centre object about world up, RotacionPorSegundo degrees each second,
 * frame-rate independent.
 */
using UnityEngine;


public class Rotar : MonoBehaviour 
{

	public Transform ObjetoCentroDeRotacion;
	public float RotacionPorSegundo = 75;
	
	
	void Start () 
	{
				
	}
	
	void Update () 
	{
			transform.RotateAround (ObjetoCentroDeRotacion.position, Vector3.up, RotacionPorSegundo *Time.deltaTime);
	}
}
