/*
 * Parses one fixed config string and checks path lookups. A path alternates tag names with
 * zero-based indexes, "_text" reads an element's text and "@name" reads an attribute.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class XmlTests
{
	private const string Config = "<config><leaderboard><leaderboardSendData>unityapi/setUserInfo/</leaderboardSendData>"
		+ "<leaderboardGetData>unityapi/getUserInfo/</leaderboardGetData></leaderboard><score username=\"ABC\" score=\"20\"/></config>";

	[Fact]
	public void J29_PathLookupsReturnValueNodeAndList()
	{
		XMLNode node = new XMLParser().Parse(Config);
		Assert.Equal("unityapi/setUserInfo/", node.GetValue("config>0>leaderboard>0>leaderboardSendData>0>_text"));
		Assert.Equal("ABC", node.GetNode("config>0>score>0").GetValue("@username"));
		Assert.Single(node.GetNodeList("config>0>leaderboard"));
	}

	[Fact]
	public void J29_PathThroughMissingNameIsTruncated()
	{
		XMLNode node = new XMLParser().Parse(Config);
		Player.Log.Clear();
		// A missing name gives null and logs the path walked up to that name.
		Assert.Null(node.GetValue("config>0>missing>0>_text"));
		Assert.Contains(Player.Log, line => line.StartsWith("xml path search truncated. Wanted: config>0>missing>0>_text got: >config>0>missing"));
	}
}
