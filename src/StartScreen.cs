/*
 * Start-screen controller that fades the picture in, fades its own audio out on request, and shows
 * or hides the help panel for the buttons that find it on MainGO.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class StartScreen : MonoBehaviour {

public float fadeTime = 1;

public GameObject helpGO;

public void  Start (){
	
// FadeAudio steps by Time.deltaTime, which scales with timeScale, so at 1 the fade runs in real
// seconds.
Time.timeScale = 1;
Camera.main.SendMessage("fadeIn");
}

public void  FadeAudioOut (){
	
StartCoroutine(FadeAudio(1, Fade.Out));
}

public IEnumerator  FadeAudio ( float timer  ,   Fade fadeType  ){
	
        float start = fadeType == Fade.In ? 0f : 1.0f;
        float end = fadeType == Fade.In ? 1.0f : 0f;
        float i = 0.0f;
        // With timer 1, i rises by about deltaTime each frame, so the volume reaches its end value
        // after roughly one second; Lerp clamps i once it goes past 1.
        float step = 1.0f/timer;
	
        while (i <= 1.0f) {
            i += step * Time.deltaTime;
audio.volume = Mathf.Lerp(start, end, i);
            yield return null;
        }  
	
}

public void  ShowHelp (){
	
// The help object and all of its children are switched on together.
helpGO.SetActiveRecursively(true);
}

public void  CloseHelp (){
	
helpGO.SetActiveRecursively(false);
}
}
