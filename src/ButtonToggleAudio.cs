/*
 * Each click flips the global mute state, setting isMute and isMuteMusic to the same new value;
 * NitroController reads isMute every frame.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonToggleAudio : MonoBehaviour
{
	public GameObject mainGO;

	public virtual void Start()
	{
		mainGO = GameObject.Find("MainGO");
	}

	public virtual void OnMouseDown()
	{
		if (Globals.isMute)
		{
			Globals.isMuteMusic = false;
			Globals.isMute = false;
		}
		else 
		{
			Globals.isMuteMusic = true;
			Globals.isMute = true;
		}
	}

	public void Main()
	{
	}
}
