/*
 * On click, rotates the garage district to the right by starting the controller's RotateDistrict
 * coroutine with the string "right".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ButtonDistrictRight : MonoBehaviour
{
    public GameObject mainGO;
    
    public ButtonDistrictRight()
    {
    }
    
    public virtual void Start()
    {
        // Overwrites any inspector value with the object found by name.
        mainGO = GameObject.Find("MainGO");
    }
    
    public virtual void OnMouseDown()
    {
        // The direction is passed as the literal "right".
        IEnumerator routine = ((MainGarageController) mainGO.GetComponent("MainGarageController")).RotateDistrict("right");
        ((MainGarageController) mainGO.GetComponent("MainGarageController")).StartCoroutine_Auto(routine);
    }
}
