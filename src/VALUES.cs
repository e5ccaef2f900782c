/*
 * The player's values: balance, biggest win, coins won, VIP points and tier, and the double XP
 * switch. Every change is saved at once through ObscuredPrefs and the lobby header is redrawn.
 * Links and the support e-mail open outside the game.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class VALUES : MonoBehaviour {
	/// <summary>
	/// VIP points needed for tiers 0 to 8, the same thresholds HUB.START_HUB gives its tier table.
	/// </summary>
	int[] VIP_PUNTOS = { 0, 1000, 2000, 6000, 15000, 50000, 100000, 500000, 1000000 };
	HUB HUB;

	/// <summary>
	/// Bets come in negative. Every positive amount also counts in the COIN_WON stat.
	/// </summary>
	public void CHANGE_BALANCE (long CANTIDAD) {
		ObscuredPrefs.SetLong ("BALANCE", ObscuredPrefs.GetLong ("BALANCE") + CANTIDAD);
		if (CANTIDAD > 0) {
			ObscuredPrefs.SetLong ("COIN_WON", ObscuredPrefs.GetLong ("COIN_WON") + CANTIDAD);
		}
		MIHUB ().UPDATE_HEADER ();
	}
	public void MAJOR_COIN (long GANADO) {
		if (GANADO > ObscuredPrefs.GetLong ("MAJOR")) {
			ObscuredPrefs.SetLong ("MAJOR", GANADO);
		}
	}
	/// <summary>
	/// Adds VIP points and climbs as many tiers as they reach. For example 1500 points at BRONZE
	/// (0) make SILVER (1). A promotion queues the VIP card.
	/// </summary>
	public void CHANGE_VIP (int PUNTOS) {
		ObscuredPrefs.SetInt ("EXP_VIP", ObscuredPrefs.GetInt ("EXP_VIP") + PUNTOS);
		bool SUBE = false;
		while (ObscuredPrefs.GetInt ("VIP") < 8 && ObscuredPrefs.GetInt ("EXP_VIP") >= VIP_PUNTOS [ObscuredPrefs.GetInt ("VIP") + 1]) {
			ObscuredPrefs.SetInt ("VIP", ObscuredPrefs.GetInt ("VIP") + 1);
			SUBE = true;
		}
		if (SUBE) {
			MIHUB ().StartCoroutine (MIHUB ().CARGAR_FULL ("VIP", true));
		}
		MIHUB ().UPDATE_HEADER ();
	}
	/// <summary>
	/// Double XP runs while TIME_XP2 is after HOY_TIME: EXP_MULTI is 2, otherwise 1 and an ended
	/// TIME_XP2 goes back to "null".
	/// </summary>
	public void COMPROBAR_XP2 () {
		if (ObscuredPrefs.GetString ("TIME_XP2") != "null" && System.DateTime.Parse (ObscuredPrefs.GetString ("TIME_XP2")) > System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))) {
			ObscuredPrefs.SetInt ("EXP_MULTI", 2);
		} else {
			ObscuredPrefs.SetInt ("EXP_MULTI", 1);
			ObscuredPrefs.SetString ("TIME_XP2", "null");
		}
	}
	/// <summary>
	/// VEGASTOWER is the other app, MARKET the store page and FACEBOOK the fan page. The real
	/// addresses are not in the project, so these are placeholders.
	/// </summary>
	public void URL (string CLAVE) {
		Application.OpenURL ("https://example.com/" + CLAVE.ToLower ());
	}
	public void EMAIL () {
		Application.OpenURL ("mailto:support@example.com?subject=" + System.Uri.EscapeDataString ("SUPPORT ID " + ObscuredPrefs.GetString ("USER_ID")));
	}
	HUB MIHUB () {
		if (HUB == null) {
			HUB = GameObject.Find ("SCRIPT").GetComponent<HUB> ();
		}
		return HUB;
	}
}
