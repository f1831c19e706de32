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
    if(gameObject.GetComponent(typeof(AudioSource)) == null)gameObject.AddComponent(typeof(AudioSource));
        
    }
   
	public void Update (){
//if the stomp variable is true, run the stomp code and encode that it is false afterwards
    		if(stomp){
		//vector3
		var transz3 = 4;
		var pos = transform.position;
		pos.z = transz3;
		transform.position = pos;
		//vector3
		var scaler = transform.localScale.y/2;
		var sca = transform.localScale;
		sca.y = scaler;
		transform.localScale = sca;
		fall = true;
		gameObject.GetComponent<PlatformMover>().step = 0;
		
		stomp = false;
		
		audio.clip = StompSound;
        audio.loop = false;
        audio.Play();
	}

if(fall){
//vector3
		var posy = transform.position.y-.2f;
		var posa = transform.position;
		posa.y = posy;
		transform.position = posa;
		}

if(transform.position.y < (-1000))Destroy(gameObject);

	}
	// runs whenever an object collides with this one
	public void OnTriggerEnter ( Collider other  ){
		if(!stomp)if (other.tag == "Player") other.GetComponent<CheckpointSaver>().Respawn();
	}
	}
