using UnityEngine;
[System.Serializable]
public class HoverZone : MonoBehaviour
{

	/// <summary>
	/// Applied upward every frame of contact, so whatever stays inside needs a Rigidbody.
	/// </summary>
	public float hoverForce;
	
	// runs whenever an object stays inside of the object this script is on
	public void OnTriggerStay ( Collider other  ){
	//adds hoverForce*Y to vector3(0,0,0)
		other.rigidbody.AddForce (
			Vector3.up * hoverForce, ForceMode.Acceleration);
	}
	}
