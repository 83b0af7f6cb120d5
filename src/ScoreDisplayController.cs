/*
 * Shows Globals.levelScore with grouping separators, such as 12345 as "12,345" in an English
 * culture.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ScoreDisplayController : MonoBehaviour
{
    public ScoreDisplayController()
    {
    }
    
    public virtual void Start()
    {
        // The score is shown once at start, then again whenever UpdateScore is called.
        UpdateScore();
    }
    
    public virtual void UpdateScore()
    {
        guiText.text = String.Format("{0:#,0}", Globals.levelScore);
    }
}
