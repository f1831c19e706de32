using UnityEngine;

public class playergoestobeginning : MonoBehaviour {
	public Transform StartPosition;
	public GameMusic GameMusic;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Sends the player back to StartPosition and switches to the cave music.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (! other.gameObject.CompareTag("Player"))
		{
			return;
		}
		
		other.transform.position = StartPosition.position;
		GameMusic.PlayCaveMusic();
	}
}
