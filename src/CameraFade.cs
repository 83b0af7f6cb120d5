using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Receives fadeIn and fadeOut on a camera and fades a black full-screen overlay over fadeTime
/// seconds: fadeOut takes its alpha from 0 to 1, fadeIn from 1 to 0.
/// </summary>
[Serializable]
public class CameraFade : MonoBehaviour
{
	public float fadeTime = 1;
	public float alpha;

	public virtual IEnumerator fadeIn()
	{
		return FadeOverlay(1, 0);
	}

	public virtual IEnumerator fadeOut()
	{
		return FadeOverlay(0, 1);
	}

	private IEnumerator FadeOverlay(float start, float end)
	{
		float i = 0;
		while (i < 1)
		{
			i += Time.deltaTime / fadeTime;
			alpha = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}

	public virtual void OnGUI()
	{
		if (alpha > 0)
		{
			GUI.color = new Color(0, 0, 0, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
		}
	}
}
