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
		
		// BounceAmount is the amount used to multiply the Y by
		var upped = BounceAmount;
		// sets the y speed of the player to 'upped'
		Component cmc = Player.GetComponent("CharacterMotor");
		object movement = UnityScript.Lang.UnityRuntimeServices.GetProperty(cmc, "movement");
		object velocity = UnityScript.Lang.UnityRuntimeServices.GetProperty(movement, "velocity");
		Boo.Lang.Runtime.RuntimeServices.SetProperty(velocity, "y", upped);
		UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]{new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(movement, "velocity", velocity), new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(cmc, "movement", movement)});
}

	}
}
