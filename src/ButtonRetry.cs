/*
 * A retry button on the end screen. A click sets jumpToSection to "retry" and starts
 * EndScreenController's AnimOut coroutine and audio fade, leaving the restart itself to that
 * controller.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonRetry : MonoBehaviour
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
		GameObject endSystem = GameObject.Find("EndScreen(Clone)");
		EndScreenController endScreen = (EndScreenController)endSystem.GetComponent("EndScreenController");
		endScreen.jumpToSection = "retry";
		endScreen.StartCoroutine_Auto(endScreen.AnimOut());
		endScreen.FadeAudioOut();
	}

	public void Main()
	{
	}
}
