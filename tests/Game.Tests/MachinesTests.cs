using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The fifteen slot machines as a player reaches them from the lobby: rooms, level locks, entering, bets, stop, autoplay, paytable.
public class MachinesTests
{
	StringWriter screen;

	static long Balance { get { return ObscuredPrefs.GetLong("BALANCE"); } }
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextBox>().text; }
	static long Win { get { return long.Parse(Text("TX_WIN"), NumberStyles.AllowThousands); } }
	static MECANIC_SLOT Maq { get { return GameObject.Find("MAQ").GetComponent<MECANIC_SLOT>(); } }

	// A player past the tutorial with the given level and coins: the values are saved under the game's key, then the game starts again.
	Player Start(int level, long balance)
	{
		Play.Start().Wait(1);
		ObscuredPrefs.SetInt("TUTO", 3);
		ObscuredPrefs.SetInt("LEVEL", level);
		ObscuredPrefs.SetLong("BALANCE", balance);
		Debug.Out = Play.Log = new StringWriter();
		UnityEngine.Random.InitState(7);
		screen = new StringWriter();
		Player player = new Player(screen);
		player.Run("wait 8");
		return player;
	}

	// What a tap can reach now, as `show` lists it.
	string[] Touch(Player player)
	{
		screen.GetStringBuilder().Clear();
		player.Run("show");
		return screen.ToString().Split('\n').First(l => l.Contains("touch:")).Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray();
	}

	static string[] Cabinets(int first, int last) { return Enumerable.Range(first, last - first + 1).Select(i => i.ToString("00") + "_MAQUINA(Clone)").ToArray(); }
	static string[] CabinetsIn(string[] touch) { return touch.Where(t => t.Contains("_MAQUINA")).OrderBy(t => t).ToArray(); }

	static void Enter(Player player, int id)
	{
		player.Run("tap FOCUS_ROOM_" + (id <= 5 ? 2 : id <= 10 ? 3 : 4));
		player.Run("wait 4");
		player.Run("tap " + id.ToString("00") + "_MAQUINA(Clone)");
		player.Run("wait 6");
	}

	static void CloseCard(Player player)
	{
		if (GameObject.Find("EXIT_FULL") == null) return;
		player.Run("tap EXIT_FULL");
		player.Run("wait 2");
	}

	[Fact]
	public void EachRoomIsReachedByItsShortcutAndByDrag()
	{
		Player player = Start(70, 1000000);
		// A fling of 750 px a frame turns the lobby past a room in one frame, to its end; a drag back still turns it by a room.
		player.Run("drag 15000");
		player.Run("drag -1000");
		Assert.Equal(770, GameObject.Find("LOBBY").GetComponent<Drag>().ANGULO_MIO.y, 1);
		player.Run("tap FOCUS_ROOM_2");
		player.Run("wait 4");
		Assert.Equal(Cabinets(1, 5), CabinetsIn(Touch(player)));
		player.Run("drag 1000");
		Assert.Equal(Cabinets(6, 10), CabinetsIn(Touch(player)));
		player.Run("tap FOCUS_ROOM_4");
		player.Run("wait 4");
		Assert.Equal(Cabinets(11, 15), CabinetsIn(Touch(player)));
		player.Run("drag -1000");
		player.Run("drag -1000");
		Assert.Equal(Cabinets(1, 5), CabinetsIn(Touch(player)));
		player.Run("tap FOCUS_ROOM_0");
		player.Run("wait 4");
		Assert.Empty(CabinetsIn(Touch(player)));
		Play.NoException();
	}

	[Fact]
	public void ALockSitsOverACabinetUntilTheLevelReachesItAndATapOnItDoesNothing()
	{
		Player player = Start(10, 1000000);
		player.Run("tap FOCUS_ROOM_2");
		player.Run("wait 4");
		// Machine n opens at level (n-1)*5: at level 10 machines 1 to 3.
		Assert.Equal(Cabinets(1, 3), CabinetsIn(Touch(player)));
		player.Run("tap 04_MAQUINA(Clone)");
		player.Run("wait 6");
		Assert.Null(GameObject.Find("DATA_MACHINE"));
		player.Run("tap FOCUS_ROOM_3");
		player.Run("wait 4");
		Assert.Empty(CabinetsIn(Touch(player)));
		Assert.Equal(5, Engine.AllGameObjects().Count(g => g.name == "BLOQUEO(Clone)" && g.activeInHierarchy));

		player = Start(25, 1000000);
		player.Run("tap FOCUS_ROOM_3");
		player.Run("wait 4");
		Assert.Equal(Cabinets(6, 6), CabinetsIn(Touch(player)));
		Play.NoException();
	}

	// Machines 1 (3 drum reels), 2 (4 drum reels) and 9 (5 digital reels): enter, spin once, leave by the button or the back key.
	[Fact]
	public void AMachineOfEachReelCountEntersSpinsAndLeaves()
	{
		Player player = Start(70, 1000000);
		// A press on a cabinet that drifts 30 px sideways before its quick release is a move: it opens nothing and blocks nothing.
		player.Run("tap FOCUS_ROOM_2");
		player.Run("wait 4");
		Vector3 at = Player.ScreenPoint(GameObject.Find("01_MAQUINA(Clone)")).Value;
		for (int i = 0; i <= 4; i++) { Input.SetState(at + new Vector3(10 * Math.Min(i, 3), 0, 0), i < 4, false); Engine.Frame(); }
		player.Wait(6);
		Assert.Null(GameObject.Find("DATA_MACHINE"));
		foreach ((int id, int reels, string leave) in new[] { (1, 3, "tap SLOT_LOBBY"), (2, 4, "back"), (9, 5, "tap SLOT_LOBBY") })
		{
			Enter(player, id);
			Assert.Equal(id, GameObject.Find("DATA_MACHINE").GetComponent<DATA>().ID);
			Assert.NotNull(GameObject.Find("REEL_" + (reels - 1)));
			Assert.Null(GameObject.Find("REEL_" + reels));
			Assert.Equal(reels == 5 ? 2 : 1, GameObject.Find("REEL_0").GetComponent<REEL_CS>().TIPO_REEL);
			Assert.Equal("100", Text("TX_BET"));
			long before = Balance;
			player.Run("tap SLOT_BET_SPIN");
			player.Run("wait 10");
			Assert.Equal(before - 100 + Win, Balance);
			CloseCard(player);
			player.Run(leave);
			player.Run("wait 8");
			Assert.Null(GameObject.Find("DATA_MACHINE"));
			Assert.Null(GameObject.Find("REEL_0"));
			Assert.Contains(id.ToString("00") + "_MAQUINA(Clone)", Touch(player));
		}
		Play.NoException();
	}

	[Fact]
	public void BetStepsSkipTheMachinesDisabledStepsAndMaxTakesTheHighestAffordable()
	{
		// Machine 2 leaves out the 250, 2,500 ... steps.
		Player player = Start(70, 1000000);
		Enter(player, 2);
		Assert.Equal("100", Text("TX_BET"));
		foreach ((string button, string bet) in new[] { ("MAS", "500"), ("MAS", "1,000"), ("MAS", "5,000"), ("MENOS", "1,000"), ("MAX", "1,000,000"), ("MENOS", "500,000") })
		{
			player.Run("tap SLOT_BET_" + button);
			Assert.Equal(bet, Text("TX_BET"));
		}
		player.Run("tap SLOT_LOBBY");
		player.Run("wait 8");

		// Machine 11 leaves out its two top steps: MAX stops at the highest step it has, not past the last step, also from a
		// billion coins on, where the top step is asked for.
		ObscuredPrefs.SetLong("BALANCE", 700000000);
		Enter(player, 11);
		player.Run("tap SLOT_BET_MAX");
		Assert.Equal("250,000,000", Text("TX_BET"));
		ObscuredPrefs.SetLong("BALANCE", 1000000000);
		player.Run("tap SLOT_BET_MAX");
		Assert.Equal("250,000,000", Text("TX_BET"));
		Play.NoException();
	}

	[Fact]
	public void TappingSpinWhileTheReelsTurnStopsThemEarly()
	{
		Player player = Start(70, 1000000);
		Enter(player, 1);
		REEL_CS last = GameObject.Find("REEL_2").GetComponent<REEL_CS>();
		float[] took = new float[2];
		for (int k = 0; k < 2; k++)
		{
			long before = Balance;
			player.Run("tap SLOT_BET_SPIN");
			if (k == 1) player.Run("tap SLOT_BET_SPIN");
			float t = Time.time;
			while (!last.B_PARADO()) player.Wait(0.05f);
			took[k] = Time.time - t;
			player.Run("wait 8");
			CloseCard(player);
			Assert.Equal(before - 100 + Win, Balance);
		}
		Assert.True(took[1] < took[0] / 2, took[1] + " s stopped, " + took[0] + " s in full");
		Play.NoException();
	}

	[Fact]
	public void AutoplaySpinsOnUntilASlotButtonIsTapped()
	{
		Player player = Start(70, 1000000);
		Enter(player, 5);
		player.Run("hold SLOT_BET_SPIN");
		int spins = ObscuredPrefs.GetInt("L_SPIN");
		player.Run("wait 30");
		Assert.True(Maq.AUTOPLAY);
		Assert.True(ObscuredPrefs.GetInt("L_SPIN") >= spins + 2);
		CloseCard(player);
		player.Run("tap SLOT_BET_MAX");
		player.Run("wait 15");
		CloseCard(player);
		spins = ObscuredPrefs.GetInt("L_SPIN");
		player.Run("wait 15");
		Assert.False(Maq.AUTOPLAY);
		Assert.Equal(spins, ObscuredPrefs.GetInt("L_SPIN"));
		Play.NoException();
	}

	[Fact]
	public void TooFewCoinsLowerTheBetAndUnder100CoinsBringTheSaleCard()
	{
		Player player = Start(70, 1000000);
		Enter(player, 15);
		player.Run("tap SLOT_BET_MAX");
		Assert.Equal("1,000,000", Text("TX_BET"));
		ObscuredPrefs.SetLong("BALANCE", 3000);
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 2");
		// Machine 15 leaves out the 2,500 step: the bet drops to 1,000 and nothing is paid.
		Assert.Equal("1,000", Text("TX_BET"));
		Assert.Equal(3000, Balance);
		ObscuredPrefs.SetLong("BALANCE", 50);
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 3");
		Assert.Equal(50, Balance);
		Assert.True(GameObject.Find("SALE_FULL") != null || GameObject.Find("OUT_FULL") != null);
		Play.NoException();
	}

	[Fact]
	public void ThePaytableShowsEachSymbolsPayAndTheWildAndScatterRows()
	{
		Player player = Start(70, 1000000);
		Enter(player, 4);
		DATA data = GameObject.Find("DATA_MACHINE").GetComponent<DATA>();
		string[] pays = Engine.AllGameObjects().Where(g => g.name == "TX_PAY" && g.activeInHierarchy).Select(g => g.GetComponent<TextBox>().text).ToArray();
		string[] simple = data.GRUPOS.Select(g => g.PREMIOS[2]).Concat(data.SYMBOLOS.Where(s => new[] { "NORMAL", "GROUP_1", "GROUP_2", "WILD" }.Contains(s.MODO)).Select(s => s.PREMIOS[2])).Select(p => p.ToString()).ToArray();
		Assert.Equal(simple.Concat(new[] { "SCATTER!\n1# PAY 1\n2# PAY 3\n3# PAY 10", "WILD\n 1# X2\n 2# X4" }).OrderBy(s => s), pays.OrderBy(s => s));
		player.Run("tap SLOT_INFO");
		player.Run("wait 2");
		Assert.Equal(-9.18f, Maq.transform.localPosition.y, 2);
		player.Run("tap SLOT_INFO_EXIT");
		player.Run("wait 2");
		Assert.Equal(0, Maq.transform.localPosition.y, 2);
		Play.NoException();
	}

	// The scatter and wild boxes take the special slots in turn, wherever the rows of the first symbols are (here top down).
	[Fact]
	public void TheSpecialPayBoxesTakeTheirSlotsInTurn()
	{
		Player player = Start(70, 1000000);
		DATA data = Scene.MaqRoot.transform.Find("MAQ/CREATE_MAQ").GetComponent<CREATE_MAQ>().PREFABS_MAQ[3].GetComponent<DATA>();
		foreach (SYMBOL s in data.SYMBOLOS) s.ORDENPAY = 10 - s.ID;
		Enter(player, 4);
		MAQ_RULES rules = GameObject.Find("DATA_MACHINE/RULES").GetComponent<MAQ_RULES>();
		Vector3[] boxes = Engine.AllGameObjects().Where(g => g.activeInHierarchy && g.GetComponent<PAY_ESPECIAL>() != null).Select(g => g.transform.localPosition).ToArray();
		Assert.Equal(rules.VECTORES_ESPECIAL.Take(2), boxes);
		Play.NoException();
	}
}
