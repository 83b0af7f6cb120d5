/*
 * Toggles pause. The first click stops driving, mutes, freezes time and spawns the pause-screen
 * prefab; the next click reverses each setting and destroys that clone.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonPause : MonoBehaviour
{
	public GameObject pauseScreen;
	public GameObject mainGO;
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
		// The public field is overwritten here with the scene object named MainGO.
		mainGO = GameObject.Find("MainGO");
	}

	public virtual void OnMouseDown()
	{
		if (! Globals.isPaused)
		{
			Globals.drivingIsActive = false;
			Globals.isPaused = true;
			Globals.isMute = true;
			mainGO.audio.mute = true;
			// A timeScale of 0 halts scaled time, and FixedUpdate is not called, so physics-driven
			// movement stops while paused.
			Time.timeScale = 0;
			ShowPauseScreen();
		}
		else 
		{
			Globals.drivingIsActive = true;
			Globals.isPaused = false;
			Globals.isMute = false;
			mainGO.audio.mute = false;
			Time.timeScale = 1;
			// The instance created by ShowPauseScreen isn't stored, so it is found again by its
			// clone name.
			GameObject go = GameObject.Find("PauseScreen(Clone)");
			UnityEngine.Object.Destroy(go);
		}
	}
	
	public virtual void ShowPauseScreen()
	{
		UnityEngine.Object.Instantiate(pauseScreen, new Vector3(0, 0, 0), transform.rotation);
	}

	public void Main()
	{
	}
}
