using UnityEngine;
[System.Serializable]
public class CheckpointSaver : MonoBehaviour
{
public Transform LastCheckpointPosition;


	public void Respawn (){
	
		//Respawns your character at a transform.  Works just like and object a camera instantiation.
       transform.position = new Vector3(LastCheckpointPosition.position.x, LastCheckpointPosition.position.y+3, 3.9f);
       
        
			SmoothFollow2 smoothCam = GameObject.Find("Main Camera").GetComponent<SmoothFollow2>();
     smoothCam.target = transform;
     
     gameObject.audio.clip = gameObject.GetComponent<PlayerSounds>().DeathSound;
		gameObject.audio.Play();
	}
	}
