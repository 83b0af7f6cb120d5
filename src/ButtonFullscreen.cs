/*
 * Each click flips between fullscreen and windowed mode.
 */
using UnityEngine;
using System; 
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonFullscreen : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		Screen.fullScreen = !Screen.fullScreen;
	}

	public void Main()
	{
	}
}
