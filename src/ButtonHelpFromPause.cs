/*
 * A pause-screen help button with a hover sound and a rollover texture; clicking it only prints a
 * log message.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonHelpFromPause : MonoBehaviour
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
		print("show help");
	}

	public void Main()
	{
	}
}
