using UnityEngine;
[System.Serializable]
public class PlayerAnimate : MonoBehaviour
{

	public void Start (){
	}
		
		
	/// <summary>
	/// Row 1 shows while A or D is held, otherwise row 0; TextureFlip does the mirroring. The
	/// object needs an AnimateTexture.
	/// </summary>
	public void Update (){
	// gets the AnimateTexture component on this object
				var animateTexture = gameObject.GetComponent<AnimateTexture>();
	//	if a is presed
	if (Input.GetKey("a"))
			//make the row number == one
			animateTexture.rowNumber = 1;
	//if d is pressed, set the rownumber to one
	else if (Input.GetKey("d"))animateTexture.rowNumber = 1;
	//if neither buttons are being pressed, use row zero
	else {
	animateTexture.rowNumber = 0;
	}
		}
	}
