/*
 * Shows the average frame rate in the attached GUIText and refreshes it every updateInterval
 * seconds; without a GUIText, the component disables itself at Start.
 */
using UnityEngine;

[System.Serializable]
public class FPSCounter : MonoBehaviour {
	
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	
	public FPSCounter() {
		updateInterval = 0.5f;
	}
	
	 public virtual void Start() {
		if (!guiText) {
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
		} else {
			timeleft = updateInterval;
		}
	}



	
	public virtual void Update() {
		// A paused game (time scale 0) has no frame time to count.
		if (Time.deltaTime == 0) {
			return;
		}
		timeleft -= Time.deltaTime;
		// Adds this frame's rate scaled by the time scale; at 60 fps and scale 1 this adds 60, and
		// the display shows the mean over the interval.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		if (!(timeleft > 0)) {
			guiText.text = "" + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
	
	 public virtual void Main() {
	}
}
