/*
 * Runs a PageServer for each test on a free loopback port, serving the nearest web folder above
 * the test binaries. Tests seed its leaderboard with posts and point Application.dataPath at it,
 * so the end screen, score submission, billboard and intro video load from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using UnityEngine;
using WebServer;
using Xunit;

/// <summary>Jobs that download from the page server, run in-process on a free loopback port.</summary>
public class PageTests : IDisposable
{
	private static readonly HttpClient client = new HttpClient();
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own empty leaderboard,
	/// started in the constructor and closed in Dispose. Port 0 makes the server probe for a free
	/// port.
	/// </summary>
	private readonly PageServer server = new PageServer(Web(), 0);

	public PageTests()
	{
		server.Start();
	}

	public void Dispose()
	{
		server.Dispose();
	}

	private static string Web()
	{
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "web"))) dir = Path.GetDirectoryName(dir);
		return Path.Combine(dir, "web");
	}

	private void Post(string name, int score)
	{
		// Every seeded score is for level 1, and a non-success reply fails the seeding at once.
		Dictionary<string, string> form = new Dictionary<string, string> { { "username", name }, { "score", score.ToString() }, { "level", "1" } };
		client.PostAsync(server.Url + "unityapi/setUserInfo/", new FormUrlEncodedContent(form)).Result.EnsureSuccessStatusCode();
	}

	private void Online()
	{
		Play.Load("StartScreen");
		// Must follow Play.Load, which resets dataPath to null.
		Application.dataPath = server.Url;
	}

	private static string Row(int i)
	{
		return ((GUIText)Play.Get<EndScreenController>("EndScreen(Clone)").leaderboardItemsArr[i]).text;
	}

	[Fact]
	public void J22_EndScreenListsTopTenOfTheConfiguredLeaderboard()
	{
		// Scores are 100 to 1100, so the top ten runs from P11 with 1100 down to P2 with 200, and
		// P1 is cut.
		for (int i = 1; i <= 11; i++) Post("P" + i, i * 100);
		Online();
		EndScreenController end = Play.Finish(1, 5);
		Assert.Equal(("unityapi/setUserInfo/", "unityapi/getUserInfo/"), (Globals.URL_leaderboardSendData, Globals.URL_leaderboardGetData));
		Assert.Equal(10, end.leaderboardItemsArr.length);
		Assert.Equal(("1.     P11        1100", "10.     P2        200"), (Row(0), Row(9)));
		Play.Drive(1);
		Globals.isInternational = true;
		Player.Trigger("StopTrigger", "Collider_Bottom");
		Player.Run(1.2f);
		Assert.Null(GameObject.Find("Leaderboard"));
		// Play.Race sets dataPath back to null, so the leaderboard config cannot load and "error
		// loading xml" is logged.
		Play.Race();
		Assert.Contains("error loading xml", Player.Log);
	}

	[Fact]
	public void J23_SubmitSendsThreeLettersZeroForABadWordAndReloads()
	{
		for (int i = 1; i <= 10; i++) Post("P" + i, i * 100);
		Online();
		// Ten seeded rows come first, so the two submissions land at Posted[10] and [11]. Money1
		// gives the first round 10000, and ABCD is cut to ABC; the second entry, which the test's
		// name calls a bad word, posts as Nut with score 0. A later level 3 finish offers no
		// submit button and posts nothing.
		for (int round = 0; round < 2; round++)
		{
			Play.Drive(1);
			Player.Trigger("Money1", "Collider_Top");
			Player.Trigger("StopTrigger", "Collider_Bottom");
			Player.Run(1.2f);
			Player.Type(round == 0 ? "ABCD" : "Nuts");
			Player.Run(0.1f);
			Player.Click("ButtonSubmitScore");
			Player.Run(0.1f);
			Assert.Null(GameObject.Find("ButtonSubmitScore"));
		}
		Assert.Equal(("ABC", 10000, 1), server.Posted[10]);
		Assert.Equal(("Nut", 0, 1), server.Posted[11]);
		Assert.Equal("1.     ABC        10000", Row(0));
		Play.Finish(3, 11);
		Assert.Null(GameObject.Find("ButtonSubmitScore"));
		Assert.Equal(12, server.Posted.Count);
	}

	[Fact]
	public void J27_BillboardGetsOneOfFiveImages()
	{
		Online();
		Play.Drive(1);
		Texture image = Play.Get<Renderer>("Billboard").material.mainTexture;
		// The image name must be one of Billboard1 to Billboard5, and the texture must be 8 by 8.
		Assert.Matches(@"^images/Billboard[1-5]\.jpg$", image.name);
		Assert.Equal((8, 8), (image.width, image.height));
	}

	[Fact]
	public void J28_IntroVideoDownloadsCentresAndPlays()
	{
		Online();
		Player.Run(0.1f);
		GUITexture screen = Play.Get<GUITexture>("IntroVideo");
		Assert.True(((MovieTexture)screen.texture).isPlaying && Play.Get<AudioSource>("IntroVideo").isPlaying);
		// Centred means a 320 × 240 inset offset by half its size, (−160, −120).
		Assert.Equal(new Rect(-160, -120, 320, 240), screen.pixelInset);
	}
}
