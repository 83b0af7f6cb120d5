/*
 * Draws a 600-pixel time bar scaled so the bronze target time spans the full width. Start places
 * gold, silver and bronze markers from MainGame's target times. Once driving becomes active,
 * Update starts one linear tween from -300 to 300 lasting bronzeTime, and its callback moves the
 * current-time marker along the bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ProgressBar : MonoBehaviour
{
    public GUITexture progressGold;
    
    public GUITexture progressSilver;
    
    public GUITexture progressBronze;
    
    public GUITexture progressCurTime;
    
    private GameObject mainGO;
    
    private float goldTime;
    
    private float silverTime;
    
    private float bronzeTime;
    
    private bool timeHasStarted;
    
    private float curTimePos;
    
    private int progressBarWidth;
    
    public ProgressBar()
    {
        progressBarWidth = 600;
    }
    
    public virtual IEnumerator Start()
    {
        int barWidth = 40;
        int barHeight = 24;
        int barYPos = -18;
        mainGO = GameObject.Find("MainGO");
        // The target times are read from MainGame only after a 0.1 s delay.
        yield return new WaitForSeconds(0.1f);
        goldTime = ((MainGame) mainGO.GetComponent("MainGame")).targetTimeGold;
        silverTime = ((MainGame) mainGO.GetComponent("MainGame")).targetTimeSilver;
        bronzeTime = ((MainGame) mainGO.GetComponent("MainGame")).targetTimeBronze;
        // Positions are left edges relative to the bar centre; with gold 30 s and bronze 60 s,
        // 30/60*600 - 300 - 20 = -20, so the 40-pixel marker is centred on the midpoint.
        float goldPos = goldTime / bronzeTime * progressBarWidth - progressBarWidth / 2f - barWidth / 2f;
        float silverPos = silverTime / bronzeTime * progressBarWidth - progressBarWidth / 2f - barWidth / 2f;
        // Bronze equals the full width, so its marker is centred on the right end: 300 - 20 = 280.
        int bronzePos = progressBarWidth / 2 - barWidth / 2;
        progressGold.pixelInset = new Rect(goldPos, barYPos, barWidth, barHeight);
        progressSilver.pixelInset = new Rect(silverPos, barYPos, barWidth, barHeight);
        progressBronze.pixelInset = new Rect(bronzePos, barYPos, barWidth, barHeight);
        // The 155-pixel current-time marker starts centred near the left end: -300 - 77 = -377.
        progressCurTime.pixelInset = new Rect(-progressBarWidth / 2 - 77, barYPos, 155f, barHeight);
    }
    
    public virtual void Update()
    {
        // timeHasStarted ensures the tween is started only once per bar.
        if (Globals.drivingIsActive && !timeHasStarted)
        {
            timeHasStarted = true;
            Hash hash = new Hash();
            hash.Add("from", -progressBarWidth / 2);
            hash.Add("to", progressBarWidth / 2);
            hash.Add("time", bronzeTime);
            hash.Add("easetype", "linear");
            hash.Add("onUpdate", "UpdateCurTimePosition");
            // iTween calls UpdateCurTimePosition on this object with each tweened value, reaching
            // 300 when bronzeTime has elapsed.
            iTween.ValueTo(gameObject, hash);
        }
    }
    
    public virtual void UpdateCurTimePosition(object newPos)
    {
        if (Globals.drivingIsActive)
        {
            // Subtracting 77 centres the 155-pixel marker on the value; once driving stops, the
            // marker stays where it is.
            progressCurTime.pixelInset = new Rect(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", newPos, 77)), -18f, 155f, 24f);
        }
    }
}
