/*
 * A hover-highlighted GUI button that plays its sound and swaps to the rollover texture on hover,
 * and toggles fullscreen when clicked. International builds move it and hide it at start.
 */
using UnityEngine;
using System; 
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonBragFacebook : MonoBehaviour
{
	private float minutes;
	private float seconds;
	private float fraction;
	private string minutesDisplay;
	private string secondsDisplay;
	public Texture2D normalTexture;
	public Texture2D rollOverTexture;

	public virtual void Start()
	{
		if (Globals.isInternational)
		{
			// The position is a struct copy, so x is changed on the copy and then assigned back to
			// the transform.
			Vector3 pos = transform.position;
			pos.x = 10;
			transform.position = pos;
			guiTexture.enabled = false;
		}
	}

	public virtual void OnMouseEnter()
	{
		audio.Play();
		guiTexture.texture = rollOverTexture;
	}

	public virtual void OnMouseExit()
	{
		guiTexture.texture = normalTexture;
	}

	public virtual void OnMouseDown()
	{
		Screen.fullScreen = !Screen.fullScreen;
	}
	public void Main()
	{
	}
}
