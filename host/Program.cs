// The start: builds the scene, boots the game and turns typed commands into a player's input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Sends Debug output to an appending, auto-flushed log file, starts a Player on the console and
/// shows the first screen. It then echoes and runs each typed line until input ends, quit is typed
/// or the application asks to quit.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// The invariant culture makes float.Parse in the wait and drag commands read a point as
		// the decimal separator, whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Directory.CreateDirectory(Application.persistentDataPath);
		StreamWriter log = new StreamWriter(Path.Combine(Application.persistentDataPath, "game.log"), true) { AutoFlush = true };
		Debug.Out = log;
		Player player = new Player(Console.Out);
		Console.WriteLine("Game started (log: " + Path.Combine(Application.persistentDataPath, "game.log") + "). Type help for the commands.");
		player.Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			Console.WriteLine("> " + line);
			player.Run(line);
			if (Application.quitRequested) break;
		}
	}
}
