using UnityEngine;
[System.Serializable]
public class PlatformMover : MonoBehaviour
{
//identifies whether this object is moving vertical or not
public bool Vert;
//locks the the maximum of the platform
private bool max;
//locks the the minimum of the platform
private bool min;
//amount the platform goes up
public int maxAmount;
//amount the platform goes down
public int minAmount;
//Xposition
private float Xpos;
//Ypostion
private float Ypos;
//step, set in editor
public float step;
//platform is moving down
public bool Down;

//platform is moving left, used if vert is false
public bool Left;

	/// <summary>
	/// The platform's range along one axis runs from origin - minAmount to origin + maxAmount.
	/// </summary>
	public void Start (){
	Xpos = transform.position.x;
	Ypos = transform.position.y;
	}

	public void Update (){
	
	if(Vert){
	// With Ypos 0 and maxAmount 1, max holds from y 1 upward.
	max = !(transform.position.y < (Ypos + maxAmount));
	}else{
	max = !(transform.position.x < (Xpos + maxAmount));
	}
	if(Vert){
	min = !(transform.position.y > (Ypos - minAmount));
	}else{
	min = !(transform.position.x > (Xpos - minAmount));
	}
// Moves up until max, then steps down and sets Down. It moves down until min, then steps up and
// clears Down. With a range of 1 both ways and a step of 0.1, it swings between about -1 and 1.
if(Vert)if (!Down)if (!max){
		//vector3
		var pos = transform.position;
		pos.y += step;
		transform.position = pos;
	}else{
		//vector3
		var pos = transform.position;
		pos.y -= step;
		transform.position = pos;
		Down = true;
	}else if (min){
		//vector3
		var pos = transform.position;
		pos.y += step;
		transform.position = pos;
		Down = false;
		}else{
		//vector3
		var pos = transform.position;
		pos.y -= step;
		transform.position = pos;}

// This is the same swing along x, with Left in place of Down.
if(!Vert)if (!Left)if (!max){
		//vector3
		var pos = transform.position;
		pos.x += step;
		transform.position = pos;
	}else{
		//vector3
		var pos = transform.position;
		pos.x -= step;
		transform.position = pos;
		Left = true;
	}else if (min){
		//vector3
		var pos = transform.position;
		pos.x += step;
		transform.position = pos;
		Left = false;
		}else{
		//vector3
		var pos = transform.position;
		pos.x -= step;
		transform.position = pos;}
		

	}
	}
