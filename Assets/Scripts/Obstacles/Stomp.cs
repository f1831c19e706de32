using UnityEngine;
[System.Serializable]
public class Stomp : MonoBehaviour
{
	// runs whenever an object collides with this one
	public void OnTriggerEnter ( Collider other  ){
		// The Enemy is looked up on the root, so Stomp can sit on any child of it.
		if (other.tag == "Player") transform.root.gameObject.GetComponent<Enemy>().stomp = true;
	}
		}
