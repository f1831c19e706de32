/*
 * Plays forest music from the start and switches to cave music when PlayCaveMusic is called, as
 * the return-to-start trigger does.
 */
using UnityEngine;


public class GameMusic : MonoBehaviour {
    public AudioClip ForestMusic;
    public AudioClip CaveMusic;
	
	void Start ()
	{
        PlayForestMusic();
	}

    public void PlayForestMusic()
    {
        audio.clip = ForestMusic;
		audio.Play();
    }

    public void PlayCaveMusic()
    {
        audio.clip = CaveMusic;
        audio.Play();
    }
}
