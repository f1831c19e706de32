/*
 * Loops the title music on the menu; the start and exit actions play a click, then load "Level 1"
 * or quit.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public AudioClip TitleMusic;
	public AudioClip ClickSound;
	
	void Start ()
	{
		audio.clip = TitleMusic;
		audio.loop = true;
		audio.Play();
	}
	
	public void StartGame()
	{
		audio.loop = false;
		audio.clip = ClickSound;
		audio.Play();
		Application.LoadLevel("Level 1");
	}
	
	public void ExitGame()
	{
		audio.loop = false;
		audio.clip = ClickSound;
		audio.Play();
		Application.Quit();
	}
}
