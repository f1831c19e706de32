/*
 * Tracks the flashlight colors the player has collected and the one in use, and cycles through
 * them in pickup order on the E key. Each change recolors the "White Flashlight" child sprite and
 * writes the name to its Flashlight component, which the doors compare against.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlashlightController : MonoBehaviour {
	/// <summary>
	/// Color names in pickup order with no duplicates; CycleColor walks this order.
	/// </summary>
	public IList<string> foundFlashlights = new List<string>();
	/// <summary>
	/// Names SetColor accepts; any other name throws on lookup.
	/// </summary>
	public IDictionary<string,Color> colorMap = new Dictionary<string, Color>() {
		{"white", Color.white},
		{"green", Color.green},
		{"red", Color.red},
	};
	
	private string currentColor;
	
	void Start ()
	{
		AddFlashlight("white");
	}
	
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.E))
		{
			CycleColor();
		}
	}

	public void AddFlashlight(string colorName)
	{
		if (foundFlashlights.Contains(colorName))
		{
			return;
		}
		
		foundFlashlights.Add(colorName);
		
		if (string.IsNullOrEmpty(currentColor))
		{
			SetColor(colorName);
		}
	}
	
	public void RemoveFlashlight(string colorName)
	{
		if (currentColor == colorName)
		{
			CycleColor();
		}
		
		foundFlashlights.Remove(colorName);
	}
	
	private void CycleColor()
	{
		for (int i = 0; i < foundFlashlights.Count; ++i)
		{
			if (foundFlashlights[i] == currentColor)
			{
				// Wraps around after the last entry: with [white, green, red] and red current, the
				// next color is white.
				if (foundFlashlights.Count == i + 1)
				{
					SetColor(foundFlashlights.First());
				}
				else
				{
					SetColor(foundFlashlights[i + 1]);
				}
				return;
			}
		}
		
		// Reached when the current color is not in the list; falls back to the first entry if
		// there is one.
		if (foundFlashlights.Any())
		{
			SetColor(foundFlashlights.First());
		}
	}

    public void SetColor(string colorName)
	{
		SetColor(colorName, colorMap[colorName]);
		currentColor = colorName;
	}
	
	private void SetColor(string colorName, Color color)
	{
		var flashlight = transform.FindChild("White Flashlight");
		flashlight.GetComponent<SpriteRenderer>().color = color;
		flashlight.GetComponent<Flashlight>().Color = colorName;
	}
}
