/*
 * Stops the MainGame timer when a collider named Collider_Bottom enters this trigger, using MainGO
 * found in Start; other colliders change nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelStopTrigger : MonoBehaviour
{
	private GameObject mainGO;

	public virtual void Start()
	{
		mainGO = GameObject.Find("MainGO");
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.name == "Collider_Bottom")
		{
			(mainGO.GetComponent("MainGame") as MainGame).StopTimer();
		}
		if (other.name == "Collider_BottomAI")
		{
		}
	}

	public virtual void Main()
	{
	}
}
