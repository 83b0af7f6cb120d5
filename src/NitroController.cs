/*
 * Runs a timed nitro boost. Awake builds three audio sources and finds the camera's SmoothFollow.
 * StartNitro, run as a coroutine, turns on the flames and sounds, tweens the camera distance out
 * and back, then calls KillNitro. Update keeps all three sources muted in step with
 * Globals.isMute.
 */
using UnityEngine;
using System;
using System.Collections; 
using System.Collections.Generic; 
using Boo.Lang; 
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class NitroController : MonoBehaviour
{
	public ParticleEmitter flame1;
	public ParticleEmitter flame2;
	public ParticleEmitter flame3;
	public ParticleEmitter flame4;
	public AudioClip nitroOn;
	public AudioClip nitroOff;
	public AudioClip nitroLoop;
	private AudioSource nitroOnAudio;
	private AudioSource nitroOffAudio;
	private AudioSource nitroLoopAudio;
	/// <summary>
	/// Stored as an object, so its distance is read and written through late-bound property access.
	/// </summary>
	private System.Object mainCamController;
	/// <summary>
	/// The camera distance saved when nitro starts, used as the end value of the zoom back.
	/// </summary>
	private float origCamDistance;

	public virtual void Awake()
	{
		// Separate sources let the one-shot on and off sounds overlap the looping sound.
		nitroOnAudio = (AudioSource) this.gameObject.AddComponent(typeof(AudioSource));
		nitroOnAudio.loop = false;
		nitroOnAudio.playOnAwake = false;
		nitroOnAudio.clip = nitroOn;
		nitroOnAudio.volume = 0.3f;
		nitroOffAudio = (AudioSource) this.gameObject.AddComponent(typeof(AudioSource));
		nitroOffAudio.loop = false;
		nitroOffAudio.playOnAwake = false;
		nitroOffAudio.clip = nitroOff;
		nitroOffAudio.volume = 0.2f;
		nitroLoopAudio = (AudioSource) this.gameObject.AddComponent(typeof(AudioSource));
		nitroLoopAudio.loop = true;
		nitroLoopAudio.playOnAwake = false;
		nitroLoopAudio.clip = nitroLoop;
		nitroLoopAudio.volume = 0.3f;
		// Needs a main camera that carries SmoothFollow when this object wakes.
		mainCamController = UnityEngine.Camera.main.GetComponent(typeof(SmoothFollow));
	}

	public virtual void Update()
	{
		if (Globals.isMute)
		{
			nitroOnAudio.mute = true;
			nitroOffAudio.mute = true;
			nitroLoopAudio.mute = true;
		}
		else 
		{
			nitroOnAudio.mute = false;
			nitroOffAudio.mute = false;
			nitroLoopAudio.mute = false;
		}
	}

	public virtual IEnumerator StartNitro()
	{
		// Each flame is optional; unassigned emitters are skipped.
		if (flame1) { flame1.emit = true; }
		if (flame2) { flame2.emit = true; }
		if (flame3) { flame3.emit = true; }
		if (flame4) { flame4.emit = true; }
		nitroOnAudio.Play();
		nitroLoopAudio.Play();
		// Timeline: distance eases out to 5 over 0.5 s, then returns linearly to the saved value
		// over 2 s. The flames stop 4.5 s after that, 5 s after the start.
		origCamDistance = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(mainCamController, "distance"));
		Hash zoomOut = new Hash();
		zoomOut.Add("from", origCamDistance);
		zoomOut.Add("to", 5);
		zoomOut.Add("time", 0.50f);
		zoomOut.Add("easetype", "easeOutQuad");
		zoomOut.Add("onUpdate", "UpdateCamDistance");
		// iTween calls UpdateCamDistance on this object with each interpolated value.
		iTween.ValueTo(this.gameObject, zoomOut);
		yield return  new WaitForSeconds(0.50f);
		Hash zoomBack = new Hash();
		zoomBack.Add("from", 5);
		zoomBack.Add("to", origCamDistance);
		zoomBack.Add("time", 2);
		zoomBack.Add("easetype", "linear");
		zoomBack.Add("onUpdate", "UpdateCamDistance");
		iTween.ValueTo(this.gameObject, zoomBack);
		yield return  new WaitForSeconds(4.50f);
		KillNitro();
	}

	public virtual void UpdateCamDistance(System.Object newPos)
	{
		RuntimeServices.SetProperty(mainCamController, "distance", newPos);
	}
	
	public virtual void KillNitro()
	{
		if (flame1) { flame1.emit = false; }
		if (flame2) { flame2.emit = false; }
		if (flame3) { flame3.emit = false; }
		if (flame4) { flame4.emit = false; }
		// Only the loop needs stopping; the non-looping on sound ends by itself.
		nitroLoopAudio.Stop();
		nitroOffAudio.Play();
	}

	public void Main()
	{
	}
}
