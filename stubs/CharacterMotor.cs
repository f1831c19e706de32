// Stand-in for the Standard Assets' CharacterMotor (UnityScript): only the velocity that BouncePad sets.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public CharacterMotorMovement movement = new CharacterMotorMovement();
}

public class CharacterMotorMovement
{
	public Vector3 velocity;
}
