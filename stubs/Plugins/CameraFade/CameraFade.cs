// Stand-in for the CameraFade plug-in script (outside code, not part of this project): a full-screen colour overlay that fades.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	Color currentColor = new Color(0, 0, 0, 0);
	Color fromColor = new Color(0, 0, 0, 0);
	Color targetColor = new Color(0, 0, 0, 0);
	float duration;
	float elapsed;
	Texture2D overlay;

	public Color CurrentColor
	{
		get { return currentColor; }
	}

	// Moves the overlay from its current colour to newColor over the given seconds.
	public void StartFade(Color newColor, float seconds)
	{
		fromColor = currentColor;
		targetColor = newColor;
		duration = seconds;
		elapsed = 0;
		if (seconds <= 0)
			currentColor = newColor;
	}

	void Update()
	{
		if (elapsed >= duration)
			return;
		elapsed += Time.deltaTime;
		currentColor = elapsed >= duration ? targetColor : Color.Lerp(fromColor, targetColor, elapsed / duration);
	}

	void OnGUI()
	{
		if (currentColor.a <= 0)
			return;
		if (overlay == null)
			overlay = new Texture2D(1, 1);
		Color old = GUI.color;
		GUI.color = currentColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlay);
		GUI.color = old;
	}
}
