/*
 * A button with a hover sound and a rollover texture that, when clicked, replaces the current
 * scene by loading the level named StartScreen.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonQuitToStartScreen : MonoBehaviour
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

	public virtual void OnMouseDown()
	{
		Application.LoadLevel("StartScreen");
	}

	public void Main()
	{
	}
}
