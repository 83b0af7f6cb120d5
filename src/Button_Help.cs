/*
 * A hover-highlighted button that shows the help panel by calling ShowHelp on the StartScreen
 * component of MainGO.
 */
using System;
using UnityEngine;

[Serializable]
public class Button_Help : MonoBehaviour {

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
	
((StartScreen)GameObject.Find("MainGO").GetComponent(typeof(StartScreen))).ShowHelp();
}
}
