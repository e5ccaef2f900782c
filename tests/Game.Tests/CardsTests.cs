using System;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class CardsTests
{
	static long Balance { get { return ObscuredPrefs.GetLong("BALANCE"); } }
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextBox>().text; }
	static HUB Hub { get { return GameObject.Find("SCRIPT").GetComponent<HUB>(); } }
	static DateTime Now { get { return DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME")); } }

	// A player past the tour starting session SESION, with the daily and XL wheels not yet due; the saved values are
	// written before the first frame, as the game left them at the end of the session before.
	static Player Returning(int sesion, long balance = 0, string folder = null)
	{
		Player player = Play.Start(folder);
		ObscuredPrefs.SetInt("TUTO", 3);
		ObscuredPrefs.SetInt("SESION", sesion - 1);
		ObscuredPrefs.SetLong("BALANCE", balance);
		ObscuredPrefs.SetString("TIME_DIARY", Now.AddHours(1).ToString());
		ObscuredPrefs.SetString("TIME_BONUS", Now.AddHours(1).ToString());
		return player;
	}

	static void EnterMachine(Player player)
	{
		player.Run("wait 3");
		player.Run("tap FOCUS_ROOM_2");
		player.Run("wait 3");
		player.Run("tap 01_MAQUINA(Clone)");
		player.Run("wait 5");
	}

	// The third session: the sale card counts down with the badge, EXIT_SALE closes it, then the invite card of
	// session 3 follows; the player cancels its invite, and the FAIL_INVI pop-up's button asks again.
	[Fact]
	public void TheThirdSessionShowsTheSaleThenTheInviteCard()
	{
		Player player = Returning(3);
		player.Run("wait 3");
		Assert.NotNull(GameObject.Find("SALE_FULL"));
		Assert.Equal("150%", Text("TX_SALE_OFERTA_FULL"));
		TimeSpan left = TimeSpan.Parse(Text("TX_SALE_TIME_FULL"));
		Assert.InRange(left.TotalSeconds, 1, 15);
		player.Run("wait 2");
		Assert.True(TimeSpan.Parse(Text("TX_SALE_TIME_FULL")) < left);
		Assert.Equal(Text("TX_SALE_TIME_FULL"), Text("TX_SALE_HUB"));
		player.Run("tap EXIT_SALE");
		player.Run("wait 2");
		Assert.Null(GameObject.Find("SALE_FULL"));
		Assert.NotNull(GameObject.Find("INVITAR_FULL"));
		// The player cancels the share dialog.
		Facebook.Unity.FB.Cancel = true;
		try
		{
			player.Run("tap FACE_INVITAR");
			player.Run("wait 3");
			Assert.Null(GameObject.Find("INVITAR_FULL"));
			Assert.Equal("FAIL_INVI", Hub.MODO_POP);
			player.Run("tap CARTEL_POP_BUTTON");
			player.Run("wait 3");
			Assert.Equal("FAIL_INVI", Hub.MODO_POP);
		}
		finally { Facebook.Unity.FB.Cancel = false; }
		player.Run("tap CARTEL_POP_EXIT");
		player.Run("wait 2");
		Assert.Equal("null", Hub.MODO_POP);
		Assert.Equal(0, ObscuredPrefs.GetInt("INVITAR"));
		Play.NoException();
	}

	// Session 5 below GOLD follows the sale with the GOLDUP card, whose pack goes to the store (unpaid here); session 7
	// with a piggy bank of 100,000 over its base of 15,000 follows it with the CERDITO card and its growth, whose
	// purchase goes to the store and closes the card.
	[Fact]
	public void TheFifthAndSeventhSessionsShowGoldupAndCerdito()
	{
		Player player = Returning(5);
		player.Run("wait 3");
		player.Run("tap EXIT_SALE");
		player.Run("wait 2");
		Assert.NotNull(GameObject.Find("GOLDUP_FULL"));
		Assert.Matches(@"^\+[\d,]+ COINS$", Text("TX_GOLDUP_FULL"));
		player.Run("tap CAJERO_PACK_VIP");
		Assert.Contains("COMPRA NO PAGADA tier_20", Play.Log.ToString());
		player.Run("tap EXIT_FULL");
		player.Run("wait 2");
		Assert.Null(GameObject.Find("GOLDUP_FULL"));

		player = Returning(7);
		ObscuredPrefs.SetLong("CERDITO", 100000);
		player.Run("wait 3");
		player.Run("tap EXIT_SALE");
		player.Run("wait 2");
		Assert.NotNull(GameObject.Find("CERDITO_FULL"));
		Assert.Equal("+667%", Text("TX_CERDITO_FULL2"));
		player.Run("tap CAJERO_BUY_CERDITO");
		Assert.Contains("COMPRA NO PAGADA tier_4", Play.Log.ToString());
		player.Run("wait 2");
		Assert.Null(GameObject.Find("CERDITO_FULL"));
		Play.NoException();
	}

	// SALE_IR closes the card and opens the shop with the sale's multiplier on every tier; when the sale ends the
	// badge goes.
	[Fact]
	public void TheSaleRaisesTheShopUntilItEnds()
	{
		Player player = Returning(3);
		player.Run("wait 3");
		player.Run("tap SALE_IR");
		player.Run("wait 2");
		Assert.Null(GameObject.Find("SALE_FULL"));
		Assert.Equal("900%", Text("BUYCOIN_T_FREE0"));
		Assert.NotNull(GameObject.Find("SALE_HUB"));
		player.Run("wait 16");
		Assert.Null(GameObject.Find("SALE_HUB"));
		Play.NoException();
	}

	// The invite card queued while the shop is open stands in front of it: its EXIT_FULL closes it and leaves the shop.
	[Fact]
	public void ACardQueuedOverTheShopClosesBeforeIt()
	{
		Player player = Returning(3);
		player.Run("wait 3");
		player.Run("tap SALE_IR");
		player.Run("wait 3");
		player.Run("tap EXIT_FULL");
		player.Run("wait 2");
		Assert.Null(GameObject.Find("INVITAR_FULL"));
		Assert.NotNull(GameObject.Find("CARTEL1"));
		Play.NoException();
	}

	// The server's clock never goes back: a start after a session that waited past an hour goes on after it.
	[Fact]
	public void TheServerClockGoesOnAfterTheSessionBefore()
	{
		Player player = Play.Lobby();
		DateTime first = Now;
		player.Wait(3660);
		Play.Start(Application.persistentDataPath);
		Assert.True(Now > first.AddHours(1));
	}

	// Out of coins with no sale running and an ad ready, SPIN brings the OUT card instead of the sale; its ad's
	// WIN_COINS pop-up pays RECOMPENSA_NIVEL(2)/2 = 250 once.
	[Fact]
	public void OutOfCoinsWithoutASaleTheAdPaysItsCoins()
	{
		Player player = Returning(1, 0);
		ObscuredPrefs.SetFloat("BUY_MULTI", 1);
		ObscuredPrefs.SetString("BUY_TIME", Now.AddMinutes(-20).ToString());
		EnterMachine(player);
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 3");
		Assert.Null(GameObject.Find("SALE_FULL"));
		Assert.NotNull(GameObject.Find("OUT_FULL"));
		player.Run("tap OUTCOIN_ADS");
		player.Run("wait 3");
		Assert.Equal("WIN_COINS", Hub.MODO_POP);
		player.Run("tap CARTEL_POP_BUTTON");
		player.Run("wait 2");
		Assert.Equal(250, Balance);
		Play.NoException();
	}

	// A new sale starts only 30 minutes after the last one ended: 20 minutes after, the third session shows none.
	[Fact]
	public void ANewSaleWaitsHalfAnHourAfterTheLast()
	{
		Player player = Returning(3);
		ObscuredPrefs.SetFloat("BUY_MULTI", 1.5f);
		ObscuredPrefs.SetString("BUY_TIME", Now.AddMinutes(-20).ToString());
		player.Run("wait 3");
		Assert.Null(GameObject.Find("SALE_FULL"));
		Assert.Equal(1f, ObscuredPrefs.GetFloat("BUY_MULTI"));

		string folder = Application.persistentDataPath;
		player = Returning(3, 0, folder);
		ObscuredPrefs.SetString("BUY_TIME", Now.AddMinutes(-31).ToString());
		player.Run("wait 3");
		Assert.NotNull(GameObject.Find("SALE_FULL"));
		Assert.Equal(1.5f, ObscuredPrefs.GetFloat("BUY_MULTI"));
		Play.NoException();
	}

	// A gift left on the server opens the REGALO pop-up at login; its button pays the coins once and the gift is gone.
	[Fact]
	public void AServerGiftIsPaidWhenItsPopUpCloses()
	{
		Player player = Returning(1, 100);
		GameObject.Find("CONECT_BD").GetComponent<CONECT_BD>().SERVIDOR.Gift = new[] { "5,000 COINS FOR YOU", "COIN", "5000" };
		player.Run("wait 3");
		Assert.Equal("REGALO", Hub.MODO_POP);
		Assert.Equal("5,000 COINS FOR YOU", Text("POP_TX_MSG"));
		player.Run("tap CARTEL_POP_BUTTON");
		player.Run("wait 2");
		Assert.Equal(5100, Balance);
		Assert.False(ObscuredPrefs.HasKey("REGALO_TIPO"));
		Assert.Equal("null", Hub.MODO_POP);
		Play.NoException();
	}

	// A double XP gift runs from now for its minutes.
	[Fact]
	public void ADoubleXpGiftRunsForItsMinutes()
	{
		Player player = Returning(1);
		GameObject.Find("CONECT_BD").GetComponent<CONECT_BD>().SERVIDOR.Gift = new[] { "30 MINUTES OF DOUBLE XP", "XP", "30" };
		player.Run("wait 3");
		player.Run("tap CARTEL_POP_BUTTON");
		player.Run("wait 2");
		Assert.InRange((DateTime.Parse(ObscuredPrefs.GetString("TIME_XP2")) - Now).TotalMinutes, 29, 30);
		Play.NoException();
	}

	// A bet that takes EXP past the level's need raises the level and, with the banner, pays RECOMPENSA_NIVEL's
	// 500 coins and 1 VIP point; that point reaches SILVER, and the VIP card shows it.
	[Fact]
	public void ALevelUpPaysItsRewardAndTheVipCardShowsANewTier()
	{
		Player player = Returning(1, 10000);
		ObscuredPrefs.SetLong("EXP", 25);
		ObscuredPrefs.SetInt("EXP_VIP", 999);
		EnterMachine(player);
		long before = Balance;
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 10");
		Assert.Equal(1, ObscuredPrefs.GetInt("LEVEL"));
		Assert.Equal("LEVEL UP 1", Text("TX_LEVEL_TITULO"));
		Assert.Equal("500 <ICON>A</ICON>  +1 <ICON>D</ICON>", Text("TX_LEVEL_WIN"));
		long win = long.Parse(Text("TX_WIN"), System.Globalization.NumberStyles.AllowThousands);
		Assert.Equal(before - 100 + win + 500, Balance);
		Assert.Equal(1000, ObscuredPrefs.GetInt("EXP_VIP"));
		Assert.Equal(1, ObscuredPrefs.GetInt("VIP"));
		Assert.NotNull(GameObject.Find("VIP_FULL"));
		Assert.Equal("SILVER", Text("TX_VIP_FULL"));
		Play.NoException();
	}

	// Each bet adds the bet's XP, twice while TIME_XP2 is ahead of HOY_TIME (the level shows red); an ended
	// TIME_XP2 goes back to "null" and the XP to single.
	[Fact]
	public void DoubleXpDoublesEachBetUntilItEnds()
	{
		Player player = Returning(1, 10000);
		ObscuredPrefs.SetString("TIME_XP2", Now.AddHours(1).ToString());
		EnterMachine(player);
		long exp = ObscuredPrefs.GetLong("EXP");
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 10");
		long doubled = ObscuredPrefs.GetLong("EXP") - exp;
		Assert.Equal("NEON_ROJO", GameObject.Find("TX_LEVEL").GetComponent<TextBox>().style);

		ObscuredPrefs.SetString("TIME_XP2", Now.AddSeconds(-1).ToString());
		player.Run("tap SLOT_LOBBY");
		player.Run("wait 8");
		EnterMachine(player);
		exp = ObscuredPrefs.GetLong("EXP");
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 10");
		Assert.Equal("null", ObscuredPrefs.GetString("TIME_XP2"));
		Assert.Equal(doubled, 2 * (ObscuredPrefs.GetLong("EXP") - exp));
		Play.NoException();
	}

	// A new player gets event 1; EVENTOS_SHOW slides the panel in and out; the event's wins move its percentage.
	[Fact]
	public void TheMissionsPanelShowsEventOneAndWinsMoveIt()
	{
		Player player = Returning(1, 10000);
		player.Run("wait 3");
		Assert.Equal(1, ObscuredPrefs.GetInt("EVENT_ID"));
		Assert.Equal("WIN 5,000 <ICON>A</ICON> AND GET YOUR REWARD\n", Text("TX_EVENT_MSG"));
		Assert.Equal("1,000 <ICON>A</ICON>/1 <ICON>D</ICON>", Text("TX_EVENT_WIN_CR"));
		Assert.Equal("0%", Text("TX_EVENT_MINI_POR"));
		Assert.Matches(@"^00:19:5\d$", Text("TX_EVENT_MINI_TIME"));
		player.Run("tap EVENTOS_SHOW");
		player.Run("wait 2");
		Assert.Equal(7f, GameObject.Find("GO_EVENTOS").transform.localPosition.x);
		player.Run("tap EVENTOS_SHOW");
		player.Run("wait 2");
		Assert.Equal(10.6f, GameObject.Find("GO_EVENTOS").transform.localPosition.x);

		EnterMachine(player);
		for (int i = 0; i < 30 && ObscuredPrefs.GetLong("EVENT_ACTUAL") == 0; i++)
		{
			player.Run("tap SLOT_BET_SPIN");
			player.Run("wait 8");
		}
		player.Run("wait 1");
		Assert.Equal(ObscuredPrefs.GetLong("EVENT_ACTUAL") * 100 / 5000 + "%", Text("TX_EVENT_MINI_POR"));
		Assert.NotEqual("0%", Text("TX_EVENT_MINI_POR"));
		Play.NoException();
	}

	// A reached goal pays EVENT_WINCR coins and EVENT_WINVIP points and starts the next event; a timed-out
	// event starts the one three before it.
	[Fact]
	public void AFinishedEventPaysAndATimedOutOneStartsAnEasierOne()
	{
		Player player = Returning(1, 100);
		player.Run("wait 3");
		ObscuredPrefs.SetLong("EVENT_ACTUAL", 5000);
		player.Run("wait 8");
		Assert.Equal(1100, Balance);
		Assert.Equal(1, ObscuredPrefs.GetInt("EXP_VIP"));
		Assert.Equal(2, ObscuredPrefs.GetInt("EVENT_ID"));
		Assert.Equal("PLAY 50 SPINS OF 250 <ICON>A</ICON> BEFORE TIME ENDS\n", Text("TX_EVENT_MSG"));

		ObscuredPrefs.SetInt("EVENT_ID", 5);
		ObscuredPrefs.SetInt("EVENT_TIME", 1);
		player.Run("wait 3");
		Assert.Equal(2, ObscuredPrefs.GetInt("EVENT_ID"));
		Play.NoException();
	}

	// The welcome's free spins show as "N Free" on the machine bar at their bet, count down with each spin and
	// hide at another bet.
	[Fact]
	public void TheFreePlayCounterCountsTheWelcomeSpins()
	{
		Player player = Returning(1, 10000);
		ObscuredPrefs.SetInt("FREEPLAY_SPIN", 5);
		EnterMachine(player);
		Assert.Equal("5 Free", Text("TX_FREEPLAY"));
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 10");
		Assert.Equal("4 Free", Text("TX_FREEPLAY"));
		player.Run("tap SLOT_BET_MAS");
		player.Run("wait 1");
		Assert.Equal("", GameObject.Find("TX_FREEPLAY").GetComponent<TextBox>().text);
		Play.NoException();
	}
}
