// Starts the game through the host's scene in a fresh folder of saved values, as a new player.
using System;
using System.Globalization;
using System.IO;
using System.Text.Json.Nodes;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static StringWriter Log;

	public static Player Start(string folder = null)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.persistentDataPath = folder ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"), "data");
		Debug.Out = Log = new StringWriter();
		UnityEngine.Random.InitState(7);
		Player player = new Player(TextWriter.Null);
		if (folder == null) NextHour();
		return player;
	}

	// A new player's server starts one second into the next hour, so that no hourly tournament ends in the middle of a test; the
	// server file keeps that time for the starts after it.
	static void NextHour()
	{
		GameServer server = GameObject.Find("CONECT_BD").GetComponent<CONECT_BD>().SERVIDOR;
		server.Started += server.Now.Date.AddHours(server.Now.Hour + 1).AddSeconds(1) - server.Now;
		ObscuredPrefs.SetString("HOY_TIME", server.Now.ToString());
		JsonNode saved = JsonNode.Parse(File.ReadAllText(GameServer.FilePath));
		saved["Clock"] = server.Now;
		File.WriteAllText(GameServer.FilePath, saved.ToJsonString());
	}

	// A player past the tutorial in the data folder given (a new one by default) with 10,000 coins and the seeded values, in the lobby.
	public static Player Lobby(Action seed = null, string folder = null)
	{
		Start(folder);
		ObscuredPrefs.SetInt("TUTO", 3);
		ObscuredPrefs.SetLong("BALANCE", 10000);
		seed?.Invoke();
		Player player = Start(Application.persistentDataPath);
		player.Wait(5);
		return player;
	}

	public static void NoException() { Assert.DoesNotContain("Exception", Log.ToString()); }
}
