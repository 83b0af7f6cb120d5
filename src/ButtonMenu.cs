/*
 * On click, sets the end screen's jumpToSection to "menu" and starts its AnimOut coroutine and
 * audio fade.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonMenu : MonoBehaviour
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
		// The end screen is found by its instantiated clone name, so it must exist when the button
		// is clicked.
		GameObject endSystem = GameObject.Find("EndScreen(Clone)");
		EndScreenController endScreen = (EndScreenController)endSystem.GetComponent("EndScreenController");
		endScreen.jumpToSection = "menu";
		endScreen.StartCoroutine_Auto(endScreen.AnimOut());
		endScreen.FadeAudioOut();
	}

	public void Main()
	{
	}
}
