/*
 * Eases this object each frame toward a spot height above and distance behind target, then turns
 * it to face target, either smoothly or at once.
 */
using UnityEngine;
[System.Serializable]
public class SmoothFollow2 : MonoBehaviour
{
	public SmoothFollow2()
	{
		distance = 3.0f;
		height = 3.0f;
		damping = 5.0f;
		smoothRotation = true;
		rotationDamping = 10.0f;
	}
	public Transform target;
public float distance ;
public float height;
public float damping;
public bool smoothRotation;
public float rotationDamping;
public bool lockRotation;

	public void Update (){
		 var wantedPosition = target.TransformPoint (0, height, - distance);
		// With damping 5 and 0.02 s per frame, each frame closes 10% of the remaining gap.
		transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
		

if(smoothRotation){
			var wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}else 
			transform.LookAt (target, target.up);
	
		
		
		
		
// This runs after the look step, so it overrides that facing.
if(lockRotation)
transform.localRotation = Quaternion.EulerAngles (0,0,0);
	}
	}
