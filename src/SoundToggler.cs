/*
 * A trigger zone that has the scene's SoundController fade sound on while something is inside it
 * and off when it leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundToggler : MonoBehaviour {

public float fadeTime = 1;
private SoundController soundScript;

public void  Start (){
	
// Cached once, so every trigger event afterwards reuses the first SoundController found.
soundScript = (SoundController)FindObjectOfType(typeof(SoundController));
}

public void  OnTriggerEnter (){
	
// The coroutine runs on the SoundController, so it keeps running whatever happens to this zone.
soundScript.StartCoroutine(soundScript.ControlSound( true, fadeTime ));
}

public void  OnTriggerExit (){
	
soundScript.StartCoroutine(soundScript.ControlSound( false, fadeTime ));
}
}
