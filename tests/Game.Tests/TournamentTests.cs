using System.Linq;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class TournamentTests
{
	static GameServer Server { get { return GameObject.Find("CONECT_BD").GetComponent<CONECT_BD>().SERVIDOR; } }
	static string Text(string name) { GameObject go = GameObject.Find(name); return go == null ? null : go.GetComponent<TextBox>().text; }

	// Sets the server's clock to 30 seconds into today's tournament of the given hour, and lets the client see it.
	static void At(Player player, int hour)
	{
		Server.Started += System.DateTime.Today.AddHours(hour).AddSeconds(30) - Server.Now;
		player.Wait(5);
	}

	// The others in the running tournament: a leader whose points grow fast, and others without points.
	static void Others(int count)
	{
		Server.Entrants.RemoveAll(e => e.Id == null);
		Server.Entrants.Add(new GameServer.Entrant { Name = "LEADER", Rate = 100 });
		for (int i = 1; i < count; i++) Server.Entrants.Add(new GameServer.Entrant { Name = "SLOW" + i });
	}

	// A player bets 5 steps up (seeded: a win on the third spin) in a tournament of 30 and finishes second.
	[Fact]
	public void APlayerWhoFinishesInThePrizesClaimsThePrizeWithTheVipBonus()
	{
		Player player = FirstRunTests.Tour();
		player.Run("tap WELCOME_FREE");
		player.Run("wait 3");
		GameObject.Find("VALUES").GetComponent<VALUES>().CHANGE_BALANCE(1000000);
		for (int i = 0; i < 5; i++) player.Run("tap SLOT_BET_MAS");
		At(player, 10);
		Others(29);
		UnityEngine.Random.InitState(13);
		for (int i = 0; i < 20 && GameObject.Find("GO_ESTADO_RANKING") == null; i++)
		{
			Assert.EndsWith("/5.0", Text("TX_START1"));
			player.Run("tap SLOT_BET_SPIN");
			player.Run("wait 5");
		}
		// Second of thirty: the pool is 30 x 4 x 1000 and the second prize of the 25-50 players tier is 21% of it.
		Assert.Equal("#2", Text("TX_POSITION0"));
		Assert.Equal(GameObject.Find("MAQ").GetComponent<MECANIC_SLOT>().PUNTOS_TORNEO.ToString("n0") + "  PTS", Text("TX_PUNTOS0"));
		Assert.Equal("LEADER", Text("TX_NAME1"));
		Assert.Equal("SLOW1", Text("TX_NAME3"));
		Assert.Equal("120,000 <ICON>A</ICON>", Text("TX_INFO3"));
		Assert.Equal("25,200<ICON>E</ICON>", Text("TX_PRIZE0"));
		player.Run("tap TORNEO_NEXT");
		Assert.Equal("DAILY TOURNAMENT", Text("TX_NEXT_TORNEO4"));
		player.Run("tap SLOT_LOBBY");
		player.Run("wait 8");

		ObscuredPrefs.SetInt("VIP", 2);
		Server.Started += Server.TournamentStart.AddHours(1) - Server.Now - System.TimeSpan.FromSeconds(2);
		player.Run("wait 8");
		Assert.Equal("#2", Text("TX_POS_FULL"));
		long before = ObscuredPrefs.GetLong("BALANCE");
		player.Run("tap CLAIM");
		player.Run("wait 3");
		Assert.Equal(before + 37800, ObscuredPrefs.GetLong("BALANCE"));
		Assert.Null(GameObject.Find("TORNEO_FULL"));
		Assert.Equal(1, ObscuredPrefs.GetInt("TOURNAMENT_1"));

		// The rate card closed, the top-ten finish and the tour's XL spin show in their achievement rows.
		player.Run("tap EXIT_FULL");
		player.Run("wait 2");
		player.Run("tap HUB_MENU");
		player.Run("tap CAJERO_IRA_LOGROS");
		Assert.Equal("100%", Text("TX_PORCEN1"));
		Assert.Equal("20%", Text("TX_PORCEN2"));
		Play.NoException();
	}

	// Below 5 points the panel shows the qualifying points; from 5 the rank, in the first row when first, the second when second,
	// the last when last and the third otherwise, with the entrants ranked around it in the other rows.
	[Fact]
	public void ThePlayerQualifiesAtFivePointsAndIsPlacedAmongTheRowsAroundIt()
	{
		Player player = Play.Start();
		player.Wait(2);
		At(player, 10);
		Server.Entrants.RemoveAll(e => e.Id == null);
		for (int i = 1; i <= 5; i++) Server.Entrants.Add(new GameServer.Entrant { Id = "B" + i, Name = "B" + i, Points = 60 - 10 * i });
		GameServer.Entrant me = Server.Entrants.Single(e => e.Id == ObscuredPrefs.GetString("USER_ID"));
		me.Points = 4.9f;
		player.Wait(6);
		Assert.Equal("4.9/5.0", Text("TX_START1"));
		Assert.Null(GameObject.Find("GO_ESTADO_RANKING"));

		// The player's points, rank and row; the ranks and names shown in the other rows.
		var cases = new[] { (60f, 1, 1, "#2 B1 #3 B2 #4 B3"), (45f, 2, 2, "#1 B1 #3 B2 #4 B3"), (25f, 4, 3, "#2 B2 #3 B3 #5 B4"), (5f, 6, 4, "#3 B3 #4 B4 #5 B5") };
		foreach (var (points, position, row, others) in cases)
		{
			me.Points = points;
			player.Wait(6);
			Assert.Equal("#" + position, Text("TX_POSITION0"));
			Assert.Equal((row - 1) * -2, GameObject.Find("GO_CELDA_MIA").transform.localPosition.y, 1);
			Assert.Equal(others, string.Join(" ", Enumerable.Range(1, 4).Where(i => i != row).Select(i => Text("TX_POSITION" + i) + " " + Text("TX_NAME" + i))));
		}

		// The 20:00 tournament pays five times: 1,001 players at x512 make a pool past the 32-bit range.
		At(player, 20);
		Others(1000);
		player.Wait(6);
		Assert.Equal("2,562,560,000 <ICON>A</ICON>", Text("TX_INFO3"));
		Play.NoException();
	}
}
