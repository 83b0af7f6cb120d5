using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on each car's root. NOSCanController starts HitNOS and CrashController starts Respawn.
/// </summary>
[Serializable]
public class Car : MonoBehaviour
{
	public virtual IEnumerator HitNOS()
	{
		NitroController nitro = (NitroController) GetComponent(typeof(NitroController));
		yield return nitro.StartCoroutine(nitro.StartNitro());
	}

	/// <summary>
	/// Puts the car back at SpawnPoint, stopped, behind MainGame's white flash.
	/// </summary>
	public virtual IEnumerator Respawn()
	{
		MainGame mainGame = (MainGame) GameObject.Find("MainGO").GetComponent(typeof(MainGame));
		Coroutine flash = mainGame.StartCoroutine(mainGame.ShowWhiteFlash());
		Transform spawnPoint = GameObject.Find("SpawnPoint").transform;
		transform.position = spawnPoint.position;
		transform.rotation = spawnPoint.rotation;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		yield return flash;
	}
}
