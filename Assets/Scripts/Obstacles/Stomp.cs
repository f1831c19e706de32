using UnityEngine;
[System.Serializable]
public class Stomp : MonoBehaviour
{
	// runs whenever an object collides with this one
	public void OnTriggerEnter ( Collider other  ){
		if (other.tag == "Player")(((Enemy)transform.root.gameObject.GetComponent(typeof(Enemy)))).stomp = true;
	}
		}
