/*
 * Holds an XML element as a hash keyed by child name and walks '>'-separated paths through nested
 * nodes. GetNodeList, GetNode and GetValue all share GetObject and cast its result with as, so a
 * value of the wrong type yields null.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class XMLNode : Hash {
	public XMLNode() : base()
	{
	}

	public virtual XMLNodeList GetNodeList(string path)
	{
		return this.GetObject(path) as XMLNodeList;
	}

	public virtual XMLNode GetNode(string path)
	{
		return this.GetObject(path) as XMLNode;
	}

	public virtual string GetValue(string path)
	{
		return this.GetObject(path) as string;
	}

	private object GetObject(string path)
	{
		string[] pathParts = path.Split(new char[]{'>'});
		XMLNode cur = this;
		XMLNodeList curList = null;
		bool hasHitList = false;
		object curObj = null;
		for (int i = 0; i < pathParts.Length; i++)
		{
			if (hasHitList)
			{
				// For "item>0>name", item yields a list, 0 picks that list's first node, and name
				// is read from that node.
				object curChild = curList[UnityBuiltins.parseInt(pathParts[i])];
				cur = (XMLNode)curChild;
				curObj = curChild;
				hasHitList = false;
				continue;
			}
			curObj = cur[pathParts[i]];
			if (curObj is UnityScript.Lang.Array)
			{
				curList = curObj as XMLNodeList;
				hasHitList = true;
				continue;
			}
			else if (i != pathParts.Length - 1)
			{
				string prevParts = string.Empty;
				for (int j = 0; j <= i; j++)
				{
					prevParts = prevParts + ">" + pathParts[j];
				}
				// A non-list value found before the last segment ends the walk early; it is logged
				// and still returned.
				Debug.Log("xml path search truncated. Wanted: " + path + " got: " + prevParts);
			}
			return curObj;
		}
		// This is reached only when the final segment was a list or an index.
		return (hasHitList) ? curList : cur;
	}

	public virtual void Main()
	{
	}
}
