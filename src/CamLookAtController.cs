/*
 * Turns this object every frame to face the transform of "JesusCamTarget", which Start finds once
 * by name.
 */
using UnityEngine;

[System.Serializable]
public class CamLookAtController : MonoBehaviour {

	private Transform jesus;
	
	public CamLookAtController() {
	}
	
	 public virtual void Start() {
		jesus = GameObject.Find("JesusCamTarget").transform;
	}
	
	 public virtual void Update() {
		transform.LookAt(jesus);
	}
	
	 public virtual void Main() {
	}
}
