/*
 * When the player enters, shows the overlay and fades its "Panel" image from transparent to opaque
 * over FadeTime seconds, then loads the main-menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGameTrigger : MonoBehaviour {
	public float FadeTime;
	public GameObject Overlay;

	private bool isFading = false;
	private float startTime = 0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isFading)
		{
		}
	}

	void FixedUpdate ()
	{
		if (!isFading)
		{
			return;
		}

		Image image = Overlay.transform.FindChild("Panel").GetComponent<Image>();
		// Lerp clamps the elapsed fraction, so with FadeTime 2, one second in gives alpha 0.5, and
		// anything past two seconds stays at 1.
		float alpha = Mathf.Lerp(0f, 1f, ((Time.time - startTime) / FadeTime));
		image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);

		if (Time.time >= (startTime + FadeTime))
		{
			Application.LoadLevel("main-menu");
		}
	}

	void OnTriggerEnter (Collider collider)
	{
		if (!collider.CompareTag("Player"))
		{
			return;
		}
		startTime = Time.time;
		isFading = true;
		Overlay.SetActive(true);
	}
}
