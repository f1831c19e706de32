/*
 * Door that moves when enough openers are active. Each Open call adds one to a count and each
 * Close call removes one. While the count is at least NumOpenersNeeded, the door moves by Speed
 * each physics step; otherwise it moves back toward the world height it had at start.
 */
using UnityEngine;

public class OpenableDoor : MonoBehaviour {
	public int NumOpenersNeeded = 1;
	public float Distance;
	public float Speed;
	public AudioClip OpenSound;
	public bool OpenSoundLoop;

	private float closedPosition;
	private bool shouldBeOpen = false;
	private int numOpeners = 0;
	
	void Start ()
	{
		closedPosition = transform.position.y;
	
		if (GetComponent<AudioSource>() == null)
		{
			gameObject.AddComponent <AudioSource>();
		}
	}

	void FixedUpdate () {
		if (shouldBeOpen)
		{
			var pos = transform.position;
			if (pos.y < closedPosition + Distance)
			{
				transform.Translate(0, -1 * Speed, 0);
			}
		}
		else
		{
			if (transform.position.y > closedPosition)
			{
				transform.Translate(0, 1 * Speed, 0);
			}
		}
	}
	
	public void Open()
	{
		numOpeners += 1;
		// With NumOpenersNeeded 2, the first Open only counts, and the second opens the door and
		// plays the sound once, because shouldBeOpen is still false.
		if (numOpeners >= NumOpenersNeeded)
		{
			if (!shouldBeOpen)
			{
				audio.clip = OpenSound;
				audio.loop = OpenSoundLoop;
				audio.Play();
			}

			shouldBeOpen = true;
		}
	}
	
	public void Close()
	{
		numOpeners -= 1;
		if (numOpeners < NumOpenersNeeded)
		{
			if (shouldBeOpen)
			{
				audio.Stop();
			}

			shouldBeOpen = false;
		}
	}

    private void SetAlpha(float alpha)
    {
        var material = GetComponent<MeshRenderer>().material;
        var color = material.GetColor("_Color");
        material.SetColor("_Color", new Color(color.r, color.g, color.b, alpha));
    }
}
