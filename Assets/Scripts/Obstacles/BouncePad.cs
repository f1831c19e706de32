using UnityEngine;
[System.Serializable]
public class BouncePad : MonoBehaviour
{

	public float BounceAmount;
	
	// runs whenever an object collides with this one
	public void OnTriggerEnter ( Collider other  ){
		if (other.tag == "Player"){
		
		// find the main Player
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		
		// sets the y speed of the player to BounceAmount
		Component motor = Player.GetComponent("CharacterMotor");
		object movement = UnityScript.Lang.UnityRuntimeServices.GetProperty(motor, "movement");
		object velocity = UnityScript.Lang.UnityRuntimeServices.GetProperty(movement, "velocity");
		Boo.Lang.Runtime.RuntimeServices.SetProperty(velocity, "y", BounceAmount);
		// The velocity read above is a boxed copy of a Vector3. It must be written back into
		// movement, and movement into motor, or the new y is lost.
		UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(movement, "velocity", velocity), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(motor, "movement", movement)});
}

	}
}
