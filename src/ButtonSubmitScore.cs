/*
 * Kept only after a gold, silver or bronze award and destroyed at start otherwise. A click asks
 * the end screen to send the score, then removes the button.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonSubmitScore : MonoBehaviour
{
	public Texture2D normalTexture;
	public Texture2D rollOverTexture;
	private GameObject endScreen;

	public virtual void Start()
	{
		endScreen = GameObject.Find("EndScreen(Clone)");
		if (Globals.levelAward == "gold" || Globals.levelAward == "silver" || Globals.levelAward == "bronze")
		{
			print("show button");
		}
		else 
		{
			UnityEngine.Object.Destroy(this.gameObject);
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
		// SendScoreToLeaderboard is invoked by name through late binding, so renaming it fails
		// only at runtime.
		UnityRuntimeServices.Invoke(endScreen.GetComponent(typeof(EndScreenController)), "SendScoreToLeaderboard", new System.Object[0], typeof(MonoBehaviour));
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public void Main()
	{
	}
}
