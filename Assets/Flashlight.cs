/*
 * Holds the color name of a flashlight beam, set by FlashlightController and read by the doors.
 */
using UnityEngine;

public class Flashlight : MonoBehaviour {
	public string Color;
}
