/*
 * Shows the near water object while something is inside this trigger and the far one otherwise,
 * setting the state at Awake and on each trigger entry and exit.
 */
using UnityEngine;

[System.Serializable]
public class ShowOnlyOneWaterObject : MonoBehaviour {
	
	public GameObject nearWaterObject;
	public GameObject farWaterObject;
	public bool near;
	
	public ShowOnlyOneWaterObject() {
	}
	
	 public virtual void Awake() {
		UpdateVisibility();
	}
	
	 public virtual void OnTriggerEnter() {
		near = true;
		UpdateVisibility();
	}
	
	 public virtual void OnTriggerExit() {
		near = false;
		UpdateVisibility();
	}
	
	 public virtual void UpdateVisibility() {
		// Exactly one of the two renderers stays enabled.
		nearWaterObject.renderer.enabled = near;
		farWaterObject.renderer.enabled = !near;
	}
	
	 public virtual void Main() {
	}
}
