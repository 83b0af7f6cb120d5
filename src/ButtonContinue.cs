/*
 * On click, this button picks where the end screen goes next and starts its exit animation and
 * audio fade; EndScreenController handles the actual switch.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonContinue : MonoBehaviour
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
		// When the level is 3 and exactly three cars are unlocked, car number 3 is selected before
		// leaving.
		if (Globals.curLevel == 3 && Globals.carsUnlocked == 3)
		{
			Globals.curCarNum = 3;
		}
		GameObject endSystem = GameObject.Find("EndScreen(Clone)");
		EndScreenController endScreen = (EndScreenController)endSystem.GetComponent("EndScreenController");
		endScreen.jumpToSection = "garage";
		// The destination defaults to garage, but on the final level (curLevel equals totalLevels)
		// it becomes menu.
		if (Globals.curLevel == Globals.totalLevels)
		{
			endScreen.jumpToSection = "menu";
		}
		endScreen.StartCoroutine_Auto(endScreen.AnimOut());
		endScreen.FadeAudioOut();
	}

	public void Main()
	{
	}
}
