/*
 * Orbits around the centre object about Vector3.back, turning in the XY plane at
 * RotacionPorSegundo degrees per second.
 */
using UnityEngine;


public class RotarEnCanvas : MonoBehaviour 
{

	public Transform ObjetoCentroDeRotacion;
	public float RotacionPorSegundo = 75;
	
	
	void Start () 
	{
				
	}
	
	void Update () 
	{
			transform.RotateAround (ObjetoCentroDeRotacion.position, Vector3.back, RotacionPorSegundo *Time.deltaTime);
	}
}
