// Starts the game through the host's scene in a fresh folder of saved values, as a new player.
using System;
using System.Globalization;
using System.IO;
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
		return new Player(TextWriter.Null);
	}

	public static void NoException() { Assert.DoesNotContain("Exception", Log.ToString()); }
}
