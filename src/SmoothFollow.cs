using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	
	// The target we are following
	public Transform target;
	/// <summary>
	/// Raises only the look-at point, because the camera's own height is overwritten with the
	/// damped height below.
	/// </summary>
	public float targetHeight;
	// The distance in the x-z plane to the target
	public float distance = 10;
	// the height we want the camera to be above the target
	public float height = 5;
	public float heightDamping = 2;
	public float rotationDamping = 3;
	public float turnFromInput;
	
	private float camControlHorz =1;
	private float camControlVert;
	private float wantedRotationAngle=100;
	
	/// <summary>
	/// LateUpdate runs after every Update, so the target has already moved this frame when the
	/// camera follows it.
	/// </summary>
	public virtual void  LateUpdate (){
		// Early out if we don't have a target
		if (!target)
			return;
		
		// reset camera offsets
		camControlHorz = 0;		
		camControlVert = 0;
		
		// get rotation using target
		wantedRotationAngle = target.eulerAngles.y;
		
		
		// adjust rotation based on user input and damping
		wantedRotationAngle += (Input.GetAxis("Horizontal") * turnFromInput) + (camControlHorz*180);
		
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		
		var wantedPosition = target.position;
		wantedPosition.y += targetHeight;
		
		transform.position = wantedPosition;
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera to wantedHeight
		// position is a struct property, so it is copied, changed and assigned back.
		var position = transform.position;
		position.y = currentHeight;
		transform.position = position;
		
		
		// Always look at the target
		transform.LookAt (wantedPosition);
	}
}
