/*
 * Clicking this object loads the MainLevel scene by name.
 */
using System;
using UnityEngine;

[Serializable]
public class Button_ResumeGame : MonoBehaviour {

public void  OnMouseDown (){
	
	Application.LoadLevel("MainLevel");	
}
}
