using UnityEngine;
[System.Serializable]
public class Checkpoint : MonoBehaviour
{
	// runs whenever an object collides with this one
	public void OnTriggerEnter ( Collider other  ){
		// Keeps the Transform itself, so moving the checkpoint later moves the respawn point.
		if (other.tag == "Player") other.GetComponent<CheckpointSaver>().LastCheckpointPosition = transform;
	}
}
