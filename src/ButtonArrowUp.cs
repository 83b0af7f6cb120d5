/*
 * The upward twin of the down arrow: it swaps to the rollover texture and plays its sound on
 * hover, and on click runs MoveElevatorUp as a coroutine on the MainGarageController of MainGO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ButtonArrowUp : MonoBehaviour
{
    private GameObject mainGO;
    
    public Texture2D normalTexture;
    
    public Texture2D rollOverTexture;
    
    public ButtonArrowUp()
    {
    }
    
    public virtual void OnMouseEnter()
    {
        // No hover sound or highlight while a car is dragged, and isUsingGUI stays unchanged in
        // that case.
        if (!Globals.isDraggingCar)
        {
            audio.Play();
            guiTexture.texture = rollOverTexture;
            Globals.isUsingGUI = true;
        }
    }
    
    public virtual void OnMouseExit()
    {
        // Reset is unconditional, so leaving the arrow always clears Globals.isUsingGUI.
        guiTexture.texture = normalTexture;
        Globals.isUsingGUI = false;
    }
    
    public virtual void Start()
    {
        mainGO = GameObject.Find("MainGO");
    }
    
    public virtual void OnMouseDown()
    {
        // The controller starts and owns the coroutine, so it keeps running on that component
        // after this handler returns.
        IEnumerator routine = ((MainGarageController) mainGO.GetComponent("MainGarageController")).MoveElevatorUp();
        ((MainGarageController) mainGO.GetComponent("MainGarageController")).StartCoroutine_Auto(routine);
    }
}
