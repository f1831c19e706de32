/*
 * Switches a child object named "CrystalShine" on and off and plays a sound when it turns on;
 * DoorOpener calls both methods.
 */
using UnityEngine;

public class CrystalShine : MonoBehaviour {
	public AudioClip CrystalOnSound;
	bool on = false;

	void Start ()
	{
	    Off();		
	}

    public void On()
    {
        if (transform.FindChild("CrystalShine") == null)
		{
            return;
		}
		
		// The on flag keeps the sound from replaying while the crystal is already lit.
		if (!on)
		{
			audio.clip = CrystalOnSound;
			audio.Play();
		}

		transform.FindChild("CrystalShine").gameObject.SetActive(true);
		on = true;
    }

    public void Off()
    {
        if (transform.FindChild("CrystalShine") == null)
		{
            return;
		}
		
		transform.FindChild("CrystalShine").gameObject.SetActive(false);
		on = false;
    }
}
