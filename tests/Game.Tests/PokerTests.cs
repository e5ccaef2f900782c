using System;
using System.Globalization;
using System.Linq;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The video-poker tables: entered from the lobby's poker room and played with taps, then each table's pay table through
// the hand evaluator of the main and the secondary hands.
public class PokerTests
{
	static long Balance { get { return ObscuredPrefs.GetLong("BALANCE"); } }
	static POKER_GENERICO Table { get { return GameObject.Find("DATA_MACHINE").GetComponent<POKER_GENERICO>(); } }
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextBox>().text; }

	// A player past the tour, of the given level and balance, in front of the lobby's poker room.
	static Player Room(int level, long balance)
	{
		Player player = Play.Lobby(() =>
		{
			ObscuredPrefs.SetInt("LEVEL", level);
			ObscuredPrefs.SetLong("BALANCE", balance);
		});
		player.Run("tap FOCUS_ROOM_5");
		player.Run("wait 8");
		return player;
	}

	static Player Enter(string cabinet, int level, long balance)
	{
		Player player = Room(level, balance);
		player.Run("tap " + cabinet);
		player.Run("wait 8");
		return player;
	}

	// What the hands' win plates show, in coins, summed.
	static long Shown()
	{
		return Engine.AllGameObjects().Where(g => g.activeInHierarchy && (g.name == "TX_HAND_WIN" || g.name == "TX_MAIN_WIN"))
			.Sum(g => long.Parse(g.GetComponent<TextBox>().text.Split('\n')[1], NumberStyles.AllowThousands));
	}

	[Fact]
	public void JacksOrBetterBetsDealsHoldsDrawsAndPaysEveryHand()
	{
		Player player = Enter("MAQUINA_POKERJACK", 30, 1000000);
		Assert.Equal("JACK", Table.MODO);
		Assert.Equal("101", Text("TX_POKER_HAND"));
		Assert.Equal("10,100", Text("TX_POKER_BET"));
		player.Run("tap POKER_BETMAX");
		player.Run("tap POKER_HANDMENOS");
		Assert.Equal("25,000", Text("TX_POKER_BET"));
		player.Run("tap HANDSECUNDARIA_3");
		Assert.Equal("5", Text("TX_POKER_HAND"));
		Assert.Equal("1,250", Text("TX_POKER_BET"));
		player.Run("tap HANDSECUNDARIA_98");
		Assert.Equal("25,000", Text("TX_POKER_BET"));

		long before = Balance;
		player.Run("tap POKER_DEAL");
		player.Run("wait 2");
		Assert.Equal(before - 25000, Balance);
		POKER_GENERICO p = Table;
		foreach (string c in new[] { "MAINCARTA_0", "MAINCARTA_2", "MAINCARTA_4", "MAINCARTA_4" }) player.Run("tap " + c);
		int[] held = { p.MANO_PRINCIPAL.CARTA(0), p.MANO_PRINCIPAL.CARTA(2) };
		Assert.True(p.MANO_PRINCIPAL.CS_ARRAY_CARTA[0].HOLD.activeSelf);
		Assert.False(p.MANO_PRINCIPAL.CS_ARRAY_CARTA[4].HOLD.activeSelf);
		for (int i = 0; i < 99; i++) Assert.Equal(new[] { held[0], -1, held[1], -1, -1 }, p.MANOS_SECUNDARIAS[i].CARTA_ID);
		Assert.Equal(-1, p.MANOS_SECUNDARIAS[99].CARTA_ID[0]);

		player.Run("tap POKER_DEAL");
		player.Run("wait 5");
		for (int i = 0; i < 99; i++) Assert.Equal(held, new[] { p.MANOS_SECUNDARIAS[i].CARTA_ID[0], p.MANOS_SECUNDARIAS[i].CARTA_ID[2] });
		Assert.Equal(held, new[] { p.MANO_PRINCIPAL.CARTA(0), p.MANO_PRINCIPAL.CARTA(2) });
		long win = Shown();
		Assert.True(win > 0);
		Assert.Equal(win.ToString("N0"), Text("TX_POKER_WIN"));
		Assert.Equal(30, ObscuredPrefs.GetInt("LEVEL"));
		Assert.Equal(before - 25000 + win, Balance);
		Assert.Null(GameObject.Find("DATA_MACHINE/BLOCK"));

		player.Run("back");
		player.Run("wait 8");
		Assert.Null(GameObject.Find("DATA_MACHINE"));
		Assert.NotNull(GameObject.Find("ROOM_POKER(Clone)"));
		Assert.Equal(0, ObscuredPrefs.GetInt("MAQ"));
		Play.NoException();
	}

	[Fact]
	public void TablesAboveThePlayersLevelShowTheLockedMachinePopUp()
	{
		Player player = Room(0, 1000000);
		foreach (string level in new[] { "50", "100" })
		{
			player.Run(level == "50" ? "tap MAQUINA_POKERWILD" : "tap MAQUINA_POKERULTIMATI");
			player.Run("wait 5");
			Assert.Null(GameObject.Find("DATA_MACHINE"));
			Assert.Equal("THIS MACHINE UNLOCKS AT LEVEL " + level, Text("POP_TX_MSG"));
			player.Run("tap CARTEL_POP_EXIT");
			player.Run("wait 3");
		}
		Play.NoException();
	}

	// Deuces wild at its level: the pay table opens and closes; a bet above the balance does nothing; the player cannot leave
	// while the cards are out, by the back key or the hub button, and leaves by the hub button after the draw.
	[Fact]
	public void DeucesWildShowsItsPayTableRefusesABetAboveTheBalanceAndLeavesOnlyBetweenRounds()
	{
		Player player = Enter("MAQUINA_POKERWILD", 100, 1000);
		Assert.Equal("WILD", Table.MODO);
		player.Run("tap POKER_INFO");
		Assert.NotNull(GameObject.Find("PAYTABLE"));
		player.Run("tap PAYTABLE");
		Assert.Null(GameObject.Find("PAYTABLE"));

		Assert.Equal("3,500", Text("TX_POKER_BET"));
		player.Run("tap POKER_DEAL");
		player.Run("wait 2");
		Assert.Equal(1000, Balance);
		Assert.Equal(0, Table.POSICION_MANO);
		player.Run("tap HANDSECUNDARIA_1");
		player.Run("tap POKER_DEAL");
		player.Run("wait 2");
		Assert.Equal(700, Balance);
		player.Run("back");
		player.Run("tap SLOT_LOBBY");
		player.Run("wait 3");
		Assert.NotNull(GameObject.Find("DATA_MACHINE"));
		player.Run("tap POKER_DEAL");
		player.Run("wait 5");
		player.Run("tap SLOT_LOBBY");
		player.Run("wait 8");
		Assert.Null(GameObject.Find("DATA_MACHINE"));
		Play.NoException();
	}

	// Ultimate at its level: rounds until a hand carries a multiplier; then a bet change shows the warning, CONTINUAR keeps
	// the multipliers and the bet, CAMBIAR drops them and the next bet change goes through.
	[Fact]
	public void UltimateLocksTheBetWhileAHandCarriesAMultiplier()
	{
		Player player = Enter("MAQUINA_POKERULTIMATI", 100, 1000000);
		POKER_GENERICO p = Table;
		Assert.Equal("5", Text("TX_POKER_HAND"));
		Func<bool> carried = () => p.MANO_PRINCIPAL.TEMP_MULTI != 1 || p.MANOS_SECUNDARIAS.Any(h => h.TEMP_MULTI != 1);
		for (int i = 0; i < 20 && !carried(); i++)
		{
			player.Run("tap POKER_DEAL");
			player.Run("wait 2");
			player.Run("tap POKER_DEAL");
			player.Run("wait 5");
		}
		Assert.True(carried());
		player.Run("tap POKER_BETMAX");
		Assert.NotNull(GameObject.Find("AVISO"));
		Assert.Equal(0, ObscuredPrefs.GetInt("DENOM"));
		player.Run("tap CONTINUAR");
		Assert.Null(GameObject.Find("AVISO"));
		Assert.True(carried());
		player.Run("tap POKER_BETMAX");
		player.Run("tap CAMBIAR");
		Assert.Null(GameObject.Find("AVISO"));
		Assert.False(carried());
		player.Run("tap POKER_BETMAX");
		Assert.Equal(1, ObscuredPrefs.GetInt("DENOM"));
		Assert.Equal("1,250", Text("TX_POKER_BET"));
		Play.NoException();
	}

	// A table as CREATE_MAQ clones it, its hands and cards started.
	static POKER_GENERICO Deck(int id)
	{
		Player player = Play.Start();
		Engine.AllGameObjects().First(g => g.name == "CREATE_MAQ").GetComponent<CREATE_MAQ>().CREARPOKER(id);
		player.Wait(0.1f);
		return Table;
	}

	// Lays the cards (rank A 2-9 T J Q K, suit S H D C) on the main hand and on the first secondary hand; each evaluates them.
	// Gives the line the hand shows, what it added to the table's win in bets and, on ultimate, the multiplier it carries on.
	static string Pay(POKER_GENERICO p, string cards)
	{
		int[] c = cards.Split(' ').Select(s => "SHDC".IndexOf(s[1]) * 13 + "A23456789TJQK".IndexOf(s[0])).ToArray();
		CS_MANO_PRINCIPAL m = p.MANO_PRINCIPAL;
		CS_MANO_SECUNDARIA h = p.MANOS_SECUNDARIAS[0];
		string main = Eval(p, () => { m.REINICIAR(); for (int k = 0; k < 5; k++) m.CREATE_CARTAS(k, c[k]); m.WINNER(); }, m.WIN, m.TEXT_WIN, () => m.TEMP_MULTI);
		Assert.Equal(main, Eval(p, () => { h.REINICIAR(); for (int k = 0; k < 5; k++) h.CREATE_CARTAS(k, c[k]); h.WINNER(); }, h.WIN, h.TEXT_WIN, () => h.TEMP_MULTI));
		return main;
	}

	static string Eval(POKER_GENERICO p, Action play, GameObject win, TextBox text, Func<int> multi)
	{
		float before = Won(p);
		play();
		return (win.activeSelf ? text.text.Split('\n')[0] : "NOTHING") + " " + (Won(p) - before).ToString(CultureInfo.InvariantCulture) + (p.MODO == "ULTIMATE" ? " x" + multi() : "");
	}

	static float Won(POKER_GENERICO p) { return p.TEXT_WIN.text == "" ? 0 : long.Parse(p.TEXT_WIN.text, NumberStyles.AllowThousands) / (float)p.MIDENOM; }

	[Fact]
	public void JacksOrBetterPaysItsTable()
	{
		POKER_GENERICO p = Deck(0);
		Assert.Equal("ROYAL FLUSH 800", Pay(p, "AS KS QS JS TS"));
		Assert.Equal("STRAIGHT FLUSH 50", Pay(p, "9H KH QH JH TH"));
		Assert.Equal("4 OF A KIND 25", Pay(p, "7C 7D 7H 7S 2C"));
		Assert.Equal("FULL HOUSE 7", Pay(p, "3C 3D 3H 9S 9C"));
		Assert.Equal("FLUSH 5", Pay(p, "2D 7D 9D JD KD"));
		Assert.Equal("STRAIGHT 4", Pay(p, "AC 2D 3H 4S 5C"));
		Assert.Equal("STRAIGHT 4", Pay(p, "TC JD QH KS AC"));
		Assert.Equal("3 OF A KIND 3", Pay(p, "8C 8D 8H KS 2C"));
		Assert.Equal("TWO PAIR 2", Pay(p, "5C 5D 9H 9S KC"));
		Assert.Equal("JACKS OR BETTER 1", Pay(p, "JC JD 4H 7S 9C"));
		Assert.Equal("NOTHING 0", Pay(p, "TC TD 4H 7S 9C"));
		Assert.Equal("NOTHING 0", Pay(p, "2C 5D 9H JS KC"));
	}

	// Each hand pays its best line once: a straight flush or royal is no longer paid the straight on top; an ace-high
	// straight whose top single is the jack is a straight; three deuces fill a straight flush or royal.
	[Fact]
	public void DeucesWildPaysItsTable()
	{
		POKER_GENERICO p = Deck(1);
		Assert.Equal("ROYAL FLUSH NO DEUCES 800", Pay(p, "AS KS QS JS TS"));
		Assert.Equal("4 DEUCES 200", Pay(p, "2C 2D 2H 2S 9C"));
		Assert.Equal("ROYAL FLUSH WITH DEUCES 20", Pay(p, "AS KS 2D JS TS"));
		Assert.Equal("ROYAL FLUSH WITH DEUCES 20", Pay(p, "AS 2H 2D JS TS"));
		Assert.Equal("ROYAL FLUSH WITH DEUCES 20", Pay(p, "AS 2H 2D 2C TS"));
		Assert.Equal("5 OF A KIND 10", Pay(p, "KC KD KH 2S 2C"));
		Assert.Equal("STRAIGHT FLUSH 8", Pay(p, "9H 8H 2D 6H 5H"));
		Assert.Equal("STRAIGHT FLUSH 8", Pay(p, "2C 7H 2D 2H 5H"));
		Assert.Equal("4 OF A KIND 4", Pay(p, "7C 7D 7H 2S 4C"));
		Assert.Equal("FULL HOUSE 4", Pay(p, "KC KD QH QS 2C"));
		Assert.Equal("FLUSH 3", Pay(p, "3D 7D 9D JD KD"));
		Assert.Equal("STRAIGHT 2", Pay(p, "9C 8D 2H 6S 5C"));
		Assert.Equal("STRAIGHT 2", Pay(p, "AC TD 2H JS 2C"));
		Assert.Equal("3 OF A KIND 1", Pay(p, "8C 8D 2H KS 4C"));
		Assert.Equal("NOTHING 0", Pay(p, "5C 5D 9H 9S KC"));
	}

	// Each win pays its line times the multiplier the hand carries and sets the next one; a hand without a line drops it to 1.
	[Fact]
	public void UltimatePaysItsTableTimesTheCarriedMultiplier()
	{
		POKER_GENERICO p = Deck(2);
		Assert.Equal("FULL HOUSE 3 x12", Pay(p, "3C 3D 3H 9S 9C"));
		Assert.Equal("JACKS OR BETTER 6 x2", Pay(p, "JC JD 4H 7S 9C"));
		Assert.Equal("NOTHING 0 x1", Pay(p, "TC TD 4H 7S 9C"));
		Assert.Equal("ROYAL FLUSH 400 x2", Pay(p, "AS KS QS JS TS"));
		Assert.Equal("STRAIGHT FLUSH 50 x2", Pay(p, "9H KH QH JH TH"));
		Assert.Equal("4 OF A KIND 20 x2", Pay(p, "7C 7D 7H 7S 2C"));
		Assert.Equal("FLUSH 5 x11", Pay(p, "2D 7D 9D JD KD"));
		Assert.Equal("STRAIGHT 22 x8", Pay(p, "AC 2D 3H 4S 5C"));
		Assert.Equal("3 OF A KIND 12 x4", Pay(p, "8C 8D 8H KS 2C"));
		Assert.Equal("TWO PAIR 4 x3", Pay(p, "5C 5D 9H 9S KC"));
		Assert.Equal("NOTHING 0 x1", Pay(p, "2C 5D 9H JS KC"));
	}
}
