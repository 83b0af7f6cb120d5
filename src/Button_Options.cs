/*
 * A start-screen button that plays its sound and swaps to its rollover texture on hover, restoring
 * the normal texture on exit.
 */
using System;
using UnityEngine;

[Serializable]
public class Button_Options : MonoBehaviour {

public Texture2D normalTexture;
public Texture2D rollOverTexture;

public void  OnMouseEnter (){
	
audio.Play();
GetComponent<GUITexture>().texture = rollOverTexture;
}

public void  OnMouseExit (){
	
GetComponent<GUITexture>().texture = normalTexture;
}

public void  OnMouseDown (){
	
}
}
