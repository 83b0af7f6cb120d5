/*
 * Each click flips Globals.isHighPerformance and matches the quality level to it: Fantastic when
 * turning it on, Good when turning it off.
 */
using UnityEngine;
using System;
using Boo.Lang; 
using UnityScript.Lang;

[Serializable]
public class ButtonTogglePerformance : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		if (Globals.isHighPerformance)
		{
			Globals.isHighPerformance = false;
			QualitySettings.currentLevel = QualityLevel.Good;
		}
		else 
		{
			Globals.isHighPerformance = true;
			QualitySettings.currentLevel = QualityLevel.Fantastic;
		}
	}

	public void Main()
	{
	}
}
