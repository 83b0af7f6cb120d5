/*
 * A pause-screen button with a hover sound and a rollover texture; releasing the mouse over it
 * opens a fixed web page in the system browser.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonTrailerFromPause : MonoBehaviour
{
	public Texture2D normalTexture;
	public Texture2D rollOverTexture;

	public virtual void OnMouseEnter()
	{
		audio.Play();
		guiTexture.texture = rollOverTexture;
	}

	public virtual void OnMouseExit()
	{
		guiTexture.texture = normalTexture;
	}

	public virtual void OnMouseUp()
	{
		Application.OpenURL("http://trailers.apple.com/trailers/universal/fastfive/");
	}

	public void Main()
	{
	}
}
