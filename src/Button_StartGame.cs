/*
 * A start-screen button that highlights on hover and, on click, fades the picture and music out
 * before loading either the intro scene or the garage.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Button_StartGame : MonoBehaviour {

public Texture2D normalTexture;
public Texture2D rollOverTexture;

public void  OnMouseEnter (){
	
audio.Play();
GetComponent<GUITexture>().texture = rollOverTexture;
}

public void  OnMouseExit (){
	
GetComponent<GUITexture>().texture = normalTexture;
}

public IEnumerator  OnMouseDown (){
	
Camera.main.SendMessage("fadeOut");
GameObject mainGO = GameObject.Find("MainGO");
(mainGO.GetComponent("StartScreen") as StartScreen).FadeAudioOut();
// StartScreen fades the music over one second, so the 1.2 second wait lets it finish before the
// scene changes.
yield return new WaitForSeconds(1.2f);
// With showIntro false, the intro scene is skipped and the garage loads directly.
if(!Globals.showIntro)
Application.LoadLevel("HideoutGarage");
else
Application.LoadLevel("FastFive");
        
}
}
