/*
 * When any collider enters this trigger, the IntroCamController on the IntroCam object starts its
 * second instruction step.
 */
using System;
using UnityEngine;

[Serializable]
public class InstructionsTrigger : MonoBehaviour {

private GameObject introCam;
private object introCamController;

public void  Start (){
	
}

public void  OnTriggerEnter ( Collider other  ){
	
	
introCam = GameObject.Find("IntroCam");
// If no object named IntroCam exists, the trigger does nothing.
if(introCam)
{	
introCamController = introCam.GetComponent(typeof(IntroCamController));
((IntroCamController)introCamController).InitInstructions2();
}
}
}
