/*
 * One level tile in the garage menu. It shows a normal, rollover or locked texture. When clicked,
 * if its number is within Globals.levelsUnlocked, it records the level, plays the garage exit
 * animation and audio fade, then loads the FastFive scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class LevelSelector : MonoBehaviour
{
    public float levelNum;
    
    public Texture2D normalTexture;
    
    public Texture2D rollOverTexture;
    
    public Texture2D lockedTexture;
    
    public bool isLocked;
    
    private GameObject mainGO;
    
    public LevelSelector()
    {
        // Tiles start locked until UnlockLevel is called on them.
        isLocked = true;
    }
    
    public virtual void Start()
    {
        mainGO = GameObject.Find("MainGO");
    }
    
    public virtual IEnumerator OnMouseDown()
    {
        // The gate compares levelNum with Globals.levelsUnlocked, not isLocked; with
        // levelsUnlocked 3, level 3 proceeds and level 4 does nothing.
        if (!(levelNum > Globals.levelsUnlocked))
        {
            Globals.isInFreeRoam = false;
            // Set before the waits and set again before loading; the float is truncated, so 2.0
            // becomes level 2.
            Globals.curLevel = (int) levelNum;
            ((MainGarageController) mainGO.GetComponent("MainGarageController")).AnimOut();
            // Waits 0.5 s for the exit animation before the camera fade, then 1.2 s more, about
            // 1.7 s from click to scene load.
            yield return new WaitForSeconds(0.5f);
            Camera.main.SendMessage("fadeOut");
            ((MainGarageController) mainGO.GetComponent("MainGarageController")).FadeAudioOut();
            yield return new WaitForSeconds(1.2f);
            Globals.curLevel = (int) levelNum;
            Application.LoadLevel("FastFive");
        }
    }
    
    public virtual void OnMouseEnter()
    {
        // Locked tiles ignore hover, so the locked texture is never replaced by rollover or
        // normal.
        if (!isLocked)
        {
            audio.Play();
            guiTexture.texture = rollOverTexture;
        }
    }
    
    public virtual void OnMouseExit()
    {
        if (!isLocked)
        {
            guiTexture.texture = normalTexture;
        }
    }
    
    public virtual void LockLevel()
    {
        isLocked = true;
        guiTexture.texture = lockedTexture;
    }
    
    public virtual void UnlockLevel()
    {
        isLocked = false;
        guiTexture.texture = normalTexture;
    }
}
