/*
 * Resumes from pause. A click re-enables driving, clears the mute flag and MainGO's audio mute,
 * restores normal time and destroys the pause-screen clone, the same steps as ButtonPause's resume
 * branch.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonResume : MonoBehaviour
{
	private GameObject mainGO;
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

	public virtual void Start()
	{
		mainGO = GameObject.Find("MainGO");
	}

	public virtual void OnMouseDown()
	{
		Globals.drivingIsActive = true;
		Globals.isPaused = false;
		Globals.isMute = false;
		mainGO.audio.mute = false;
		Time.timeScale = 1;
		GameObject go = GameObject.Find("PauseScreen(Clone)");
		UnityEngine.Object.Destroy(go);
	}

	public void Main()
	{
	}

}
