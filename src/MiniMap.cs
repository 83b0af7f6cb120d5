/*
 * Keeps this object 90 units directly above the target after each frame's updates. It also turns
 * the object toward the target, either smoothly or at once.
 */
using UnityEngine;

[System.Serializable]
public class MiniMap : MonoBehaviour {
	
	public Transform target;
	public float damping;
	public bool smooth;
	
	public MiniMap() {
		damping = 6f;
		smooth = true;
	}
	
	 public virtual void LateUpdate() {
        if (target) {
            if (smooth) {
                Quaternion lookRotation = Quaternion.LookRotation(target.position - transform.position);
                // Each frame the rotation moves a fraction of the remaining turn; at 60 fps and a
                // damping of 6, that fraction is a tenth.
                transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * damping);
            } else {
                transform.LookAt(target);
            }
            // The rotation was worked out before this move, so it aims from last frame's position.
            float targetYpos = target.position.y + 90;
            Vector3 position = transform.position;
            position.y = targetYpos;
            transform.position = position;
            float targetXpos = target.position.x;
            position = transform.position;
            position.x = targetXpos;
            transform.position = position;
            float targetZpos = target.position.z;
            position = transform.position;
            position.z = targetZpos;
            transform.position = position;

        }
    }
	
	 public virtual void Start() {
		// Stops physics from rotating an attached rigidbody, so that only this script sets its
		// rotation.
		if (rigidbody) {
			rigidbody.freezeRotation = true;
		}
	}
	
	 public virtual void Main() {
	}
}
