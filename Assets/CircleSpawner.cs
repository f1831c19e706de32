/*
 * Fills the main menu canvas with drifting circles. Five circles are spread across the canvas
 * width at start, and after that one more enters at the left edge each time a random delay runs
 * out. Each spawn picks a random height, scale and speed, and the circle's own component applies
 * and moves with them.
 */
using System;
using UnityEngine;

public class CircleSpawner : MonoBehaviour {
	public GameObject Circle;
	
	public float MinCircleSeconds = 1f;
	public float MaxCircleSeconds = 1f;
	
	public float MinCircleScale = 1f;
	public float MaxCircleScale = 1f;
	
	public float MinSpeed = 1f;
	public float MaxSpeed = 1f;
	
	/// <summary>
	/// Absolute Time.time at which Update spawns the next circle; GetNextSpawnSeconds must run
	/// after every spawn to move it forward.
	/// </summary>
	private float nextSpawnSeconds = 0f;
	
	void Start () {
		// spawn starting circles
		for (int i = 0; i < 5; ++i)
		{
			var circle = SpawnCircle();
			var rectCircle = circle.GetComponent<RectTransform>();
			
			// Only x is replaced, so these starting circles keep the random height SpawnCircle
			// gave them but begin spread across the canvas rather than at the edge.
			rectCircle.anchoredPosition = new Vector2(
				UnityEngine.Random.Range(0, GameObject.Find("Main Menu Canvas").GetComponent<RectTransform>().rect.width),
				rectCircle.anchoredPosition.y
			);
		}
		
		GetNextSpawnSeconds();
	}
	
	void Update () {
		if (Time.time >= nextSpawnSeconds)
		{
			SpawnCircle();
			GetNextSpawnSeconds();
		}
	}
	
	private Transform SpawnCircle ()
	{
		var canvas = GameObject.Find("Main Menu Canvas").GetComponent<RectTransform>();
		
		var circle = (GameObject) Instantiate(this.Circle);
		var circleRect = circle.GetComponent<RectTransform>();
		
		circleRect.SetParent(canvas.transform, false);
		
		float openingHeight = UnityEngine.Random.Range(0, canvas.rect.height);
		
		circleRect.anchoredPosition = new Vector2(
			0, openingHeight
		);
		
		var circleComp = circle.GetComponent<MainMenuCircle>();
		circleComp.Scale = UnityEngine.Random.Range(MinCircleScale, MaxCircleScale);
		circleComp.Speed = UnityEngine.Random.Range(MinSpeed, MaxSpeed);
		
		return circleComp.transform;
	}
	
	private void GetNextSpawnSeconds ()
	{
		nextSpawnSeconds = UnityEngine.Random.Range(
			Time.time + MinCircleSeconds,
			Time.time + MaxCircleSeconds
		);
	}
	
}
