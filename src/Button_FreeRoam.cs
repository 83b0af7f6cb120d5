/*
 * A start-screen button that opens free roam by loading the garage scene while free roam is
 * unlocked; while it is locked, it shows its locked texture and ignores hover and clicks.
 */
using System;
using UnityEngine;

[Serializable]
public class Button_FreeRoam : MonoBehaviour {

public Texture2D normalTexture;
public Texture2D rollOverTexture;
public Texture2D lockedTexture;

public void  Start (){
	
	if(Globals.freeRoamIsLocked)
GetComponent<GUITexture>().texture = lockedTexture;
}

public void  OnMouseEnter (){
	
	if(!Globals.freeRoamIsLocked){	
audio.Play();
GetComponent<GUITexture>().texture = rollOverTexture;
}
}

public void  OnMouseExit (){
	
	if(!Globals.freeRoamIsLocked){	
GetComponent<GUITexture>().texture = normalTexture;
}
}

public void  OnMouseDown (){
	
// Setting isInFreeRoam before loading lets the next scene read it from Globals.
if(!Globals.freeRoamIsLocked){
	
Globals.isInFreeRoam = true;

Application.LoadLevel("HideoutGarage");
}
        
}
}
