/*
 * Takes its flashlight color away from the player who enters this trigger.
 */
using UnityEngine;

namespace Assets
{
	public class FlashlightRemover : MonoBehaviour {
		public string Color;
		
		void OnTriggerEnter (Collider other)
		{
			if (!other.gameObject.CompareTag("Player"))
			{
				return;
			}
			
			other.GetComponent<FlashlightController>().RemoveFlashlight(Color);
		}
	}
}
