/*
 * When a car collider enters its trigger, it finds the spawned car for Globals.curCarNum by its
 * instance name, starts that car's HitNOS coroutine, then destroys the can.
 */
using System;
using UnityEngine;

[Serializable]
public class NOSCanController : MonoBehaviour
{
	public NOSCanController()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		if ((other.name == "Collider_Bottom" || other.name == "Collider_Top"))
		{
			GameObject car = null;
			// Instantiate names copies after the prefab plus (Clone), so these names stand for the
			// prefabs behind car numbers 1 to 7.
			if ((Globals.curCarNum == 1))
			{
				car = GameObject.Find("Charger(Clone)");
			}
			if ((Globals.curCarNum == 2))
			{
				car = GameObject.Find("Challenger(Clone)");
			}
			if ((Globals.curCarNum == 3))
			{
				car = GameObject.Find("Porsche(Clone)");
			}
			if ((Globals.curCarNum == 4))
			{
				car = GameObject.Find("GT40(Clone)");
			}
			if ((Globals.curCarNum == 5))
			{
				car = GameObject.Find("PoliceCharger(Clone)");
			}
			if ((Globals.curCarNum == 6))
			{
				car = GameObject.Find("Skyline(Clone)");
			}
			if ((Globals.curCarNum == 7))
			{
				car = GameObject.Find("ClassicCharger(Clone)");
			}
			((car.GetComponent("Car") as Car)).StartCoroutine_Auto(((car.GetComponent("Car") as Car)).HitNOS());
			Destroy(gameObject);
		}
	}
}
