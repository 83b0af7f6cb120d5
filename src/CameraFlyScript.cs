/*
 * Each frame, moves its object forward along its own axis at Speed units per second.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CameraFlyScript : MonoBehaviour {
	public int Speed = 2;

	public virtual void Update()
	{
		transform.Translate(Vector3.forward * Time.deltaTime * Speed);
	}

	public virtual void Main()
	{
	}
}
