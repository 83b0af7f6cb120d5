using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on the car's root with the car's own sound. CrashController plays crashes through it and
/// SoundToggler fades the sound in and out.
/// </summary>
[Serializable]
public class SoundController : MonoBehaviour
{
	public AudioClip crashClip;
	private AudioSource crashAudio;

	public virtual void Awake()
	{
		crashAudio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		crashAudio.loop = false;
		crashAudio.playOnAwake = false;
		crashAudio.clip = crashClip;
	}

	public virtual IEnumerator Crash(float volume)
	{
		crashAudio.volume = volume;
		crashAudio.Play();
		yield break;
	}

	/// <summary>
	/// Fades this object's own sound to full (on) or silent (off) over fadeTime seconds.
	/// </summary>
	public virtual IEnumerator ControlSound(bool on, float fadeTime)
	{
		float start = audio.volume;
		float end = on ? 1 : 0;
		float i = 0;
		while (i < 1)
		{
			i += Time.deltaTime / fadeTime;
			audio.volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}
}
