/*
 * Streams a movie from url and waits until it can play. It then shows the movie centred on screen
 * through the GUITexture at its pixel size, and plays its sound track through the AudioSource.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUITexture))]
[RequireComponent(typeof(AudioSource))]
[System.Serializable]
public class IntroVideo : MonoBehaviour {
	
	public string url;
	
	public IntroVideo() {
		url = "http://www.unity3d.com/webplayers/Movie/sample.ogg";
	}
	
	 public virtual IEnumerator Start() {
		WWW www = new WWW(url);
		MovieTexture movieTexture = www.movie;
		// Polls once per frame; if the movie never becomes ready, playback is never reached.
		while (!movieTexture.isReadyToPlay) {
			yield return null;
		}

		guiTexture.texture = movieTexture;
		// With zero scale, only pixelInset sets the size, centred in the viewport; a 640x480 movie
		// spans -320,-240 to 320,240.
		transform.localScale = new Vector3(0, 0, 0);
		transform.position = new Vector3(0.5f, 0.5f, 0);
		Rect inset = guiTexture.pixelInset;
		inset.xMin = 0 - movieTexture.width / 2;
		inset.xMax = movieTexture.width / 2;
		inset.yMin = 0 - movieTexture.height / 2;
		inset.yMax = movieTexture.height / 2;
		guiTexture.pixelInset = inset;
		audio.clip = movieTexture.audioClip;
		movieTexture.Play();
		audio.Play();
	}
	
	 public virtual void Main() {
	}
}
