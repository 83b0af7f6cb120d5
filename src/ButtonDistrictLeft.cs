/*
 * On click, rotates the garage district to the left by starting the controller's RotateDistrict
 * coroutine with the string "left".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ButtonDistrictLeft : MonoBehaviour
{
    public GameObject mainGO;
    
    public ButtonDistrictLeft()
    {
    }
    
    public virtual void Start()
    {
        // Any mainGO assigned in the inspector is replaced here by the result of the name lookup.
        mainGO = GameObject.Find("MainGO");
    }
    
    public virtual void OnMouseDown()
    {
        // Relies on Start having found MainGO first.
        IEnumerator routine = ((MainGarageController) mainGO.GetComponent("MainGarageController")).RotateDistrict("left");
        ((MainGarageController) mainGO.GetComponent("MainGarageController")).StartCoroutine_Auto(routine);
    }
}
