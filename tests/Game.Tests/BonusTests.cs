using System.Globalization;
using System.Linq;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class BonusTests
{
	static long Balance { get { return ObscuredPrefs.GetLong("BALANCE"); } }
	static string Text(string path) { return GameObject.Find(path).GetComponent<TextBox>().text; }
	static long Amount(string path) { return long.Parse(Text(path).TrimStart('$'), NumberStyles.AllowThousands); }

	// A player at LEVEL 70 who has taken the tour and rated the game, with the given balance and bet saved, starts the game
	// and enters machine ID from its room.
	static Player Enter(int room, int id, int denom, long balance)
	{
		Play.Start().Wait(5);
		ObscuredPrefs.SetInt("TUTO", 3);
		ObscuredPrefs.SetInt("LEVEL", 70);
		ObscuredPrefs.SetLong("BALANCE", balance);
		ObscuredPrefs.SetInt("DENOM", denom);
		ObscuredPrefs.SetBool("RATE", true);
		// The running mission is one that slot wins don't advance, so no mission reward lands among the round's credits.
		ObscuredPrefs.SetString("EVENT_TIPO", "TOUR");
		Player player = Play.Start(Application.persistentDataPath);
		player.Run("wait 8");
		player.Run("tap FOCUS_ROOM_" + room);
		player.Run("wait 3");
		player.Run("tap " + id.ToString("00") + "_MAQUINA(Clone)");
		player.Run("wait 5");
		return player;
	}

	// A spin whose draw (Random seeded as found for that machine) brings up the bonus; the spin itself wins nothing.
	// The machine is blocked while the round runs, for a free-play spin at this bet too.
	static long SpinIntoBonus(Player player, int seed)
	{
		Random.InitState(seed);
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 4");
		Assert.NotNull(GameObject.Find("TODO"));
		long before = Balance;
		ObscuredPrefs.SetInt("FREEPLAY_SPIN", 1);
		ObscuredPrefs.SetInt("FREEPLAY_DENOM", ObscuredPrefs.GetInt("DENOM"));
		player.Run("tap SLOT_BET_SPIN");
		Assert.Equal(before, Balance);
		Assert.Equal(1, ObscuredPrefs.GetInt("FREEPLAY_SPIN"));
		ObscuredPrefs.SetInt("FREEPLAY_SPIN", 0);
		return before;
	}

	// The round hands its credits back: the balance rises by the amount it showed, on TX_WIN, and the machine plays on.
	static void Paid(Player player, long before, long won, long bet)
	{
		Assert.Equal(before + won, Balance);
		Assert.Equal(won, Amount("TX_WIN"));
		Assert.Null(GameObject.Find("TODO"));
		player.Run("tap SLOT_BET_SPIN");
		Assert.Equal(before + won - bet, Balance);
		Play.NoException();
	}

	// The banner the round's credits earn (MEGA WIN from 15 credits, BIG WIN from 5) comes up before the balance moves.
	static void Banner(Player player, long credits)
	{
		CARTEL_INGAME cartel = GameObject.Find("CARTEL_INGAME").GetComponent<CARTEL_INGAME>();
		GameObject banner = credits >= 15 ? cartel.MEGAWIN : credits >= 5 ? cartel.BIGWIN : null;
		long before = Balance;
		for (int i = 0; i < 40 && banner != null && !banner.activeSelf; i++) player.Run("wait 0.25");
		Assert.True(banner == null || banner.activeSelf);
		Assert.Equal(before, Balance);
	}

	[Fact]
	public void TheOfferIsTriedAgainThenTakenAndPaysTheTakenOffer()
	{
		Player player = Enter(3, 10, 3, 1000000);
		long before = SpinIntoBonus(player, 39);
		player.Run("wait 12");
		Assert.Equal("3", Text("TX_LEFT"));
		player.Run("tap TRY_AGAIN");
		player.Run("wait 8");
		Assert.Equal("2", Text("TX_LEFT"));
		long offer = Amount("TX_CURRENT");
		player.Run("tap TAKE_OFFER");
		Assert.Equal(offer, Amount("TX_FINAL"));
		Banner(player, offer / 1000);
		player.Run("wait 10");
		Paid(player, before, offer, 1000);
	}

	[Fact]
	public void TheDoorLadderClimbsUntilAZeroDoorAndPaysTheDoorsOpened()
	{
		Player player = Enter(4, 11, 3, 1000000);
		long before = SpinIntoBonus(player, 40);
		player.Run("wait 4");
		long won = 0;
		int picks = 0;
		for (; picks < 6; picks++)
		{
			player.Run("tap PUERTA_" + (picks % 5 + 1));
			player.Run("wait 0.3");
			string door = Text("PUERTA_" + (picks % 5 + 1) + "/TX_PUERTA");
			if (door == "THE END") break;
			won += long.Parse(door, NumberStyles.AllowThousands);
			Assert.Equal(won, Amount("TX_WINER_11"));
			player.Run("wait 5.5");
		}
		// The first two levels hold no zero door.
		Assert.True(picks >= 2);
		Banner(player, won / 1000);
		player.Run("wait 10");
		Paid(player, before, won, 1000);
	}

	// At the top bet (1,000,000,000 a credit) each struck head counts up to its prize times the bet.
	[Fact]
	public void TheHydraDoorGivesSwingsThatStrikeHeadsAndPaysTheirPrizes()
	{
		const long bet = 1000000000;
		Player player = Enter(4, 13, 21, 1000 * bet);
		long before = SpinIntoBonus(player, 39);
		for (int i = 0; i < 40 && GameObject.Find("PUERTA_2") == null; i++) player.Run("wait 0.25");
		player.Run("wait 1.5");
		player.Run("tap PUERTA_2");
		player.Run("wait 0.5");
		int swings = int.Parse(Text("TX_PICK"));
		Assert.InRange(swings, 3, 5);
		Assert.Equal(swings.ToString(), Text("PUERTA_2/TX_PUERTA"));
		for (int i = 0; i < 40 && GameObject.Find("HYDRACABEZA_0") == null; i++) player.Run("wait 0.25");
		player.Run("wait 0.5");
		long won = 0;
		for (int head = 0; swings > 0; head++)
		{
			player.Run("tap HYDRACABEZA_" + head);
			player.Run("wait 1.2");
			Assert.Null(GameObject.Find("HYDRACABEZA_" + head));
			string prize = Text("TX_ESPADA");
			int left = int.Parse(Text("TX_PICK"));
			if (prize == "+2 PICK") Assert.Equal(swings + 1, left);
			else
			{
				long v = long.Parse(prize, NumberStyles.AllowThousands);
				Assert.Contains(v / bet, new long[] { 2, 3, 4, 6, 8, 10 });
				Assert.Equal(0, v % bet);
				won += v;
				Assert.Equal(swings - 1, left);
			}
			Assert.Equal(won, Amount("TX_WINER_11"));
			swings = left;
		}
		Banner(player, won / bet);
		player.Run("wait 10");
		Paid(player, before, won, bet);
	}

	static int Bills() { return Enumerable.Range(1, 5).Count(i => GameObject.Find("BILLETE_X" + i) != null); }

	static long Spin(Player player, int seed)
	{
		long before = Balance;
		Random.InitState(seed);
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 10");
		return Balance - before + 1000;
	}

	[Fact]
	public void TheStreakLightsABillAWinDropsOnALossAndIsKeptForItsBet()
	{
		Player player = Enter(4, 15, 3, 1000000);
		Assert.Equal(0, Bills());
		long win = Spin(player, 15);
		Assert.True(win > 0);
		Assert.Equal(1, Bills());
		Assert.Equal("x2", Text("BILLETE_X1/TX_X"));
		// The same draw again pays twice as much.
		Assert.Equal(2 * win, Spin(player, 15));
		Assert.Equal(2, Bills());
		player.Run("tap SLOT_BET_MAS");
		player.Run("wait 1");
		Assert.Equal(0, Bills());
		player.Run("tap SLOT_BET_MENOS");
		player.Run("wait 1");
		Assert.Equal(2, Bills());
		Assert.Equal(0, Spin(player, 1));
		Assert.Equal(0, Bills());
		Play.NoException();
	}
}
