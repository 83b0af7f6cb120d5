/*
 * Starts the MainGame timer when a collider named Collider_Bottom enters this trigger; MainGO is
 * looked up once in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelStartTrigger : MonoBehaviour
{
	public GameObject mainGO;

	public virtual void Start()
	{
		mainGO = GameObject.Find("MainGO");
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.name == "Collider_Bottom")
		{
			(mainGO.GetComponent("MainGame") as MainGame).StartTimer();
		}
	}

	public virtual void Main()
	{
	}
}
