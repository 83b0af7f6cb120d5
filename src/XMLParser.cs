using System;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// Reads an XML document into XMLNodes. Each element is an XMLNode holding "@name" for each
/// attribute, "_text" for its own text, and each child element's name mapped to an XMLNodeList.
/// The returned node holds the top element under its name, in a list of one.
/// </summary>
[Serializable]
public class XMLParser {
	public virtual XMLNode Parse(string content)
	{
		XMLNode rootNode = new XMLNode();
		AddElement(rootNode, XDocument.Parse(content).Root);
		return rootNode;
	}

	private void AddElement(XMLNode parent, XElement element)
	{
		XMLNode node = new XMLNode();
		foreach (XAttribute attribute in element.Attributes())
		{
			node["@" + attribute.Name.LocalName] = attribute.Value;
		}
		node["_text"] = string.Concat(element.Nodes().OfType<XText>().Select(t => t.Value));
		foreach (XElement child in element.Elements())
		{
			AddElement(node, child);
		}
		string name = element.Name.LocalName;
		if (parent[name] == null)
		{
			parent[name] = new XMLNodeList();
		}
		((XMLNodeList)parent[name]).Add(node);
	}
}
