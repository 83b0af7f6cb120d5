/*
 * On mouse release, fades the camera and restores normal time, then reloads the FastFive scene 1.2
 * seconds later.
 */
using UnityEngine;
using System;
using System.Collections; 
using System.Collections.Generic; 
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonRetryFromPause : MonoBehaviour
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

	public virtual IEnumerator OnMouseUp()
	{
		Camera.main.SendMessage("fadeOut");
		// This must come before the wait: WaitForSeconds counts scaled time, which does not
		// advance while timeScale is 0.
		Time.timeScale = 1;
		yield return  new WaitForSeconds(1.20f);
		Application.LoadLevel("FastFive");
	}

	public void Main()
	{
	}
}
