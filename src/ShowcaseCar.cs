/*
 * Spins a display car slowly. A mouse drag that starts between screen heights 100 and 460 turns
 * the car to follow the cursor's x position instead. Every 10 seconds it plays the engine sound
 * and emits smoke for four seconds.
 */
using UnityEngine;

[System.Serializable]
public class ShowcaseCar : MonoBehaviour {

     public ParticleEmitter smoke1;
     public ParticleEmitter smoke2;
	private float rotationSpeed;
	private object targetAngle;
	
	public ShowcaseCar() {
		rotationSpeed = 10;
	}
	
	 public virtual void Start() {
		InvokeRepeating("RevEngine", 0, 10);
		InvokeRepeating("ShowSmoke", 0, 10);
		InvokeRepeating("HideSmoke", 4, 10);
	}
	
	 public virtual void ShowSmoke() {
		if (smoke1) {
			smoke1.emit = true;
		}
		if (smoke2) {
			smoke2.emit = true;
		}
	}
	
	 public virtual void HideSmoke() {
		if (smoke1) {
			smoke1.emit = false;
		}
		if (smoke2) {
			smoke2.emit = false;
		}
	}
	
	 public virtual void RevEngine() {
		if (audio) {
			audio.Play();
		}
	}
	
	 public virtual void Update() {
		if (Input.GetButtonDown("Fire1")) {
			// Only a press with y strictly between 100 and 460 pixels starts a drag; a release
			// anywhere ends it.
			if (!(Input.mousePosition.y >= 460)) {
				if (!(Input.mousePosition.y <= 100)) {
					Globals.isDraggingCar = true;
				}
			}
		}
		if (Input.GetButtonUp("Fire1")) {
			Globals.isDraggingCar = false;
		}
		// Dragging is ignored while Globals.isUsingGUI is set.
		if (Globals.isDraggingCar == true && Globals.isUsingGUI == false) {
			// Maps cursor x to a yaw: x 0 gives 180 degrees, x 450 gives 0 and x 900 gives -180.
			targetAngle = Quaternion.Euler(0, -(Input.mousePosition.x / 2.5f - 180), 0);
			transform.rotation = Quaternion.Slerp(transform.rotation, (Quaternion)targetAngle, Time.deltaTime * 10);
		} else {
			// The idle spin turns at rotationSpeed, 10 degrees per second.
			transform.Rotate(0, Time.deltaTime * rotationSpeed, 0);
		}
	}
	
	 public virtual void Main() {
	}
}
