// Buying in the shop, free coins for ads, coupon and referral codes, sharing my code, Facebook sign-in and invite, device activation.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Each test starts its own player through Play.Lobby or Play.Start in a fresh data folder, drives
/// it with taps and waits, and checks the saved prefs, the shown texts and the hub's server. A
/// second folder named data2 beside the first stands for a second device or a friend. Restarting
/// with Play.Start on an earlier folder brings that player back.
/// </summary>
public class ShopTests
{
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextBox>().text; }
	/// <summary>
	/// Looked up anew on each use, so after a restart it reaches the new scene's HUB rather than
	/// the old one.
	/// </summary>
	static HUB Hub { get { return GameObject.Find("SCRIPT").GetComponent<HUB>(); } }
	/// <summary>
	/// Reached through the hub's CONECT_BD, so assigning SERVIDOR changes what later calls see.
	/// </summary>
	static GameServer Server { get { return Hub.CONECT_BD.SERVIDOR; } }
	/// <summary>
	/// The saved balance, not the displayed one; all coin checks compare against this.
	/// </summary>
	static long Balance { get { return ObscuredPrefs.GetLong("BALANCE"); } }

	// The store as it answers a paid purchase: it hands the product straight to the game.
	class PaidStore : IStoreController
	{
		/// <summary>
		/// Must be set before any purchase starts, since InitiatePurchase calls it directly.
		/// </summary>
		public IStoreListener Game;
		public void InitiatePurchase(string productId)
		{
			// The product carries only its id, and the listener is called before the tap returns,
			// so the credit is already in place for the next assertion.
			Game.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = new Product { definition = new ProductDefinition { id = productId } } });
		}
	}

	// The server as it answers an order paid in the store.
	class PaidServer : GameServer
	{
		/// <summary>
		/// Answers yes for every user and tier, so an order placed through the server's tier
		/// buttons is credited.
		/// </summary>
		public override bool Purchase(string userId, int tier) { return true; }
	}


	/// <summary>
	/// Taps in the order given with no wait between them, so each target must already be on screen.
	/// </summary>
	static void Taps(Player player, params string[] names)
	{
		foreach (string name in names) player.Run("tap " + name);
	}

	// Opens the coupon panel from the menu.
	static void Coupons(Player player)
	{
		Taps(player, "HUB_MENU", "CAJERO_IRA_COUPON");
	}

	// Types a code of icon numbers "NN-NN..." and sends it.
	static void Enter(Player player, string code)
	{
		// Each dash-separated part is parsed as a number, so "00-00-03" taps ICON_0, ICON_0 and
		// ICON_3. A part that is not a number throws.
		foreach (string icon in code.Split('-')) player.Run("tap ICON_" + int.Parse(icon));
		player.Run("tap COUPON_CHECK");
		player.Wait(1);
	}

	/// <summary>
	/// Used once per pop-up: a flow that shows an offer and then a reward takes two calls.
	/// </summary>
	static void Collect(Player player)
	{
		player.Run("wait 2");
		player.Run("tap CARTEL_POP_BUTTON");
		player.Run("wait 2");
	}

	[Fact]
	public void ATierTheStoreLeavesUnpaidChangesNothing()
	{
		Player player = Play.Lobby();
		Taps(player, "HUB_BUY", "TIER_1");
		// With the default store a tier tap is only logged as unpaid, and the tier id appears as
		// tier_100.
		Assert.Contains("COMPRA NO PAGADA tier_100", Play.Log.ToString());
		Taps(player, "CAJERO_IRA_INICIAL", "CAJERO_IRA_TIENDA", "TIER_3_BD");
		// The server side records the order as the user id followed by the tier, yet neither the
		// balance nor the VIP experience moves.
		Assert.Contains(ObscuredPrefs.GetString("USER_ID") + " TIER_3", Server.Orders);
		Assert.Equal(10000, Balance);
		Assert.Equal(0, ObscuredPrefs.GetInt("EXP_VIP"));
		Play.NoException();
	}

	[Fact]
	public void APaidStoreCreditsTheTierTheBoostAndThePiggyBankAsShown()
	{
		Player player = Play.Lobby(() => ObscuredPrefs.SetLong("CERDITO", 1500));
		IAPP_CREATE iapp = GameObject.Find("IAPP").GetComponent<IAPP_CREATE>();
		// Hands the game a store that pays, in place of the one it started with; the second
		// argument is passed as null.
		iapp.OnInitialized(new PaidStore { Game = iapp }, null);

		Taps(player, "HUB_BUY", "TIER_6");
		Assert.Equal("5,000", Text("BUYCOIN_T_COIN5"));
		// 10,000 seeded plus the 5,000 the tier shows.
		Assert.Equal(15000, Balance);
		Assert.Equal(200, ObscuredPrefs.GetInt("EXP_VIP"));
		player.Run("back");

		Taps(player, "HUB_XPBOOST", "CAJERO_XP1");
		// The boost window is measured from the saved current time. The range 23.99 to 24 hours
		// allows up to 36 seconds to pass between the purchase and this check.
		TimeSpan boost = DateTime.Parse(ObscuredPrefs.GetString("TIME_XP2")) - DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"));
		Assert.InRange(boost.TotalHours, 23.99, 24);
		Assert.Equal(2, ObscuredPrefs.GetInt("EXP_MULTI"));
		player.Run("back");

		// The piggy bank pays what it shows: the base of 10,000 with growth 1.5 plus the 1,500 saved.
		player.Run("tap HUB_CERDO");
		Assert.Equal("16,500 <ICON>A</ICON>", Text("TX_CERDITO"));
		player.Run("tap CAJERO_BUY_CERDITO");
		// 15,000 before the tap plus the 16,500 shown gives 31,500, and the saved piggy bank is
		// emptied.
		Assert.Equal(31500, Balance);
		Assert.Equal(0, ObscuredPrefs.GetLong("CERDITO"));
		// Across the boost and the piggy bank, VIP experience rises from 200 to 800.
		Assert.Equal(800, ObscuredPrefs.GetInt("EXP_VIP"));
		player.Run("back");

		Hub.CONECT_BD.SERVIDOR = new PaidServer();
		// The expected pack is read from the hub before the tap, so the check follows whatever
		// MONEDAS_TIER returns.
		long pack = Hub.CARTELERIA.MONEDAS_TIER(4);
		Taps(player, "HUB_MENU", "CAJERO_IRA_TIENDA", "TIER_5_BD");
		Assert.Equal(31500 + pack, Balance);
		// This purchase adds 500 VIP experience to the 800.
		Assert.Equal(1300, ObscuredPrefs.GetInt("EXP_VIP"));
		Play.NoException();
	}

	[Fact]
	public void APaidWheelCardSpinsTheWheelTwentyFiveTimes()
	{
		// TIME_DIARY holds the text null before the lobby loads; the test then reaches RULETA_SPIN
		// in room 0.
		Player player = Play.Lobby(() => ObscuredPrefs.SetString("TIME_DIARY", "null"));
		IAPP_CREATE iapp = GameObject.Find("IAPP").GetComponent<IAPP_CREATE>();
		iapp.OnInitialized(new PaidStore { Game = iapp }, null);
		player.Run("tap FOCUS_ROOM_0");
		player.Run("wait 3");
		player.Run("tap RULETA_SPIN");
		// Lets the free spin finish before the paid card is bought.
		player.Run("wait 25");
		long before = Balance;
		player.Run("tap CAJERO_RULETAX50");
		// The wheel announces twenty-five spins, and the card adds 500 VIP experience.
		Assert.Equal("GOOD LUCK\nx25", Text("TX_TEST"));
		Assert.Equal(500, ObscuredPrefs.GetInt("EXP_VIP"));
		player.Run("wait 25");
		// Only checks that the balance grew, since the spins' results depend on the seeded random
		// state.
		Assert.True(Balance > before);
		Play.NoException();
	}

	[Fact]
	public void FreeCoinsArePaidWhenTheAdsRewardIsCollected()
	{
		Player player = Play.Lobby(() => ObscuredPrefs.SetInt("LEVEL", 10));
		player.Run("tap FREECOINS");
		Assert.Contains("WIN 500 <ICON>A</ICON>", Text("POP_TX_MSG"));
		Collect(player);
		// After the first collect the reward pop-up is showing, but nothing is paid yet.
		Assert.Equal("WIN_COINS", Hub.MODO_POP);
		Assert.Equal(10000, Balance);
		Collect(player);
		// The second collect pays the 500 offered, and one ad is counted.
		Assert.Equal(10500, Balance);
		Assert.Equal(1, ObscuredPrefs.GetInt("ANUNCIOS"));
		Play.NoException();
	}

	[Fact]
	public void APlayerOutOfCoinsInAMachineWatchesAnAdForCoins()
	{
		// With only 50 coins, the spin tap leads to the sale and out-of-coins screens.
		Player player = Play.Lobby(() => ObscuredPrefs.SetLong("BALANCE", 50));
		player.Run("tap FOCUS_ROOM_2");
		player.Run("wait 3");
		player.Run("tap 01_MAQUINA(Clone)");
		player.Run("wait 5");
		player.Run("tap SLOT_BET_SPIN");
		player.Run("wait 3");
		player.Run("tap EXIT_SALE");
		player.Run("wait 3");
		player.Run("tap OUTCOIN_ADS");
		player.Run("wait 3");
		Assert.Equal("WIN_COINS", Hub.MODO_POP);
		Collect(player);
		// The ad in a machine pays 250.
		Assert.Equal(50 + 250, Balance);
		Assert.Equal(1, ObscuredPrefs.GetInt("ANUNCIOS"));
		Play.NoException();
	}

	[Fact]
	public void TheXlCardsAdSpinsTheWheelForDouble()
	{
		Player player = Play.Start();
		player.Run("wait 10");
		player.Run("tap RULETA_SPIN");
		player.Run("wait 25");
		player.Run("tap XL_SPIN");
		player.Run("wait 3");
		player.Run("tap EXIT_XL");
		// Watching the XL card's ad doubles the wheel, and one ad is counted.
		Assert.Equal(2, GameObject.Find("ROOM_XL(Clone)").GetComponent<BONUS_XL>().MULTIPLICAR);
		Assert.Equal(1, ObscuredPrefs.GetInt("ANUNCIOS"));
		player.Run("wait 25");
		Play.NoException();
	}

	[Fact]
	public void ACouponFromTheServersFilePaysOnceThenIsUsedAfterARestartToo()
	{
		Player player = Play.Lobby();
		// Coupon codes are the property names of the server file's Coupons object, and each value
		// is the coins that code pays.
		var coupons = JsonDocument.Parse(File.ReadAllText(GameServer.FilePath)).RootElement.GetProperty("Coupons").EnumerateObject().ToList();
		var coupon = coupons[0];
		Coupons(player);
		Enter(player, coupon.Name);
		Assert.Equal(10000 + coupon.Value.GetInt64(), Balance);
		Assert.StartsWith("CONGRATULATIONS!", Text("TX_COUPON_ERROR"));
		player.Run("tap COUPON_BACK");
		// Picks the first code from 00-00-00 to 00-00-04 not in the file. If all five are coupons,
		// First throws.
		Enter(player, Enumerable.Range(0, 5).Select(i => "00-00-0" + i).First(c => coupons.All(k => k.Name != c)));
		Assert.StartsWith("INVALID CODE", Text("TX_COUPON_ERROR"));

		// Restarting on the same folder keeps the coupon marked used, so the balance stays as
		// first paid.
		player = Play.Start(Application.persistentDataPath);
		player.Wait(5);
		Coupons(player);
		Enter(player, coupon.Name);
		Assert.StartsWith("THIS COUPON WAS ALREADY USED", Text("TX_COUPON_ERROR"));
		Assert.Equal(10000 + coupon.Value.GetInt64(), Balance);
		Play.NoException();
	}

	[Fact]
	public void AFriendRedeemsMyReferralCodeAndBothArePaid()
	{
		Player player = Play.Lobby();
		// The friend's folder sits beside this player's data folder, under the same run directory.
		string me = Application.persistentDataPath, friend = Path.Combine(Path.GetDirectoryName(me), "data2");
		// Computed while this player's USER_ID is still the one in prefs, before the friend's
		// start replaces it.
		string code = Server.ReferralCode(ObscuredPrefs.GetString("USER_ID"));

		player = Play.Lobby(null, friend);
		Coupons(player);
		player.Run("tap P_REFERIDOS");
		Enter(player, Server.ReferralCode(ObscuredPrefs.GetString("USER_ID")));
		Assert.StartsWith("THIS IS YOUR OWN CODE", Text("TX_COUPON_ERROR"));
		player.Run("tap COUPON_BACK");
		player.Run("tap P_REFERIDOS");
		Enter(player, code);
		// The friend is paid ReferralCoins on top of the 10,000.
		Assert.Equal(10000 + GameServer.ReferralCoins, Balance);

		player = Play.Start(me);
		player.Wait(5);
		Coupons(player);
		player.Run("tap COUPON_CHECK_REF");
		// The referrer is paid the same ReferralCoins, and the count shows one friend.
		Assert.Equal(10000 + GameServer.ReferralCoins, Balance);
		Assert.StartsWith("REFERRED FRIENDS: 1", Text("TX_COUPON_ERROR"));
		player.Run("tap COUPON_REF");
		Assert.Equal("TOTAL WON:\n\n25,000", Text("TX_COUPON_REFERIDOS_COIN"));
		Play.NoException();
	}

	[Fact]
	public void BackFromTheReferralCountTypesACouponAgain()
	{
		Player player = Play.Lobby();
		Coupons(player);
		Taps(player, "P_REFERIDOS", "COUPON_REF", "COUPON_BACK", "ICON_1", "ICON_2", "ICON_3");
		// Going back from the referral count closes COUPON_R5, and the typed icons fill the coupon
		// slots in order: the third slot shows ICON_3.
		Assert.Null(GameObject.Find("COUPON_R5"));
		Assert.Equal("ICON_3 (Instance)", Hub.MR_COUPON[2].sharedMaterial.name);
	}

	[Fact]
	public void SharingMyCodeWritesItsPictureAndHandsItToTheShareSheet()
	{
		Player player = Play.Lobby();
		Coupons(player);
		player.Run("tap COUPON_SHARE");
		player.Run("wait 2");
		string code = ObscuredPrefs.GetString("MICODEREF");
		Assert.Equal(Server.ReferralCode(ObscuredPrefs.GetString("USER_ID")), code);
		// The picture's renderers show one icon per part of the code, in the code's order.
		Assert.Equal(code.Split('-').Select(n => "ICON_" + int.Parse(n)), Hub.CAPTURADORA.GetComponent<CAPTURADORA>().MR_CODE_REF.Select(r => r.sharedMaterial.name));
		string picture = Path.Combine(Application.persistentDataPath, code + ".jpg");
		Assert.True(File.Exists(picture));
		// The last share request names the picture written in the data folder, as code plus .jpg.
		NativeShare shared = NativeShare.shared.Last();
		Assert.Equal(picture, shared.filePath);
		Assert.Equal("It is FREE!", shared.subject);
		Assert.Contains("my personal code", shared.body);
		Play.NoException();
	}

	[Fact]
	public void AfterMovingToAnotherAccountTheSharedPictureShowsThatAccountsCode()
	{
		// Set before both lobbies, so both folders sign in to the same Facebook account.
		Facebook("F5");
		Play.Lobby();
		string first = Application.persistentDataPath;
		Player player = Play.Lobby(null, Path.Combine(Path.GetDirectoryName(first), "data2"));
		player.Run("tap CAJERO_IRA_CONECTAR2");
		Collect(player);

		player = Play.Start(first);
		player.Wait(5);
		Coupons(player);
		player.Run("tap COUPON_SHARE");
		player.Run("wait 2");
		string before = ObscuredPrefs.GetString("MICODEREF");
		Taps(player, "CAJERO_IRA_INICIAL", "CAJERO_IRA_CONECTAR2");
		Collect(player);
		// Activating this device after reconnecting moves it to the account's user id, so the next
		// share shows a different code.
		Taps(player, "DEVICE_ACTIVAR", "HUB_MENU", "CAJERO_IRA_COUPON", "COUPON_SHARE");
		player.Run("wait 2");
		string code = ObscuredPrefs.GetString("MICODEREF");
		Assert.NotEqual(before, code);
		Assert.Equal(Server.ReferralCode(ObscuredPrefs.GetString("USER_ID")), code);
		Assert.Equal(code.Split('-').Select(n => "ICON_" + int.Parse(n)), Hub.CAPTURADORA.GetComponent<CAPTURADORA>().MR_CODE_REF.Select(r => r.sharedMaterial.name));
		Assert.Equal(Path.Combine(first, code + ".jpg"), NativeShare.shared.Last().filePath);
		Play.NoException();
	}

	// Signs in as a Facebook account of its own, so that tests do not meet on one.
	static void Facebook(string id, string name = "Alex", bool cancel = false)
	{
		// These are static fields: they stay set across restarts within a test until the next
		// call.
		FB.UserId = id;
		FB.FirstName = name;
		FB.Cancel = cancel;
	}

	[Fact]
	public void AGuestSigningInWithFacebookIsPaidOnceAndNamedInTheHeader()
	{
		Player player = Play.Lobby();
		Facebook("F1", "Alex", true);
		player.Run("tap CAJERO_IRA_CONECTAR2");
		player.Run("wait 2");
		// Even a cancelled sign-in leaves USER_CONECTADO at 2.
		Assert.Equal(2, ObscuredPrefs.GetInt("USER_CONECTADO"));
		// A cancelled sign-in offers to try again.
		Assert.Equal("INFO", Hub.MODO_POP);
		Facebook("F1");
		Collect(player);
		Assert.Equal("REGALO_FACE", Hub.MODO_POP);
		Collect(player);
		// The sign-in gift adds 10,000 to the seeded 10,000.
		Assert.Equal(20000, Balance);
		Assert.StartsWith("ALEX - Level", Text("TX_HEADER0"));
		Assert.Null(GameObject.Find("CAJERO_IRA_CONECTAR2"));
		Play.NoException();
	}

	[Fact]
	public void AFacebookPlayerWhoseSignInFailsChoosesInTheConnectPanel()
	{
		Play.Lobby();
		Facebook("F2", "Maria", true);
		// Marks the player as signed in to Facebook before the restart, so the restart tries
		// Facebook and, while it cancels, shows PANEL_CONECTAR.
		ObscuredPrefs.SetInt("USER_CONECTADO", 1);
		Player player = Play.Start(Application.persistentDataPath);
		player.Wait(5);
		Assert.NotNull(GameObject.Find("PANEL_CONECTAR"));
		// Neither a failed Facebook tap nor the exit button closes the panel.
		Taps(player, "LOGIN_FACEBOOK", "CAJERO_EXIT");
		Assert.NotNull(GameObject.Find("PANEL_CONECTAR"));
		Facebook("F2", "Maria");
		player.Run("tap LOGIN_FACEBOOK");
		player.Wait(1);
		Assert.Null(GameObject.Find("PANEL_CONECTAR"));
		Assert.Equal("Maria", ObscuredPrefs.GetString("USER_FB_first_name"));
		Assert.Equal(2, ObscuredPrefs.GetInt("SESION"));
		Play.NoException();
	}

	[Fact]
	public void AFacebookPlayerWhoCannotSignInMayPlayAsANewGuest()
	{
		Facebook("F6", "Maria");
		Player player = Play.Lobby();
		player.Run("tap CAJERO_IRA_CONECTAR2");
		Collect(player);
		// Kept to check that playing as a guest afterwards gets a new user id.
		string account = ObscuredPrefs.GetString("USER_ID");
		Facebook("F6", "Maria", true);
		player = Play.Start(Application.persistentDataPath);
		player.Wait(5);
		player.Run("tap LOGIN_INVITADO");
		player.Wait(1);
		Assert.Null(GameObject.Find("PANEL_CONECTAR"));
		Assert.Equal(2, ObscuredPrefs.GetInt("USER_CONECTADO"));
		Assert.NotEqual(account, ObscuredPrefs.GetString("USER_ID"));
		Assert.StartsWith("GUEST - Level", Text("TX_HEADER0"));
		Play.NoException();
	}

	[Fact]
	public void AnInviteIsPaidAndACancelledOneOffersToTryAgain()
	{
		Player player = Play.Lobby(() => ObscuredPrefs.SetInt("SESION", 2));
		Facebook("F3", "Alex", true);
		player.Run("tap EXIT_SALE");
		player.Run("wait 3");
		player.Run("tap FACE_INVITAR");
		player.Run("wait 3");
		Assert.Equal("FAIL_INVI", Hub.MODO_POP);
		Facebook("F3");
		Collect(player);
		Assert.Equal("REGALO_INVI", Hub.MODO_POP);
		Collect(player);
		// The invite gift adds 100,000 to the seeded 10,000, plus 100 VIP experience.
		Assert.Equal(110000, Balance);
		Assert.Equal(1, ObscuredPrefs.GetInt("INVITAR"));
		Assert.Equal(100, ObscuredPrefs.GetInt("EXP_VIP"));
		Play.NoException();
	}

	[Fact]
	public void TheAccountSignedInOnAnotherDeviceWaitsThereForActivation()
	{
		Facebook("F4");
		Player player = Play.Lobby();
		string first = Application.persistentDataPath, second = Path.Combine(Path.GetDirectoryName(first), "data2");
		player.Run("tap CAJERO_IRA_CONECTAR2");
		Collect(player);

		player = Play.Lobby(null, second);
		player.Run("tap CAJERO_IRA_CONECTAR2");
		Collect(player);
		// The second device to sign in to the account waits on PANEL_ACTIVO. Neither back nor exit
		// dismisses it.
		Assert.NotNull(GameObject.Find("PANEL_ACTIVO"));
		player.Run("back");
		player.Run("tap CAJERO_EXIT");
		Assert.NotNull(GameObject.Find("PANEL_ACTIVO"));
		player.Run("tap DEVICE_ACTIVAR");
		player.Wait(1);
		Assert.Null(GameObject.Find("PANEL_ACTIVO"));
		// Activation writes this device's id into the server's record for the user.
		Assert.Equal(ObscuredPrefs.GetString("DEVICE_ID"), Server.Users[ObscuredPrefs.GetString("USER_ID")].Device);

		player = Play.Start(first);
		player.Wait(5);
		// The first device, now no longer the active one, shows PANEL_ACTIVO on restart.
		Assert.NotNull(GameObject.Find("PANEL_ACTIVO"));
		Play.NoException();
	}
}
