/*
 * Turns this object every frame to face the "Finish Line" object, which Start looks up once by
 * name.
 */
using UnityEngine;

[System.Serializable]
public class ArrowController : MonoBehaviour {

	private GameObject endPoint;
	
	public ArrowController() {
	}
	
	 public virtual void Start() {
		endPoint = GameObject.Find("Finish Line");
	}
	
	 public virtual void Update() {
		if (endPoint) {
			transform.LookAt(endPoint.transform);
		}
	}
	
	 public virtual void Main() {
	}
}
