using UnityEngine;
[System.Serializable]
public class TextureFlip : MonoBehaviour
{
//mirrored original x
public float X;

	public void Start (){
	X = -(transform.localScale.x);
	}
	
	public void Update (){
	//if a is pressed, do this
	if (Input.GetKey("a")){
//vector3
		var plrx = X;
		var plrscale = transform.localScale;
		plrscale.x = plrx;
		transform.localScale = plrscale;
		}
//if d is pressed, go the opposite way
		else if (Input.GetKey("d")){
//vector3
		var ss = -(X);
		var plrmax = transform.localScale;
		plrmax.x = ss;
		transform.localScale = plrmax;
		}
	}
	}
