using UnityEngine;
[System.Serializable]
public class PlayerAnimate : MonoBehaviour
{

	public void Start (){
	}
		
		
	public void Update (){
	// gets the AnimateTexture component on this object
				var sc = gameObject.GetComponent<AnimateTexture>();
	//	if a is presed
	if (Input.GetKey("a"))
			//make the row number == one
			sc.rowNumber = 1;
	//if d is pressed, set the rownumber to one
	else if (Input.GetKey("d"))sc.rowNumber = 1;
	//if neither buttons are being pressed, use row zero
	else {
	sc.rowNumber = 0;
	}
		}
	}
