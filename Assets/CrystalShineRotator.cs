/*
 * Spins the object about its z axis by Speed degrees every physics step.
 */
using UnityEngine;

public class CrystalShineRotator : MonoBehaviour {
	
	public float Speed;
	
	void FixedUpdate ()
	{
		transform.rotation = Quaternion.Euler(
			transform.eulerAngles.x,
			transform.eulerAngles.y,
			transform.eulerAngles.z + Speed
		);
	}
}
