/*
 * When either named car collider enters its trigger, it calls HitMoney on the MainGame found on
 * MainGO and destroys the pickup.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MoneyPowerupController : MonoBehaviour
{
	private object mainGOController;
	public MoneyPowerupController()
	{
	}

	public void Start()
	{
		mainGOController = GameObject.Find("MainGO").GetComponent(typeof(MainGame));
	}

	public void OnTriggerEnter(Collider other)
	{
		if ((other.name == "Collider_Bottom" || other.name == "Collider_Top"))
		{
			UnityRuntimeServices.Invoke(mainGOController, "HitMoney", new object[0], typeof(MonoBehaviour));
			Destroy(gameObject);
		}
	}
}
