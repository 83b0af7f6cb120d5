/*
 * Plays an intro as three timed camera pans, then loads the FastFive level. Start launches
 * FirstPan. Each pan enables one of three cameras, snaps this object to a start transform, sends
 * fadeIn to cam1, and tweens the object toward an end transform with iTween. The first two tweens
 * name the next pan as their oncomplete handler. The third pan has no handler: it waits, fades
 * out, clears Globals.showIntro and loads the level. InitUserDriving, InitInstructions2 and
 * KillBars are separate entry points that the pans do not reach.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IntroCamController : MonoBehaviour {
	public GameObject blackBarTop;

	public GameObject blackBarBottom;

	public Camera cam1;

	public Camera cam2;

	public Camera cam3;

	public Transform panStart1;

	public Transform panEnd1;

	public Transform panStart2;

	public Transform panEnd2;

	public Transform panStart3;

	public Transform panEnd3;

	public GUIText rioText;

	private bool waitingForInput;

	/// <summary>
	/// Starts at 1, and within this class only InitInstructions2 changes it, setting it to 2.
	/// </summary>
	private int curInstructionStep = 1;

	public virtual void Start()
	{
		// The coroutine is started by its string name, which also lets it be stopped by name with
		// StopCoroutine.
		StartCoroutine("FirstPan");
	}

	public virtual IEnumerator FirstPan()
	{
		cam1.camera.enabled = true;
		cam2.camera.enabled = false;
		cam3.camera.enabled = false;
		cam1.SendMessage("fadeIn");
		transform.position = panStart1.position;
		transform.rotation = panStart1.rotation;
		yield return new WaitForSeconds(0.1f);
		{
			Hash table = new Hash();
			table.Add("x", panEnd1.position.x);
			table.Add("y", panEnd1.position.y);
			table.Add("z", panEnd1.position.z);
			table.Add("time", 4);
			table.Add("easetype", "linear");
			// iTween sends SecondPan to this object when the 4 second move completes.
			table.Add("oncomplete", "SecondPan");
			iTween.MoveTo(gameObject, table);
		}
		// The fade-out starts 3 s after this point, so it covers the last second of the 4 s move
		// before SecondPan switches to cam2.
		yield return new WaitForSeconds(3f);
		cam1.SendMessage("fadeOut");
	}

	public virtual IEnumerator SecondPan()
	{
		cam1.camera.enabled = false;
		cam2.camera.enabled = true;
		cam3.camera.enabled = false;
		rioText.text = "RIO DE JANEIRO, BRAZIL";
		transform.position = panStart2.position;
		transform.rotation = panStart2.rotation;
		// Fade messages always go to cam1, even while cam2 or cam3 is the enabled camera.
		cam1.SendMessage("fadeIn");
		yield return new WaitForSeconds(0.05f);
		{
			Hash table = new Hash();
			table.Add("x", panEnd2.position.x);
			table.Add("y", panEnd2.position.y);
			table.Add("z", panEnd2.position.z);
			table.Add("time", 4);
			table.Add("easetype", "linear");
			table.Add("oncomplete", "ThirdPan");
			iTween.MoveTo(gameObject, table);
		}
		yield return new WaitForSeconds(3f);
		cam1.SendMessage("fadeOut");
	}

	public virtual IEnumerator ThirdPan()
	{
		cam1.camera.enabled = false;
		cam2.camera.enabled = false;
		cam3.camera.enabled = true;
		rioText.enabled = false;
		transform.position = panStart3.position;
		transform.rotation = panStart3.rotation;
		cam1.SendMessage("fadeIn");
		yield return new WaitForSeconds(0.05f);
		{
			Hash table = new Hash();
			table.Add("x", panEnd3.position.x);
			table.Add("y", panEnd3.position.y);
			table.Add("z", panEnd3.position.z);
			// The move runs 2.9 s from about 0.05 s in, so it ends near 2.95 s. The fade-out
			// starts at 2.05 s and the load at 3.25 s, just after the move finishes.
			table.Add("time", 2.9f);
			table.Add("easetype", "linear");
			iTween.MoveTo(gameObject, table);
		}
		yield return new WaitForSeconds(2f);
		cam1.SendMessage("fadeOut");
		yield return new WaitForSeconds(1.2f);
		Globals.showIntro = false;
		Application.LoadLevel("FastFive");
	}

	public virtual void InitUserDriving()
	{
		// Restores normal time, then enables the main camera's SmoothFollow through late-bound
		// property sets.
		Time.timeScale = 1f;
		Globals.drivingIsActive = true;
		object smoothFollow = Camera.main.GetComponent(typeof(SmoothFollow));
		RuntimeServices.SetProperty(smoothFollow, "enabled", true);
		GameObject obj = GameObject.Find("CamTarget");
		// The target is replaced only when a CamTarget object is found; otherwise SmoothFollow
		// keeps whatever target it already had.
		if (obj)
		{
			RuntimeServices.SetProperty(smoothFollow, "target", obj.transform);
		}
		Globals.isMute = false;
	}

	/// <summary>
	/// Moves the instructions on to step two and waits for the player's input.
	/// </summary>
	public virtual void InitInstructions2()
	{
		curInstructionStep = 2;
		waitingForInput = true;
	}

	public virtual void KillBars()
	{
		// Destroy is deferred to the end of the current frame, so the bars still render during
		// this frame.
		UnityEngine.Object.Destroy(blackBarTop);
		UnityEngine.Object.Destroy(blackBarBottom);
	}

	public virtual void Main()
	{
	}
}
