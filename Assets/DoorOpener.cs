/*
 * Trigger that opens its linked door while a flashlight of matching color is inside it, or any
 * flashlight when Color is "any", and lights an attached crystal shine if there is one.
 */
using UnityEngine;

public class DoorOpener : MonoBehaviour {
	public bool IsOneTime;
	public string Color;
	public OpenableDoor Door;

	void OnTriggerEnter (Collider other)
	{
		if (!other.CompareTag("Flashlight") || Door == null)
		{
			return;
		}
		
		if (other.GetComponent<Flashlight>().Color != Color && Color != "any")
		{
			return;
		}
		
		Door.Open();
		if (GetComponent<CrystalShine>() != null)
		{
			GetComponent<CrystalShine>().On();
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (!other.CompareTag("Flashlight") || other.GetComponent<Flashlight>().Color != Color && Color != "any")
		{
			return;
		}
		
		// A one-time opener leaves the door open and the crystal lit after the beam leaves.
		if (IsOneTime || Door == null)
		{
			return;
		}
		
		Door.Close();
		if (GetComponent<CrystalShine>() != null)
		{
			GetComponent<CrystalShine>().Off();
		}
	}
}
