/*
 * Collectible that, when the player touches it, removes itself, adds its color to the player's
 * FlashlightController and plays a pickup sound.
 */
using UnityEngine;

public class FlashlightPickup : MonoBehaviour {
	public string Color;
	public AudioClip PickupNoise;
	
	// Use this for initialization
	void Start () {
		// Ensures the audio used on pickup has a source to play.
		if (GetComponent<AudioSource>() == null)
		{
			gameObject.AddComponent <AudioSource>();
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (!other.gameObject.CompareTag("Player"))
		{
			return;
		}
		
		Destroy(gameObject);
		other.GetComponent<FlashlightController>().AddFlashlight(Color);

		audio.loop = false;
		audio.clip = PickupNoise;
		audio.Play();
	}
}
