/*
 * On collision, checks each contact point. When the other collider is named Collider_BottomAI on
 * level 6, it stops the timer on MainGO's MainGame, once for each matching contact.
 */
using UnityEngine;
using System; 
using System.Collections; 
using System.Collections.Generic; 
using Boo.Lang; 
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class PoliceCrashController : MonoBehaviour
{
	private GameObject mainGO;

	public virtual void Start()
	{
		mainGO = GameObject.Find("MainGO");
	}

	public virtual void OnCollisionEnter(Collision collision)
{
	foreach (ContactPoint contact in collision.contacts)
	{
		if (contact.otherCollider.name == "Collider_BottomAI" && Globals.curLevel == 6)
		{
			(mainGO.GetComponent("MainGame") as MainGame).StopTimer();
		}
	}
}

	public void Main()
	{
	}
}
