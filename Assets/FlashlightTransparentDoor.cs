/*
 * Door that turns see-through and passable while a flashlight of its color shines on it, and solid
 * otherwise. The trigger events record whether a beam is on the door and which Flashlight it
 * belongs to. Update then watches that beam's color, so switching colors while the beam stays on
 * the door also flips the state.
 */
using UnityEngine;

public class FlashlightTransparentDoor : MonoBehaviour {

	public string Color;
	private bool isTransparent = false;
	private bool flashlightOnDoor = false;
	private Flashlight flashlight;

	public void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Flashlight"))
		{
			EnterFlashlight(other.GetComponent<Flashlight>());
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Flashlight"))
		{
			ExitFlashlight();
		}
	}

	void Update()
	{
		if (flashlightOnDoor)
		{
			if (flashlight.Color == Color && !isTransparent)
			{
				DoorTransparent();
			}
			else if (flashlight.Color != Color && isTransparent)
			{
				DoorSolid();
			}
		}
	}

	public void EnterFlashlight(Flashlight flashlight)
	{
		flashlightOnDoor = true;
		this.flashlight = flashlight;

		if (flashlight.Color != Color)
		{
			return;
		}

		DoorTransparent();
	}

	public void ExitFlashlight()
	{
		flashlightOnDoor = false;

		if (!isTransparent)
		{
			return;
		}

		DoorSolid();
	}

	private void DoorTransparent()
	{
		isTransparent = true;
		// Turning the collider into a trigger is what lets other colliders pass through while the
		// door is transparent.
		GetComponent<Collider>().isTrigger = true;
		SetAlpha(0.2f);
	}

	private void DoorSolid()
	{
		isTransparent = false;
		GetComponent<Collider>().isTrigger = false;
		SetAlpha(1f);
	}

    private void SetAlpha(float alpha)
    {
        var material = GetComponent<MeshRenderer>().material;
        var color = material.GetColor("_Color");
        material.SetColor("_Color", new Color(color.r, color.g, color.b, alpha));
    }
}
