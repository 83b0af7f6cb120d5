/*
 * Logs once, at startup, how many direct children this transform has.
 */
using UnityEngine;

[System.Serializable]
public class ChildCounter : MonoBehaviour {

	public ChildCounter() {
	}
	
	 public virtual void Start() {
		print("children count: " + transform.childCount);
	}
	
	 public virtual void Main() {
	}
}
