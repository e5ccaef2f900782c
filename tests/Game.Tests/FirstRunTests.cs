using System.Globalization;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class FirstRunTests
{
	static long Balance { get { return ObscuredPrefs.GetLong("BALANCE"); } }
	static long Win { get { return long.Parse(GameObject.Find("TX_WIN").GetComponent<TextBox>().text, NumberStyles.AllowThousands); } }

	// The tour's two wheels as a new player takes them: the daily wheel, then the XL wheel.
	public static Player Wheels()
	{
		Player player = Play.Start();
		player.Run("wait 10");
		player.Run("tap RULETA_SPIN");
		player.Run("wait 25");
		player.Run("tap XL_SPIN");
		player.Run("wait 3");
		player.Run("tap FULL_XL");
		player.Run("wait 25");
		return player;
	}

	// The tour as a new player takes it: the two wheels, then the machine the hint points at.
	public static Player Tour()
	{
		Player player = Wheels();
		player.Run("tap 01_MAQUINA(Clone)");
		player.Run("wait 5");
		return player;
	}

	// Taps SPIN once: the balance moves by the win shown on TX_WIN less the cost. A spin that raises the level
	// also pays the level's reward, so only spins that keep the level are counted.
	static bool Spin(Player player, long cost)
	{
		long before = Balance;
		int level = ObscuredPrefs.GetInt("LEVEL");
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 10");
		if (ObscuredPrefs.GetInt("LEVEL") != level) return false;
		Assert.Equal(before - cost + Win, Balance);
		return true;
	}

	static void CloseCard(Player player)
	{
		if (GameObject.Find("EXIT_FULL") == null) return;
		player.Run("tap EXIT_FULL");
		player.Run("wait 2");
	}

	[Fact]
	public void ANewPlayerTakesTheTourAndSpinsFreeThenPaid()
	{
		Player player = Tour();
		Assert.Equal(2, ObscuredPrefs.GetInt("TUTO"));
		Assert.True(Balance > 0);
		Assert.NotNull(GameObject.Find("WELCOME_FULL"));
		player.Run("tap WELCOME_FREE");
		player.Run("wait 3");
		Assert.Equal(3, ObscuredPrefs.GetInt("TUTO"));
		Assert.Equal(100, ObscuredPrefs.GetInt("FREEPLAY_SPIN"));

		bool counted = Spin(player, 0);
		Assert.Equal(99, ObscuredPrefs.GetInt("FREEPLAY_SPIN"));
		player.Run("hold SLOT_BET_SPIN");
		for (int i = 0; i < 60 && ObscuredPrefs.GetInt("FREEPLAY_SPIN") > 0; i++) player.Run("wait 10");
		Assert.Equal(0, ObscuredPrefs.GetInt("FREEPLAY_SPIN"));
		Assert.True(counted);
		// Autoplay goes on with paid spins until a tap on SPIN stops it; a big win may have put up the RATE card.
		CloseCard(player);
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 15");
		CloseCard(player);

		bool paid = false;
		for (int i = 0; i < 5 && !paid; i++) paid = Spin(player, 100);
		Assert.True(paid);
		player.Run("tap SLOT_LOBBY");
		player.Run("wait 8");
		Assert.Null(GameObject.Find("MAQ"));
		Play.NoException();

		// A second start with the same saved values skips the tour and opens the lobby with the balance and level left.
		long balance = Balance;
		int level = ObscuredPrefs.GetInt("LEVEL");
		Play.Start(Application.persistentDataPath).Wait(5);
		Assert.Equal(balance, Balance);
		Assert.Equal(level, ObscuredPrefs.GetInt("LEVEL"));
		Assert.Contains(balance.ToString("N0"), GameObject.Find("TX_HEADER1").GetComponent<TextBox>().text);
		Assert.True(GameObject.Find("LOBBY").GetComponent<Drag>().MOVER);
		Play.NoException();
	}
}
