/*
 * Scales a menu circle once at start and slides it right by Speed each physics step. The circle is
 * destroyed once its x passes the canvas width plus 200.
 */
using UnityEngine;

public class MainMenuCircle : MonoBehaviour {
	public float Speed;
	public float Scale;

	void Start () {
		GetComponent<RectTransform>().localScale = new Vector3(Scale, Scale, 1f);
	}
	
	void FixedUpdate () {
		transform.Translate(Speed, 0, 0);
		
		if (transform.position.x > GameObject.Find("Main Menu Canvas").GetComponent<RectTransform>().rect.width + 200)
		{
			Destroy(gameObject);
		}
	}
}
