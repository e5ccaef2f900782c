// The hub bar's panels in the cashier frame (settings, stats, VIP, piggy bank, achievements, avatars) and the back key.
using System;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from Play.Lobby, which gives a Player driven by text commands, and reads
/// results back from saved ObscuredPrefs values, named scene objects and the HUB component on the
/// SCRIPT object.
/// </summary>
public class CashierTests
{
	/// <summary>
	/// GameObject.Find skips inactive objects, so the named object must be active when this is
	/// called.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextBox>().text; }
	/// <summary>
	/// Looked up on every get, so it follows the scene that a later Play.Start loads.
	/// </summary>
	static HUB Hub { get { return GameObject.Find("SCRIPT").GetComponent<HUB>(); } }


	// Turns to the slot room, sits at machine 1 and plays one paid spin.
	static void Spin(Player player)
	{
		player.Run("tap FOCUS_ROOM_2");
		player.Run("wait 3");
		player.Run("tap 01_MAQUINA(Clone)");
		player.Run("wait 5");
		// The waits let the room turn, the machine open and the reels stop before the caller reads
		// any result.
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 10");
	}

	[Fact]
	public void TheSettingsAreSavedAndTheMenuReadsThemBackOnTheNextStart()
	{
		Player player = Play.Lobby();
		player.Run("tap HUB_MENU");
		player.Run("wait 1");
		player.Run("tap CAJERO_IRA_MENU");
		// After one tap each, all three flags read true, and a second tap on music sets it false,
		// so each checkbox toggles its saved flag.
		player.Run("tap CHECK_MUSIC");
		player.Run("tap CHECK_EFF");
		player.Run("tap CHECK_VIBRATION");
		Assert.True(ObscuredPrefs.GetBool("MENU_MUSIC") && ObscuredPrefs.GetBool("MENU_EFECTOS") && ObscuredPrefs.GetBool("MENU_VIBRACION"));
		// The music flag drives MUSIC_MAQ's volume directly: 0.2 while on, 0 once off.
		Assert.Equal(0.2f, GameObject.Find("SONIDO").GetComponent<SONIDO>().MUSIC_MAQ.volume);
		player.Run("tap CHECK_MUSIC");
		Assert.False(ObscuredPrefs.GetBool("MENU_MUSIC"));
		Assert.Null(GameObject.Find("CHECK_ON0"));
		Assert.Equal(0f, GameObject.Find("SONIDO").GetComponent<SONIDO>().MUSIC_MAQ.volume);

		// A fresh start on the same data path must read the flags back, so the menu shows music
		// unticked and effects and vibration ticked.
		player = Play.Start(Application.persistentDataPath);
		player.Wait(5);
		player.Run("tap HUB_MENU");
		player.Run("wait 1");
		player.Run("tap CAJERO_IRA_MENU");
		Assert.Null(GameObject.Find("CHECK_ON0"));
		Assert.NotNull(GameObject.Find("CHECK_ON1"));
		Assert.NotNull(GameObject.Find("CHECK_ON2"));
		Play.NoException();
	}

	[Fact]
	public void TheMenuMailsSupportSavesADebugCaptureAndClosesTheAppLoggedOut()
	{
		// The quit flag is shared application state, so it is cleared before and after the test.
		Application.quitRequested = false;
		Player player = Play.Lobby();
		player.Run("tap HUB_MENU");
		player.Run("wait 1");
		player.Run("tap CAJERO_IRA_MENU");
		player.Run("tap CAJERO_EMAIL");
		Assert.StartsWith("mailto:", Application.openedURL);
		player.Run("tap DEBUG");
		// Assert.Single passes only if the data directory held no earlier DEBUG_ capture.
		Assert.Single(System.IO.Directory.GetFiles(Application.persistentDataPath, "DEBUG_*.txt"));
		player.Run("tap CLOSE_APP");
		Assert.True(Application.quitRequested);
		// After closing, the user's record on the server, keyed by the saved USER_ID, must read
		// offline.
		Assert.False(Hub.CONECT_BD.SERVIDOR.Users[ObscuredPrefs.GetString("USER_ID")].Online);
		Application.quitRequested = false;
		Play.NoException();
	}

	[Fact]
	public void TheStatsPanelShowsTheSavedCounters()
	{
		// The callback writes the counters before the lobby loads, so the panel shows them on its
		// first fill.
		Player player = Play.Lobby(() =>
		{
			ObscuredPrefs.SetInt("L_SPIN", 1234);
			ObscuredPrefs.SetInt("TIMEPLAY", 90000);
			ObscuredPrefs.SetLong("MAJOR", 75000);
			ObscuredPrefs.SetInt("TOURNAMENT_1", 3);
		});
		player.Run("tap HUB_MENU");
		player.Run("wait 1");
		player.Run("tap CAJERO_IRA_LOGROS");
		// Values sit between blank lines, and the test reads them by index. TIMEPLAY 90000 s is 1
		// day and 3,600 s, so the text starts "001 01:00:"; StartsWith allows for the seconds
		// moving on while the game runs.
		string[] stats = Text("TX_STATS").Split(new[] { "\n\n" }, StringSplitOptions.None);
		Assert.Equal("1,234", stats[1]);
		Assert.StartsWith("001 01:00:", stats[2]);
		Assert.Equal("1", stats[3]);
		Assert.Equal("75,000", stats[5]);
		Assert.Equal("3", stats[7]);
		// Row 0 is the 100-spin goal, already full at 1,234 spins.
		Assert.Equal("JUEGA 100 SPIN", Text("TX_PREMIO0"));
		Assert.Equal("100%", Text("TX_PORCEN0"));
		Assert.Equal("KENO WIN 10 CR", Text("TX_NAME4"));
		Play.NoException();
	}

	[Fact]
	public void TheVipPanelShowsTheTierItsProgressAndTheNext()
	{
		Player player = Play.Lobby(() =>
		{
			ObscuredPrefs.SetInt("VIP", 2);
			ObscuredPrefs.SetInt("EXP_VIP", 3000);
		});
		player.Run("tap TARJETA_VIP");
		player.Run("wait 1");
		// At tier 2 with 3,000 experience, the panel shows the current and next tier names and the
		// experience against the next tier's 6,000.
		Assert.Equal("GOLD", Text("TX_VIP_ARR0"));
		Assert.Equal("SAPPHIRE", Text("TX_VIP_ARR1"));
		Assert.Equal("3,000", Text("TX_VIP_ARR2"));
		Assert.Equal("6,000", Text("TX_VIP_ARR3"));
		Assert.Equal("+25% +50%", Text("TX_VIP_ARR4"));
		Assert.Equal(0.25f, GameObject.Find("BARRA_VIP").transform.localScale.x);
		Assert.Null(GameObject.Find("UPGOLD"));
		Assert.NotNull(GameObject.Find("NOUPGOLD"));
		// The card and menu sprites are named by tier index.
		Assert.Equal("T_VIP2", Hub.TARJETA.sprite.name);
		Assert.Equal("S_VIP2", Hub.VIP_MENU.sprite.name);
		Play.NoException();
	}

	[Fact]
	public void ThePiggyBankGrowsWithTheBets()
	{
		Player player = Play.Lobby();
		player.Run("tap HUB_CERDO");
		player.Run("wait 1");
		// An empty piggy bank shows its base of 15,000 and a +0.00% offer.
		Assert.Equal("15,000 <ICON>A</ICON>", Text("TX_CERDITO"));
		Assert.Equal("+0.00%", Text("TX_CERDITO_OFFERT"));
		// Back closes the panel before the spin.
		player.Run("back");
		player.Run("wait 1");
		Spin(player);
		long saved = ObscuredPrefs.GetLong("CERDITO");
		Assert.True(saved > 0);
		player.Run("tap SLOT_LOBBY");
		player.Run("wait 8");
		player.Run("tap HUB_CERDO");
		player.Run("wait 1");
		// If the spin saved 150, the bank reads 15,150 and the offer +1.00% (150 × 100 / 15000).
		Assert.Equal((15000 + saved).ToString("N0") + " <ICON>A</ICON>", Text("TX_CERDITO"));
		Assert.Equal("+" + (saved * 100f / 15000).ToString("N2") + "%", Text("TX_CERDITO_OFFERT"));
		Play.NoException();
	}

	[Fact]
	public void TheHundredthSpinCompletesTheSpinAchievementWithAToastThatOpensIt()
	{
		// With L_SPIN at 99, the one spin in Spin reaches row 0's goal of 100.
		Player player = Play.Lobby(() => ObscuredPrefs.SetInt("L_SPIN", 99));
		Spin(player);
		Assert.Equal(100, ObscuredPrefs.GetInt("L_SPIN"));
		Assert.Equal("JUEGA 100 SPIN", Text("TX_LOGROS_TITULO"));
		Assert.Equal("COMPLETADO", Text("TX_LOGROS_SUB"));
		// Tapping the toast opens the achievements panel, which sits at y 0 when shown.
		player.Run("tap CLAIMLOGRO");
		player.Run("wait 1");
		Assert.Equal("100%", Text("TX_PORCEN0"));
		Assert.Equal(0f, GameObject.Find("GO_LOGROS").transform.localPosition.y);
		Play.NoException();
	}

	[Fact]
	public void APickedAvatarShowsInTheHeaderAndTheTournamentAndAGuestsFacebookPictureAsksForSignIn()
	{
		Player player = Play.Lobby();
		player.Run("tap IR_AVATAR");
		player.Run("wait 1");
		player.Run("tap AVATAR_5");
		Assert.Equal(5, ObscuredPrefs.GetInt("USER_AVATAR"));
		Assert.Equal("ava05", Hub.CARTELERIA.HEADER_AVATAR.sprite.name);
		Assert.Equal("ava05", Hub.CARTELERIA.TORUNAMEN_AVATAR.sprite.name);
		// For this guest the Facebook picture leaves the saved avatar at 5 and sets CONECTAR_MODO
		// to 1 instead.
		player.Run("tap AVATAR_1");
		Assert.Equal(5, ObscuredPrefs.GetInt("USER_AVATAR"));
		Assert.Equal(1, Hub.CONECT_BD.CONECTAR_MODO);
		Play.NoException();
	}

	[Fact]
	public void TheBackKeyClosesTheCardThenThePanelThenLeavesTheMachineThenAsksToExit()
	{
		Application.quitRequested = false;
		Player player = Play.Lobby();
		player.Run("tap HUB_MENU");
		player.Run("wait 1");
		// Raising VIP progress puts up the VIP_FULL card over the open menu.
		GameObject.Find("VALUES").GetComponent<VALUES>().CHANGE_VIP(1000);
		player.Wait(3);
		Assert.NotNull(GameObject.Find("VIP_FULL"));
		// Each back closes only the top layer. The first one closes the card and leaves the menu's
		// PANEL_INICIAL.
		player.Run("back");
		player.Wait(2);
		Assert.Null(GameObject.Find("VIP_FULL"));
		Assert.NotNull(GameObject.Find("PANEL_INICIAL"));
		player.Run("back");
		player.Wait(1);
		// The second back closes the panel and clears PANEL_ACTUAL.
		Assert.Null(GameObject.Find("CARTEL1"));
		Assert.Null(Hub.PANEL_ACTUAL);

		player.Run("tap FOCUS_ROOM_2");
		player.Run("wait 3");
		player.Run("tap 01_MAQUINA(Clone)");
		player.Run("wait 5");
		Assert.NotNull(GameObject.Find("MAQ"));
		// Inside a machine, back returns to the lobby; the 8 s wait covers the way out.
		player.Run("back");
		player.Run("wait 8");
		Assert.Null(GameObject.Find("MAQ"));

		// With nothing open, back raises the exit pop-up. MODO_POP holds the string "null", not a
		// null reference, when no pop-up is up.
		player.Run("back");
		player.Run("wait 2");
		Assert.Equal("EXIT_APP", Hub.MODO_POP);
		// CARTEL_POP_EXIT dismisses without quitting; only CARTEL_POP_BUTTON confirms the exit.
		player.Run("tap CARTEL_POP_EXIT");
		Assert.Equal("null", Hub.MODO_POP);
		Assert.False(Application.quitRequested);
		player.Run("wait 2");
		player.Run("back");
		player.Run("wait 2");
		player.Run("tap CARTEL_POP_BUTTON");
		Assert.True(Application.quitRequested);
		Application.quitRequested = false;
		Play.NoException();
	}

	[Fact]
	public void TheBackKeyDoesNothingBeforeTheTourEndsOrWhileTheAccountPlaysElsewhere()
	{
		// Back is ignored while TUTO is 1. From 2 on it opens the exit pop-up unless B_NOACTIVO is
		// set.
		Player player = Play.Lobby(() => ObscuredPrefs.SetInt("TUTO", 1));
		player.Run("back");
		Assert.Equal("null", Hub.MODO_POP);
		ObscuredPrefs.SetInt("TUTO", 2);
		Hub.CONECT_BD.B_NOACTIVO = true;
		player.Run("back");
		Assert.Equal("null", Hub.MODO_POP);
		Hub.CONECT_BD.B_NOACTIVO = false;
		player.Run("back");
		Assert.Equal("EXIT_APP", Hub.MODO_POP);
	}
}
