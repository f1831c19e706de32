using UnityEngine;
[System.Serializable]
public class DeathZone : MonoBehaviour
{
	public GameObject Player;
	public Transform spawnPoint;
	
	// runs whenever an object collides with this one
	public void OnTriggerEnter ( Collider other  ){
		// Sends the player back to its last checkpoint through CheckpointSaver.
		if (other.tag == "Player") other.GetComponent<CheckpointSaver>().Respawn();
	}

	}
