using UnityEngine;
[System.Serializable]
public class TextureFlip : MonoBehaviour
{
//mirrored original x
public float X;

	public void Start (){
	// X is the starting x scale negated, so A shows the mirror and D the original.
	X = -(transform.localScale.x);
	}
	
	public void Update (){
	//if a is pressed, do this
	if (Input.GetKey("a")){
//vector3
		var scale = transform.localScale;
		scale.x = X;
		transform.localScale = scale;
		}
//if d is pressed, go the opposite way
		else if (Input.GetKey("d")){
//vector3
		var scale = transform.localScale;
		scale.x = -X;
		transform.localScale = scale;
		}
	}
	}
