/*
 * A hover-highlighted button that opens the trailer web page in the browser when the mouse is
 * released over it.
 */
using System;
using UnityEngine;

[Serializable]
public class Button_WatchTrailer : MonoBehaviour {

public Texture2D normalTexture;
public Texture2D rollOverTexture;

public void  OnMouseEnter (){
	
audio.Play();
GetComponent<GUITexture>().texture = rollOverTexture;
}

public void  OnMouseExit (){
	
GetComponent<GUITexture>().texture = normalTexture;
}

public void  OnMouseUp (){
	
Application.OpenURL("http://trailers.apple.com/trailers/universal/fastfive/");
}
}
