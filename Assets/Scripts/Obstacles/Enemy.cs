using UnityEngine;
[System.Serializable]
public class Enemy : MonoBehaviour
{
	private bool fall;
	public GameObject Player;
	public Transform spawnPoint;
	public bool stomp;

public AudioClip StompSound;

   public void Start(){
    // Adds an AudioSource when none is present, so the stomp sound below has a source.
    if(gameObject.GetComponent(typeof(AudioSource)) == null)gameObject.AddComponent(typeof(AudioSource));
        
    }
   
	public void Update (){
//if the stomp variable is true, run the stomp code and encode that it is false afterwards
    		if(stomp){
		//vector3
		var pos = transform.position;
		pos.z = 4;
		transform.position = pos;
		//vector3
		var scale = transform.localScale;
		scale.y /= 2;
		transform.localScale = scale;
		fall = true;
		// A step of 0 stops PlatformMover, so the enemy needs one on the same object.
		gameObject.GetComponent<PlatformMover>().step = 0;
		
		// Cleared here so the squash runs once; fall keeps it dropping 0.2 per frame, not per
		// second.
		stomp = false;
		
		audio.clip = StompSound;
        audio.loop = false;
        audio.Play();
	}

if(fall){
//vector3
		var pos = transform.position;
		pos.y -= .2f;
		transform.position = pos;
		}

// A falling enemy ends up destroyed once it is below y -1000.
if(transform.position.y < (-1000))Destroy(gameObject);

	}
	// runs whenever an object collides with this one
	public void OnTriggerEnter ( Collider other  ){
		// A stomp that Update has not yet handled spares the player.
		if(!stomp)if (other.tag == "Player") other.GetComponent<CheckpointSaver>().Respawn();
	}
	}
