/*
 * Names the two directions a fade can run, with In as 0.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public enum Fade {
	In = 0,
	Out = 1,
}
