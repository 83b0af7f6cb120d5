/*
 * Empty MonoBehaviour whose only member is a Main method with no body.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TerrainToolkitEnums : MonoBehaviour {
	public virtual void Main()
	{
	}
}
