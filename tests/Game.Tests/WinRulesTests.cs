// The win rules each machine plays by, through the host's scene: the machine's symbols are drawn as the server's FREQ_<ID>
// settings give them (one symbol a reel, no blanks), then a tap on SPIN pays what the machine's pays say.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class WinRulesTests
{
	static string toured;
	static long Balance { get { return ObscuredPrefs.GetLong("BALANCE"); } }
	static long Win { get { return long.Parse(GameObject.Find("TX_WIN").GetComponent<TextBox>().text, NumberStyles.AllowThousands); } }
	static MECANIC_SLOT Maq { get { return GameObject.Find("MAQ").GetComponent<MECANIC_SLOT>(); } }

	// A player past the tour at LEVEL 70 with coins to spare, in machine ID whose reels draw only the given symbols (by name,
	// one a reel; "A|B" draws either); DENOM is the bet step; CHANGE edits the machine's data before it is entered.
	static Player Enter(int id, string[] reels, int denom = 0, bool rated = true, Action<DATA> change = null)
	{
		if (toured == null)
		{
			FirstRunTests.Tour();
			toured = Application.persistentDataPath;
		}
		string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		File.Copy(Path.Combine(toured, "ObscuredPrefs.txt"), Path.Combine(folder, "ObscuredPrefs.txt"));
		Player player = Play.Start(folder);
		ObscuredPrefs.SetInt("TUTO", 3);
		ObscuredPrefs.SetInt("FREEPLAY_SPIN", 0);
		ObscuredPrefs.SetInt("LEVEL", 70);
		ObscuredPrefs.SetLong("BALANCE", 100000000);
		ObscuredPrefs.SetInt("DENOM", denom);
		ObscuredPrefs.SetBool("RATE", rated);
		// The running mission is one that slot wins don't advance, so no mission reward lands among the coins paid.
		ObscuredPrefs.SetString("EVENT_TIPO", "TOUR");
		DATA data = Scene.MaqRoot.transform.Find("MAQ/CREATE_MAQ").GetComponent<CREATE_MAQ>().PREFABS_MAQ[id - 1].GetComponent<DATA>();
		ObscuredPrefs.SetString("FREQ_" + id, "-1" + string.Concat(data.SYMBOLOS.Select(s => "&" + s.ID + string.Concat(reels.Select(r => "-" + (r.Split('|').Contains(s.NOMBRE) ? 1 : 0))))));
		change?.Invoke(data);
		player.Run("wait 5");
		player.Run("tap FOCUS_ROOM_" + (id <= 5 ? 2 : id <= 10 ? 3 : 4));
		player.Run("wait 3");
		player.Run("tap " + id.ToString("00") + "_MAQUINA(Clone)");
		player.Run("wait 5");
		Assert.Equal(id, Maq.DATOS_MAQ.ID);
		return player;
	}

	// One tap on SPIN; returns the coins the balance moved by, less the bet.
	static long Spin(Player player, float seconds = 15)
	{
		long before = Balance;
		long bet = GameObject.Find("DENOM").GetComponent<DENOM>().DENOM_int();
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait " + seconds);
		return Balance - before + bet;
	}

	// Lets the game run until the condition holds (at most the given seconds); false if it never did.
	static bool Until(Player player, Func<bool> done, float seconds = 20)
	{
		for (float t = 0; t < seconds; t += 0.25f)
		{
			if (done()) return true;
			player.Run("wait 0.25");
		}
		return done();
	}

	static bool Card(string name) { return Engine.AllGameObjects().Any(g => g.activeInHierarchy && g.GetComponent<SpriteRenderer>() is SpriteRenderer s && s.sprite != null && s.sprite.name == "CARTEL_" + name); }
	static bool Shown(string name) { return GameObject.Find(name) != null; }

	[Fact]
	public void AWildMultipliesTheLineItCompletes()
	{
		Player player = Enter(1, new[] { "CEREZA", "WILD", "CEREZA" });
		ObscuredPrefs.SetInt("L_CREDITOS", 9995);
		long before = Balance;
		player.Run("tap SLOT_BET_SPIN");
		// Three cherries (5 credits) with the wild's x2 make 10 credits, 1,000 coins at 100 a credit: a BIG WIN, then the count-up.
		Assert.True(Until(player, () => Shown("BIGWIN")));
		player.Run("wait 8");
		Assert.Equal(before - 100 + 1000, Balance);
		Assert.Equal(1000, Win);
		// The winning line's cells light on all three reels.
		Assert.All(Maq.REELS.Take(3), r => Assert.True(r.SYMBOL_LUZ[1].activeSelf));
		// The 10 credits take the credits achievement past its first goal, and its toast says so.
		Assert.Equal("GANA 10000 CR", GameObject.Find("TX_LOGROS_TITULO").GetComponent<TextBox>().text);
		Play.NoException();
	}

	[Fact]
	public void AFixedWildSetsTheMultiplierAndTheFirstMegaWinAsksForARating()
	{
		Player player = Enter(3, new[] { "VERDE", "WILD", "WILD" }, rated: false);
		long before = Balance;
		player.Run("tap SLOT_BET_SPIN");
		// VERDE (5 credits) with two fixed x3 wilds pays x3, not x9: 15 credits, a MEGA WIN; the first one brings the RATE card.
		Assert.True(Until(player, () => Shown("MEGAWIN")));
		Assert.True(Until(player, () => Shown("RATE_FULL")));
		player.Run("tap EXIT_FULL");
		player.Run("wait 5");
		Assert.Equal(before - 100 + 1500, Balance);
		Play.NoException();
	}

	[Fact]
	public void TheFourthReelMultipliesTheLineOnMachine2()
	{
		Player player = Enter(2, new[] { "CEREZA", "CEREZA", "CEREZA", "X5" });
		// Three cherries (5 credits) times the x5 of the fourth reel.
		Assert.Equal(2500, Spin(player));
		Play.NoException();
	}

	[Fact]
	public void LeadingWildsPayEveryLineOfFiveReelsAndFiveOfAKindShowsItsCard()
	{
		Player player = Enter(5, new[] { "WILD", "WILD", "WILD", "DIEZ", "DIEZ" });
		long before = Balance;
		player.Run("tap SLOT_BET_SPIN");
		// Each of the 20 lines holds three leading wilds (2 credits), more than five DIEZ with them (1.2): 40 credits.
		Assert.True(Until(player, () => Card("5_OF_A_KIND")));
		player.Run("wait 15");
		Assert.Equal(before - 100 + 4000, Balance);
		// A line is lit over the three wilds only.
		Assert.Contains(Maq.REELS[2].SYMBOL_LUZ, l => l.activeSelf);
		Assert.DoesNotContain(Maq.REELS[3].SYMBOL_LUZ, l => l.activeSelf);
		Play.NoException();
	}

	[Fact]
	public void WaysPayEachCombinationOfAdjacentReels()
	{
		Player player = Enter(9, new[] { "NUEVE", "NUEVE", "NUEVE", "DIEZ", "DIEZ" });
		// NUEVE fills reels 1-3, three a reel: 27 ways of 0.05 credits.
		Assert.Equal(135, Spin(player));
		Assert.True(Maq.REELS[0].SYMBOL_LUZ.All(l => l.activeSelf));
		Assert.DoesNotContain(Maq.REELS[3].SYMBOL_LUZ, l => l.activeSelf);
		Play.NoException();
	}

	[Fact]
	public void ARespinTurnsTheOddReelAgainForFree()
	{
		Player player = Enter(3, new[] { "VERDE", "VERDE", "AZUL" });
		long before = Balance;
		player.Run("tap SLOT_BET_SPIN");
		Assert.True(Until(player, () => Card("RESPIN")));
		Assert.True(Until(player, () => !Maq.REELS[2].B_PARADO()));
		player.Run("wait 10");
		Assert.Equal(before - 100, Balance);
		Assert.Contains("RESPIN [2]True", Play.Log.ToString());
		Play.NoException();
	}

	[Fact]
	public void FreeSpinsHoldTheWildReelAndPayTheirTotalAtTheEnd()
	{
		Player player = Enter(8, new[] { "SETA", "ESTRELLA", "SETA" });
		long before = Balance;
		player.Run("tap SLOT_BET_SPIN");
		// The star on reel 2 is a wild (SETA x3, 5 credits) that gives 5 free spins; reel 2 stays put while they run.
		Assert.True(Until(player, () => Card("ENCHANTED_FREE_SPINS")));
		Assert.True(Until(player, () => Shown("HUB_FREE")));
		Assert.True(Until(player, () => Maq.CARTEL_HUB_CARTEL[0].text == "3/5", 30));
		Assert.True(Until(player, () => Card("ENCHANTED_END"), 60));
		// The base spin and five free spins, 5 credits each, paid at once at the end.
		Assert.True(Until(player, () => Balance == before - 100 + 3000, 20));
		Assert.True(Until(player, () => !Shown("HUB_FREE") && Shown("HUB_NORMAL")));
		Play.NoException();
	}

	[Fact]
	public void AutoplayPaysEachFreeSpinRoundInFull()
	{
		Player player = Enter(8, new[] { "SETA", "ESTRELLA", "SETA" });
		long before = Balance;
		// On autoplay each spin starts five free spins again; the next round starts after the last one's MEGA WIN, which keeps its total.
		player.Run("hold SLOT_BET_SPIN");
		Assert.True(Until(player, () => Balance == before - 200 + 6000, 120));
		Play.NoException();
	}

	// Taps SPIN until a spin starts free spins (at most 40 spins); returns the balance before that spin.
	static long SpinUntilFree(Player player)
	{
		for (int i = 0; i < 40; i++)
		{
			long before = Balance;
			player.Run("tap SLOT_BET_SPIN");
			if (Until(player, () => Shown("HUB_FREE"), 12)) return before;
		}
		throw new Exception("no free spins");
	}

	// After the free spins: the total on CARTEL_TX is paid at once, the normal bar is back.
	static void PaysTheTotal(Player player, long before)
	{
		Assert.True(Until(player, () => Shown("HUB_NORMAL"), 20));
		long total = long.Parse(Maq.CARTEL_TX.text, NumberStyles.AllowThousands);
		Assert.True(Until(player, () => Balance == before - 100 + total, 10));
	}

	[Fact]
	public void ScattersAnywhereGiveFreeSpinsThatPayMoreEachSpin()
	{
		Player player = Enter(5, new[] { "RUBI|NUEVE", "DIEZ", "DIEZ", "DIEZ", "DIEZ" });
		// Every eighth spin brings three more rubies and eight more spins: a draw seeded where the free spins end soon.
		UnityEngine.Random.InitState(3);
		// Three rubies (reel 1 full of them) anywhere on the screen: 8 free spins; the n-th free spin pays n times.
		long before = SpinUntilFree(player);
		Assert.Equal("0/8", Maq.CARTEL_HUB_CARTEL[0].text);
		Assert.True(Until(player, () => Maq.CARTEL_HUB_CARTEL[2].text == "x3", 30));
		Assert.True(Until(player, () => !Shown("HUB_FREE"), 300));
		PaysTheTotal(player, before);
		Play.NoException();
	}

	// The rubies' pays are by count: two anywhere on the screen pay PREMIOS[2], without free spins.
	[Fact]
	public void TwoScattersAnywherePayTheirCountsPrize()
	{
		Player player = Enter(5, new[] { "RUBI|NUEVE", "DIEZ", "DIEZ", "DIEZ", "DIEZ" });
		long won = 0;
		for (int i = 0; i < 10 && Maq.RELS_1.Count(s => s == 6) != 2; i++) won = Spin(player);
		Assert.Equal(2, Maq.RELS_1.Count(s => s == 6));
		Assert.Equal(GameObject.Find("DENOM").GetComponent<DENOM>().DENOM_LONG_CREDIT(Maq.DATOS_MAQ.SYMBOLOS[6].PREMIOS[2]), won);
		Play.NoException();
	}

	// A symbol that reel 1 never shows (cherry) leaves the symbols after it drawable there: the wild on the line.
	[Fact]
	public void ASymbolMissingFromAReelLeavesTheOthersDrawn()
	{
		Player player = Enter(1, new[] { "WILD", "LIMON", "LIMON" }, change: d => d.SYMBOLOS[0].APARECE[0] = false);
		Spin(player);
		Assert.Equal(6, Maq.RELS_1[1]);
		Play.NoException();
	}

	[Fact]
	public void MysteryFreeSpinsRaiseTheirMultiplierAndEndOnTheLastSymbol()
	{
		Player player = Enter(7, new[] { "LIMON", "LIMON", "LIMON|FREE" });
		// FREE on the line starts 4 or 5 free spins; each FREE on reel 3 in them adds spins and the next pay-all step.
		long before = SpinUntilFree(player);
		Assert.True(Until(player, () => Card("TURBO_FREE_SPINS"), 10));
		Assert.True(Until(player, () => Card("PAY_ALL_X2"), 60));
		Assert.True(Until(player, () => Card("TURBO_END"), 400));
		// The last free spin puts FIN (7) on reel 3's middle row.
		Assert.Equal(7, Maq.RELS_3[1]);
		PaysTheTotal(player, before);
		Play.NoException();
	}

	[Fact]
	public void ThreeWildsOnAJackpotBetWinThePool()
	{
		Player player = Enter(12, new[] { "WILD", "WILD", "WILD" }, denom: 12);
		long before = Balance, bet = 1000000, pool = ObscuredPrefs.GetLong("JACKPOT_1_BASE");
		player.Run("tap SLOT_BET_SPIN");
		Assert.True(Until(player, () => Shown("JACKPOT_FULL")));
		long won = Balance - before + bet;
		// The pool grows JACKPOT_1_INC coins a second from JACKPOT_1_BASE; the card shows what was paid.
		Assert.True(won > pool && (won - pool) % ObscuredPrefs.GetLong("JACKPOT_1_INC") == 0);
		Assert.Equal(won.ToString("n0"), GameObject.Find("TX_JACKPOT_COIN_FULL").GetComponent<TextBox>().text);
		player.Run("wait 3");
		player.Run("tap EXIT_FULL");
		player.Run("wait 3");
		Assert.False(Shown("JACKPOT_FULL"));
		// The server took the winner and started the pool again; the lobby's sign names the last winner.
		Assert.Equal("GUEST", ObscuredPrefs.GetString("JACKPOT_1_GANADOR_NAME"));
		Assert.True(Shown("GO_JACKPOT"));
		// After a restart the login loads the last winner and the sign shows it again.
		player = Play.Start(Application.persistentDataPath);
		Assert.True(Until(player, () => Shown("GO_JACKPOT"), 5));
		Play.NoException();
	}

	[Fact]
	public void AnySetOfFruitsPaysTheAssociationPrize()
	{
		Player player = Enter(14, new[] { "CEREZA", "PERA", "WILD" });
		// Cherry, pear and a x2 wild are all fruits: 2 credits times the wild, over the 0.5 of any three symbols.
		Assert.Equal(400, Spin(player));
		Play.NoException();
	}

	[Fact]
	public void ThreeDoubleSymbolsPayTheirDoubledRow()
	{
		Player player = Enter(6, new[] { "DOBLE", "DOBLE", "DOBLE" });
		Assert.Equal(100000, Spin(player, 25));
		Play.NoException();
	}

	// Machine 4's three lines run over rows 1, 0 and 2; a row of a reel is blank or not as the draw laid the reel out.
	static int Lines(Func<int, bool> pays) { return new[] { 1, 0, 2 }.Count(pays); }
	static bool Full(int row) { return Maq.RELS_1[row] != -1 && Maq.RELS_2[row] != -1 && Maq.RELS_3[row] != -1; }

	// Spins until a spin pays (each spin paying as expected from its rows), so that the rows line up at least once.
	static void SpinUntilPaid(Player player, Func<long> expected)
	{
		long won = 0;
		for (int i = 0; i < 8 && won == 0; i++)
		{
			won = Spin(player);
			Assert.Equal(expected(), won);
		}
		Assert.True(won > 0);
	}

	[Fact]
	public void RedWhiteAndBlueBarsPayTheColourSetOnEachLine()
	{
		Player player = Enter(4, new[] { "BAR_ROJO", "BAR_BLANCO", "BAR_AZUL" });
		// Red, white and blue in order (4) that are all bars: the any-bar set in colour order pays 12 credits a line.
		SpinUntilPaid(player, () => 1200 * Lines(Full));
		Assert.Equal(1200 * Lines(Full), Win);
		Play.NoException();
	}

	[Fact]
	public void MixedBarsPayTheGroup()
	{
		Player player = Enter(4, new[] { "BAR_AZUL", "BAR_AZUL", "BAR_ROJO" });
		// Two blue bars and a red one: ANY BAR of group 1 (3 credits) over the plain any-bar set (1).
		SpinUntilPaid(player, () => 300 * Lines(Full));
		Play.NoException();
	}

	[Fact]
	public void AStarPaysOnEveryLineItLandsOn()
	{
		Player player = Enter(4, new[] { "ESTRELLA", "CEREZA", "CEREZA" });
		// One star on a line pays 1 credit wherever the line's other cells are.
		SpinUntilPaid(player, () => 100 * Lines(row => Maq.RELS_1[row] != -1));
		Play.NoException();
	}

	[Fact]
	public void TheStatisticsPanelCountsSimulatedSpinsWithoutPaying()
	{
		Player player = Enter(1, new[] { "WILD", "WILD", "WILD" });
		long before = Balance;
		player.Run("tap DEBUG_PLAY");
		player.Run("wait 2");
		player.Run("tap DEBUG_PLAY");
		player.Run("wait 2");
		Assert.Equal(before, Balance);
		DEBUG_SLOT debug = GameObject.Find("DEBUG_SLOT").GetComponent<DEBUG_SLOT>();
		Assert.Equal(new[] { "WILD(3)" }, debug.symbolos_nombre);
		Assert.Equal(new[] { 2 }, debug.symbolos_veces);
		// A SPIN tap meanwhile is a real spin: three wilds pay 200 credits, left out of the panel's winnings.
		Assert.Equal(20000, Spin(player, 20));
		Assert.Equal(20000, Win);
		string panel = GameObject.Find("TX_DEBUGSLOT").GetComponent<TextBox>().text;
		Assert.Contains("JUGADOS:2", panel);
		Assert.Contains("GANANCIAS:400", panel);
		player.Run("tap DEBUG_STOP");
		Assert.Equal(0, debug.jugadas);
		Assert.False(debug.endebug);
		Play.NoException();
	}
}
