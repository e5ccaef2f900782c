/*
 * Drives the keno room through the Player's text commands and checks the KENO_CS component on the
 * room clone against the board's cell materials, the saved BALANCE, KENO_SPIN and event counters,
 * and the texts on screen. Room gives every test saved coins and the room in view. Pick taps cells
 * by their board names, and Hits reads the component's arrays and also checks that each drawn ball
 * coloured its cell. Tests that play a draw wait for it to finish before they read ENRONDA, the
 * board or the balance.
 */
using System.Linq;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class KenoTests
{
	static long Balance { get { return ObscuredPrefs.GetLong("BALANCE"); } }
	/// <summary>
	/// The room is a clone, so it is found again on every get.
	/// </summary>
	static KENO_CS Keno { get { return GameObject.Find("ROOM_KENO(Clone)").GetComponent<KENO_CS>(); } }
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextBox>().text; }
	/// <summary>
	/// The material name carries the cell's state: KENO_ON, KENO_OFF, KENO_WIN or KENO_LOSSER.
	/// </summary>
	static string Cell(int n) { return GameObject.Find("KENO_CASILLA_" + n).GetComponent<SpriteRenderer>().sharedMaterial.name; }
	static int Cells(string material) { return Enumerable.Range(1, 80).Count(n => Cell(n) == material); }

	// A player past the tour with 100,000 coins (saved values, then a start with them) turns the lobby to the keno room.
	static Player Room()
	{
		// The callback saves the balance before the lobby starts.
		Player player = Play.Lobby(() => ObscuredPrefs.SetLong("BALANCE", 100000));
		player.Run("tap FOCUS_ROOM_6");
		player.Run("wait 5");
		return player;
	}

	/// <summary>
	/// Each tap toggles that cell's pick.
	/// </summary>
	static void Pick(Player player, params int[] cells) { foreach (int n in cells) player.Run("tap KENO_CASILLA_" + n); }

	// The board after a draw: each drawn ball is a hit (KENO_WIN) or a miss (KENO_LOSSER) on its cell.
	static int Hits(KENO_CS k)
	{
		// A draw holds exactly 20 distinct numbers.
		Assert.Equal(20, k.GAME_RANDOM.Cast<int>().Distinct().Count());
		// Both arrays hold the code's numbers, so hits are counted without converting cell names.
		int hits = k.GAME_RANDOM.Cast<int>().Count(id => k.GAME_SELECT.Contains(id));
		Assert.Equal(hits, Cells("KENO_WIN"));
		Assert.Equal(20 - hits, Cells("KENO_LOSSER"));
		return hits;
	}

	[Fact]
	public void ATapOnTheTableEntersGameModeAndTheHubButtonOrBackLeavesItOnceTheDrawEnds()
	{
		Player player = Room();
		Drag lobby = GameObject.Find("LOBBY").GetComponent<Drag>();
		Assert.True(lobby.MOVER);
		// Any tap on the table, even reset, enters game mode, and game mode stops the lobby from
		// turning.
		player.Run("tap KENO_BUTTON_RESET");
		Assert.True(Keno.MODO_JUEGO);
		Assert.False(lobby.MOVER);
		// The keno lobby button slides in to x -7.8 and back out to -800.055.
		Assert.Equal(-7.8f, GameObject.Find("LOBBY_KENO").transform.localPosition.x);
		player.Run("tap SLOT_LOBBYKENO");
		player.Run("wait 2");
		Assert.False(Keno.MODO_JUEGO);
		Assert.True(lobby.MOVER);
		Assert.Equal(-800.055f, GameObject.Find("LOBBY_KENO").transform.localPosition.x);

		Pick(player, 5);
		Assert.True(Keno.MODO_JUEGO);
		player.Run("tap KENO_BUTTON_RANDOM");
		player.Run("tap KENO_BUTTON_PLAY");
		// Back during a draw leaves nothing at once. ENRONDA and MODO_JUEGO stay set until the
		// draw ends, and the 8 s wait lets it end.
		player.Run("back");
		Assert.True(Keno.ENRONDA);
		Assert.True(Keno.MODO_JUEGO);
		player.Run("wait 8");
		Assert.False(Keno.MODO_JUEGO);
		Assert.True(lobby.MOVER);
		Play.NoException();
	}

	[Fact]
	public void PicksToggleUpToTenAnEleventhOrAPlayWithFewerShowsThePromptAndResetClears()
	{
		Player player = Room();
		// Tapping 5 twice unpicks it, so four picks remain and six more are asked for.
		Pick(player, 1, 2, 3, 4, 5, 5);
		Assert.Equal("KENO_OFF", Cell(5));
		Assert.Equal("KENO_ON", Cell(4));
		Assert.Equal("SELECT\n6 MORE NUMBERS\nTO PLAY", Text("TX_SELECT"));
		// Play with fewer than ten picks takes no coins and starts no round.
		player.Run("tap KENO_BUTTON_PLAY");
		Assert.Equal(100000, Balance);
		Assert.False(Keno.ENRONDA);
		Assert.Equal("SELECT\n6 MORE NUMBERS\nTO PLAY", Text("TX_SELECT"));

		// The 4 remaining picks plus these 6 make 10.
		Pick(player, 80, 79, 78, 77, 76, 75);
		Assert.Equal("PRESS\nSTART!", Text("TX_SELECT"));
		Assert.Equal(10, Cells("KENO_ON"));
		// An eleventh pick is refused, and its cell stays off.
		Pick(player, 40);
		Assert.Equal("KENO_OFF", Cell(40));
		Assert.Equal(10, Cells("KENO_ON"));
		Assert.Equal("PRESS\nSTART!", Text("TX_SELECT"));
		// Cell n is the code's number 81 - n.
		Assert.Contains(1, Keno.GAME_SELECT.Cast<int>());
		Assert.Contains(80, Keno.GAME_SELECT.Cast<int>());

		// Reset clears all ten picks.
		player.Run("tap KENO_BUTTON_RESET");
		Assert.Equal(0, Cells("KENO_ON"));
		Assert.Equal("SELECT\n10 MORE NUMBERS\nTO PLAY", Text("TX_SELECT"));
		Play.NoException();
	}

	[Fact]
	public void TenPicksPlayTakesTheBetDrawsTwentyAndPaysTheHitsThenAQuickPickPlaysAgain()
	{
		Player player = Room();
		// Random is seeded: the first draw hits six of these picks. The mission "match 6 or more numbers, 5 times" counts
		// only draws with 6 hits or more.
		GameObject.Find("CARTELES_HUB").GetComponent<CARTELES_HUB>().CREAREVENTO(23, 7200, "MATCH 6", "KENO_WIN", 5, 6, 0, 500000, 5);
		Pick(player, 50, 11, 28, 76, 51, 26, 1, 2, 3, 5);
		// counted tallies draws with 6 or more hits; paid is the running total of credits won.
		int counted = 0, paid = 0;
		for (int round = 1; round <= 2; round++)
		{
			long before = Balance;
			player.Run("tap KENO_BUTTON_PLAY");
			player.Run("wait 10");
			KENO_CS k = Keno;
			Assert.False(k.ENRONDA);
			int hits = Hits(k);
			// At the 100-coin bet a draw pays PREMIO[hits] × 100; six hits with a multiplier of 15
			// pay 1,500.
			long win = k.PREMIO[hits] * 100;
			Assert.Equal(before - 100 + win, Balance);
			Assert.Equal(win.ToString("N0"), Text("TX_WIN"));
			// The achievement row counts the credits paid against its first goal of 10.
			Assert.Equal((paid += (int)k.PREMIO[hits]) * 10 + "%", GameObject.Find("LOGROS").GetComponent<LOGROS>().TX_PORCEN[4].text);
			// Hit counts of 0 to 3 all highlight the HITS entry for 3.
			Assert.Contains("<SCOREBET_AMARILLO>" + k.HITS[System.Math.Max(hits, 3)] + "</SCOREBET_AMARILLO>", Text("TX_HITS"));
			Assert.Equal(round, ObscuredPrefs.GetInt("KENO_SPIN"));
			if (hits >= 6) counted++;
			Assert.Equal(counted, ObscuredPrefs.GetLong("EVENT_ACTUAL"));
			// The balls show the drawn numbers as the board labels them.
			Assert.Equal(81 - (int)k.GAME_RANDOM[19], int.Parse(Text("BALL_NUMBER19")));

			// Quick pick replaces the picks with 10 distinct numbers, ready for the next round.
			player.Run("tap KENO_BUTTON_RANDOM");
			Assert.Equal(10, k.GAME_SELECT.Cast<int>().Distinct().Count());
			Assert.Equal(10, Cells("KENO_ON"));
			Assert.Equal("PRESS\nSTART!", Text("TX_SELECT"));
		}
		Play.NoException();
	}

	[Fact]
	public void AHoldOnPlayPlaysOnByItselfUntilATap()
	{
		Player player = Room();
		player.Run("tap KENO_BUTTON_RANDOM");
		// A hold on PLAY after a quick pick starts autoplay, so 30 s gives at least three draws.
		player.Run("hold KENO_BUTTON_PLAY");
		player.Run("wait 30");
		int spins = ObscuredPrefs.GetInt("KENO_SPIN");
		Assert.True(spins >= 3);
		// A tap on a cell stops autoplay. The first wait lets the current draw finish, and the
		// count must then stay put.
		player.Run("tap KENO_CASILLA_1");
		player.Run("wait 15");
		spins = ObscuredPrefs.GetInt("KENO_SPIN");
		player.Run("wait 15");
		Assert.Equal(spins, ObscuredPrefs.GetInt("KENO_SPIN"));
		Play.NoException();
	}

	[Fact]
	public void TheBetStepsAndWrapsAndTooFewCoinsLowerItOrShowTheSale()
	{
		Player player = Room();
		// Steps go by index. MAS takes 0 to 1 (250), and two MENOS go 1, 0, then wrap to 21, the
		// top step.
		player.Run("tap KENO_BUTTON_BETMAS");
		Assert.Equal(1, ObscuredPrefs.GetInt("DENOM"));
		Assert.Equal("250", Text("TX_DENOM"));
		player.Run("tap KENO_BUTTON_BETMENOS");
		player.Run("tap KENO_BUTTON_BETMENOS");
		Assert.Equal(21, ObscuredPrefs.GetInt("DENOM"));

		player.Run("tap KENO_BUTTON_RANDOM");
		player.Run("tap KENO_BUTTON_PLAY");
		// The top step is more than 100,000 coins, so PLAY takes nothing and lowers the bet to one
		// within the balance.
		Assert.Equal(100000, Balance);
		int bet = GameObject.Find("DENOM").GetComponent<DENOM>().DENOM_int();
		Assert.InRange(bet, 250, 100000);
		Assert.Equal(bet.ToString("N0"), Text("TX_DENOM"));

		// 50 coins cover no bet, so PLAY puts up the sale card instead.
		ObscuredPrefs.SetLong("BALANCE", 50);
		player.Run("tap KENO_BUTTON_PLAY");
		player.Run("wait 3");
		Assert.Equal(50, Balance);
		Assert.NotNull(GameObject.Find("SALE_FULL"));
		Play.NoException();
	}

	// The table pays PREMIO[hits] times the bet, with the mega banner from 15 times, the big one from 5 times.
	[Fact]
	public void TheDrawPaysByHitCountAsTheTable()
	{
		Player player = Room();
		long[] table = { 0, 0, 0, 0, 1, 5, 15, 100, 1000, 10000, 50000 };
		CARTEL_INGAME banner = GameObject.Find("CARTEL_INGAME").GetComponent<CARTEL_INGAME>();
		for (int hits = 0; hits <= 10; hits++)
		{
			long before = Balance;
			// WINNER pays for a given hit count without a draw. The banner is read at 0.2 s, and
			// the 10 s wait lets the payout finish. With 5 hits it pays 500 under BIGWIN; with 6
			// it pays 1,500 under MEGAWIN.
			Keno.StartCoroutine(Keno.WINNER(hits));
			player.Wait(0.2f);
			Assert.Equal(table[hits] >= 15, banner.MEGAWIN.activeSelf);
			Assert.Equal(table[hits] >= 5 && table[hits] < 15, banner.BIGWIN.activeSelf);
			player.Wait(10);
			Assert.Equal(before + table[hits] * 100, Balance);
		}
		Play.NoException();
	}
}
