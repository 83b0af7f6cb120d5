/*
 * UnityScript Array subtype that XMLNode casts list-valued children to when resolving paths.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class XMLNodeList : UnityScript.Lang.Array {
	public XMLNodeList() : base()
	{
	}

	public virtual void Main()
	{
	}
}
