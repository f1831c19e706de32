/*
 * Holds the clip the player's AudioSource plays when the player dies.
 */
using UnityEngine;
[System.Serializable]
public class PlayerSounds : MonoBehaviour
{
	public AudioClip DeathSound;
}
