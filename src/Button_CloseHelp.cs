/*
 * Clicking this object hides the help panel through the StartScreen component on MainGO.
 */
using System;
using UnityEngine;

[Serializable]
public class Button_CloseHelp : MonoBehaviour {

public void  OnMouseDown (){
	
((StartScreen)GameObject.Find("MainGO").GetComponent(typeof(StartScreen))).CloseHelp();
}
}
