/*
 * The game's link to its server (SERVIDOR). Awake loads the saved-values key and seeds what the
 * scene's own Awake and Start already parse: the clock HOY_TIME, the "null" dates and the machine
 * settings FREQ_<ID>. Start logs in (a new player as a guest, a Facebook player through Facebook,
 * with the connect panel when that fails), counts the session and opens the lobby. While the game
 * runs HOY_TIME and TIMEPLAY advance once a second, and every 5 seconds the tournament points are
 * sent and the server's ranking is shown on TOURNAMENT. HUB sends the coupon, referral, jackpot,
 * purchase, device and reconnect requests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class CONECT_BD : MonoBehaviour {
	public ANTIHACK ANTIHACK;
	public GameServer SERVIDOR = new GameServer ();
	/// <summary>
	/// True while the account plays on another device. PANEL_ACTIVO is up and Escape is ignored
	/// until ACTIVAR.
	/// </summary>
	public bool B_NOACTIVO = false;
	/// <summary>
	/// The login choice: 1 Facebook, 2 guest. The connect panel's buttons set it while the login
	/// waits on 0.
	/// </summary>
	public int CONECTAR_MODO = 0;
	HUB HUB;
	VALUES VALUES;
	bool CONECTADO = false;
	float FRACCION = 0f;
	int SEGUNDOS = 0;
	float PUNTOS_ENVIADOS = 0f;
	System.DateTime TORNEO_INICIO;

	void Awake () {
		ANTIHACK.CARGAR_ENCRI ();
		ObscuredPrefs.SetString ("HOY_TIME", SERVIDOR.Now.ToString ());
		foreach (string FECHA in new string[] { "BUY_TIME", "TIME_XP2", "TIME_BONUS", "TIME_DIARY" }) {
			if (ObscuredPrefs.GetString (FECHA) == string.Empty) {
				ObscuredPrefs.SetString (FECHA, "null");
			}
		}
		foreach (KeyValuePair<int, string> MAQUINA in SERVIDOR.Machines) {
			ObscuredPrefs.SetString ("FREQ_" + MAQUINA.Key, MAQUINA.Value);
		}
	}
	void Start () {
		HUB = GameObject.Find ("SCRIPT").GetComponent<HUB> ();
		VALUES = GameObject.Find ("VALUES").GetComponent<VALUES> ();
		StartCoroutine (ARRANCAR ());
	}
	/// <summary>
	/// Waits one frame so that every Start of the scene has run, then logs in. START_HUB reads
	/// SESION, so the session is counted before it.
	/// </summary>
	IEnumerator ARRANCAR () {
		yield return null;
		CONECTAR_MODO = ObscuredPrefs.GetInt ("USER_CONECTADO") == 1 ? 1 : 2;
		yield return StartCoroutine (CONECTAR ());
		if (CONECTADO == false) {
			HUB.conectar_panel ();
			while (CONECTADO == false) {
				CONECTAR_MODO = 0;
				while (CONECTAR_MODO == 0) {
					yield return null;
				}
				yield return StartCoroutine (CONECTAR ());
			}
			HUB.conectar_panel ();
		}
		ObscuredPrefs.SetInt ("SESION", ObscuredPrefs.GetInt ("SESION") + 1);
		VALUES.COMPROBAR_XP2 ();
		HUB.START_HUB ();
		HUB.abrir_puertas ();
		HUB.UPDATE_HEADER ();
		if (B_NOACTIVO) {
			HUB.NOACTIVO (true);
		}
	}
	void Update () {
		FRACCION += Time.deltaTime;
		while (FRACCION >= 1f) {
			FRACCION -= 1f;
			ObscuredPrefs.SetString ("HOY_TIME", System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME")).AddSeconds (1).ToString ());
			ObscuredPrefs.SetInt ("TIMEPLAY", ObscuredPrefs.GetInt ("TIMEPLAY") + 1);
			if (CONECTADO && HUB.CARTELES_HUB.NEXTTOURNAMENT.NEXT_T_TIME1 <= 0) {
				TORNEOS ();
			}
			if (CONECTADO && ++SEGUNDOS % 5 == 0) {
				RANKING ();
			}
		}
	}
	/// <summary>
	/// Logs in with CONECTAR_MODO. A Facebook sign-in that fails or is cancelled changes nothing
	/// and leaves CONECTADO as it was. The first Facebook login of a guest opens the REGALO_FACE
	/// pop-up, which pays when it closes. A gift waiting on the server opens the REGALO pop-up,
	/// which pays the coins or starts the double XP when it closes.
	/// </summary>
	IEnumerator CONECTAR () {
		string FACEBOOK = "0", NOMBRE = string.Empty;
		if (CONECTAR_MODO == 1) {
			yield return StartCoroutine (HUB.FACEBOOK_MIO.CONECTAR_FACEBOOK ());
			if (HUB.FACEBOOK_MIO.ID_FACEBOOK == "0") {
				yield break;
			}
			FACEBOOK = HUB.FACEBOOK_MIO.ID_FACEBOOK;
			NOMBRE = HUB.FACEBOOK_MIO.NOMBRE_FACEBOOK;
		}
		GameServer.User USUARIO = SERVIDOR.Login (ObscuredPrefs.GetString ("USER_ID"), DISPOSITIVO (), FACEBOOK, NOMBRE);
		// Another account has another referral code, fetched again when it is needed.
		if (USUARIO.Id != ObscuredPrefs.GetString ("USER_ID")) {
			ObscuredPrefs.DeleteKey ("MICODEREF");
		}
		bool REGALO = CONECTAR_MODO == 1 && ObscuredPrefs.GetInt ("USER_CONECTADO") == 2;
		ObscuredPrefs.SetString ("USER_ID", USUARIO.Id);
		ObscuredPrefs.SetString ("USER_FB_first_name", USUARIO.Name);
		ObscuredPrefs.SetInt ("USER_CONECTADO", CONECTAR_MODO);
		B_NOACTIVO = USUARIO.Device != DISPOSITIVO ();
		JACKPOT ();
		if (SERVIDOR.JackpotCoins > 0) HUB.JACKPOT ();
		TORNEOS ();
		CONECTADO = true;
		RANKING ();
		string[] REGALO_SERVIDOR = SERVIDOR.TakeGift (USUARIO.Id);
		if (REGALO_SERVIDOR != null) {
			ObscuredPrefs.SetString ("REGALO_TEXTO", REGALO_SERVIDOR [0]);
			ObscuredPrefs.SetString ("REGALO_TIPO", REGALO_SERVIDOR [1]);
			ObscuredPrefs.SetLong ("REGALO_VARIABLE", long.Parse (REGALO_SERVIDOR [2]));
			HUB.StartCoroutine (HUB.CARGAR_POP ("REGALO", "A GIFT FOR YOU!", REGALO_SERVIDOR [0], "COLLECT", true, false));
		}
		if (REGALO) {
			HUB.StartCoroutine (HUB.CARGAR_POP ("REGALO_FACE", "WELCOME!", "THANKS FOR CONNECTING WITH FACEBOOK. 10,000 <ICON>A</ICON> ARE YOURS!", "COLLECT", true, false));
		}
	}
	/// <summary>
	/// Connects the player with Facebook (the guest's connect buttons, the Facebook avatar and the
	/// INFO pop-up lead here), then hides the spinner and redraws the header. When Facebook does
	/// not answer with a player, the INFO pop-up offers to try again.
	/// </summary>
	public IEnumerator RECONECTAR () {
		HUB.loading (true);
		CONECTAR_MODO = 1;
		yield return StartCoroutine (CONECTAR ());
		HUB.loading (false);
		if (HUB.FACEBOOK_MIO.ID_FACEBOOK == "0") {
			HUB.StartCoroutine (HUB.CARGAR_POP ("INFO", "FACEBOOK", "COULD NOT CONNECT WITH FACEBOOK. DO YOU WANT TO TRY AGAIN?", "TRY AGAIN", true, false));
		}
		if (B_NOACTIVO) {
			HUB.NOACTIVO (true);
		}
	}
	/// <summary>
	/// Makes this device the account's device.
	/// </summary>
	public IEnumerator ACTIVAR () {
		yield return null;
		SERVIDOR.Activate (ObscuredPrefs.GetString ("USER_ID"), DISPOSITIVO ());
		B_NOACTIVO = false;
		HUB.NOACTIVO (false);
	}
	public void cerrarsesion () {
		SERVIDOR.Logout (ObscuredPrefs.GetString ("USER_ID"));
	}
	/// <summary>
	/// Reports the win. The server records this player as the last winner and starts a new pool,
	/// and the lobby shows the winner banner.
	/// </summary>
	public IEnumerator JACKPOT_GANADOR () {
		yield return null;
		SERVIDOR.JackpotWon (ObscuredPrefs.GetString ("USER_ID"), ObscuredPrefs.GetInt ("USER_AVATAR"));
		JACKPOT ();
		HUB.JACKPOT ();
	}
	/// <summary>
	/// The coupon panel waits on these while its YIELD indicator shows. Codes are icon numbers,
	/// "NN-NN-NN" for coupons and "NN-NN-NN-NN-NN" for referral codes.
	/// </summary>
	public IEnumerator CHECK_COUPON (string CODIGO) {
		yield return null;
		long MONEDAS;
		string RESPUESTA = SERVIDOR.RedeemCoupon (ObscuredPrefs.GetString ("USER_ID"), CODIGO, out MONEDAS);
		RESULTADO (RESPUESTA, MONEDAS, "THIS COUPON WAS ALREADY USED");
	}
	public IEnumerator CHECK_COUPON_REF (string CODIGO) {
		yield return null;
		long MONEDAS;
		string RESPUESTA = SERVIDOR.RedeemReferral (ObscuredPrefs.GetString ("USER_ID"), CODIGO, out MONEDAS);
		RESULTADO (RESPUESTA, MONEDAS, "YOU ALREADY USED A FRIEND'S CODE");
	}
	/// <summary>
	/// Stores the referral count and pays the friends that joined since the last check.
	/// </summary>
	public IEnumerator CHECK_MISREF () {
		yield return null;
		long MONEDAS;
		ObscuredPrefs.SetInt ("REFERIDOS", SERVIDOR.CollectReferrals (ObscuredPrefs.GetString ("USER_ID"), out MONEDAS));
		if (MONEDAS > 0) {
			VALUES.CHANGE_BALANCE (MONEDAS);
			HUB.COUPON_ERROR ("REFERRED FRIENDS: " + ObscuredPrefs.GetInt ("REFERIDOS") + "\n" + MONEDAS.ToString ("N0") + " <ICON>A</ICON> WERE ADDED TO YOUR BALANCE");
		} else {
			HUB.COUPON_ERROR ("REFERRED FRIENDS: " + ObscuredPrefs.GetInt ("REFERIDOS") + "\nSHARE YOUR CODE TO WIN MORE COINS");
		}
	}
	public IEnumerator CHECK_YOURCODE_REF () {
		yield return null;
		ObscuredPrefs.SetString ("MICODEREF", SERVIDOR.ReferralCode (ObscuredPrefs.GetString ("USER_ID")));
	}
	/// <summary>
	/// Buys coin tier TIER (1 to 6, the shop's order) on the server. Only a paid order credits the
	/// tier's coins and VIP points.
	/// </summary>
	public void COMPRA (int TIER) {
		if (SERVIDOR.Purchase (ObscuredPrefs.GetString ("USER_ID"), TIER)) {
			VALUES.CHANGE_BALANCE (HUB.CARTELERIA.MONEDAS_TIER (TIER - 1));
			VALUES.CHANGE_VIP (HUB.CARTELERIA.VP [TIER - 1]);
		} else {
			Debug.Log ("COMPRA NO PAGADA TIER_" + TIER);
		}
	}
	void RESULTADO (string RESPUESTA, long MONEDAS, string USADO) {
		switch (RESPUESTA) {
		case "OK":
			VALUES.CHANGE_BALANCE (MONEDAS);
			HUB.COUPON_ERROR ("CONGRATULATIONS!\n" + MONEDAS.ToString ("N0") + " <ICON>A</ICON> WERE ADDED TO YOUR BALANCE");
			break;
		case "USED":
			HUB.COUPON_ERROR (USADO);
			break;
		case "OWN":
			HUB.COUPON_ERROR ("THIS IS YOUR OWN CODE");
			break;
		default:
			HUB.COUPON_ERROR ("INVALID CODE");
			break;
		}
	}
	/// <summary>
	/// The jackpot pool (start time, base, coins a second) and its last winner.
	/// </summary>
	void JACKPOT () {
		ObscuredPrefs.SetString ("JACKPOT_1_TIME", SERVIDOR.JackpotStart.ToString ());
		ObscuredPrefs.SetLong ("JACKPOT_1_BASE", SERVIDOR.JackpotBase);
		ObscuredPrefs.SetLong ("JACKPOT_1_INC", SERVIDOR.JackpotIncrement);
		ObscuredPrefs.SetString ("JACKPOT_1_GANADOR_NAME", SERVIDOR.JackpotName);
		ObscuredPrefs.SetLong ("JACKPOT_1_GANADOR_COIN", SERVIDOR.JackpotCoins);
		ObscuredPrefs.SetString ("JACKPOT_1_GANADOR_FACEBOOK", SERVIDOR.JackpotFacebook);
		ObscuredPrefs.SetInt ("JACKPOT_1_GANADOR_AVATAR", SERVIDOR.JackpotAvatar);
	}
	void TORNEOS () {
		NEXTTOURNAMENT NEXT = HUB.CARTELES_HUB.NEXTTOURNAMENT;
		System.DateTime[] INICIO = SERVIDOR.TournamentStarts ();
		NEXT.NEXT_T_NAME1 = SERVIDOR.TournamentName (INICIO [0]);
		NEXT.NEXT_T_NAME2 = SERVIDOR.TournamentName (INICIO [1]);
		NEXT.SPECIAL_T_NAME = SERVIDOR.TournamentNames [2];
		NEXT.NEXT_T_TIME1 = (int)(INICIO [0] - SERVIDOR.Now).TotalSeconds;
		NEXT.NEXT_T_TIME2 = (int)(INICIO [1] - SERVIDOR.Now).TotalSeconds;
		NEXT.SPECIAL_T_TIME = (int)(INICIO [2] - SERVIDOR.Now).TotalSeconds;
		if (HUB.CARTELES_HUB.MOSTRADO_NEXT == false) {
			HUB.TORNEO ();
		}
	}
	/// <summary>
	/// Sends the tournament points that the machines added since the last send and shows the
	/// answer: the qualifying points (START) or the rank with the rows around it (RANKING). When
	/// the tournament shown before has ended, a player who finished in the prizes is shown the final
	/// rank and gets the TORNEO card with the prize that TOURNAMENT computes; the new tournament
	/// shows at the next send.
	/// </summary>
	void RANKING () {
		TOURNAMENT T = HUB.TOURNAMENT;
		float PUNTOS = HUB.MECANIC_SLOT.PUNTOS_TORNEO - PUNTOS_ENVIADOS;
		PUNTOS_ENVIADOS += PUNTOS;
		GameServer.Standing YO = SERVIDOR.Tournament (ObscuredPrefs.GetString ("USER_ID"), PUNTOS);
		GameServer.Standing FIN = YO.Start != TORNEO_INICIO ? SERVIDOR.Result (ObscuredPrefs.GetString ("USER_ID"), TORNEO_INICIO) : null;
		TORNEO_INICIO = YO.Start;
		if (FIN != null && FIN.Position > 0) {
			MOSTRAR (FIN);
			ObscuredPrefs.SetInt ("L_TORNEO", ObscuredPrefs.GetInt ("L_TORNEO") + (FIN.Position <= 10 ? 1 : 0));
			HUB.MECANIC_SLOT.LOGROS.REFRESCARTORNEO (false);
			int PREMIO = int.Parse (T.PREMIO_CELDA (FIN.Position), System.Globalization.NumberStyles.AllowThousands);
			if (PREMIO > 0) {
				HUB.CARTEL_TORNEO_POS (FIN.Position);
				HUB.CARTEL_TORNEO (PREMIO);
			}
			return;
		}
		MOSTRAR (YO);
	}
	/// <summary>
	/// Puts a standing into TOURNAMENT's fields, the four rows as TOURNAMENT places the player
	/// among them (first row, second row, last row when last, else third), then loads the panel.
	/// </summary>
	void MOSTRAR (GameServer.Standing YO) {
		TOURNAMENT T = HUB.TOURNAMENT;
		T.TIEMPO_REFRESCO = Time.time;
		T.VAR_NAME = YO.Name;
		T.VAR_MULTI = YO.Multi;
		T.VAR_TIME = YO.Seconds;
		T.VAR_PLAYER = YO.Players;
		if (YO.Position == 0) {
			T.PUNTOS_START = YO.Points;
			T.ESTADO ("START");
		} else {
			T.VAR_YO_POS = YO.Position;
			T.VAR_YO_PUNTOS = YO.Points;
			int FILA = YO.Position == 1 ? 1 : YO.Position == 2 ? 2 : YO.Position == YO.Players ? 4 : 3;
			for (int i = 0; i < 4; i++) {
				GameServer.Entrant OTRO = SERVIDOR.Rank (YO.Start, YO.Position - FILA + 1 + i);
				T.OTRO_NAME [i] = OTRO == null ? string.Empty : OTRO.Name;
				T.OTRO_PUNTOS [i] = OTRO == null ? 0f : OTRO.Points;
				T.OTRO_AVATAR [i] = OTRO == null ? 0 : OTRO.Avatar;
			}
			T.ESTADO ("RANKING");
		}
		T.StartCoroutine (T.CARGARRANK (true));
	}
	/// <summary>
	/// An id made once for this installation and kept in the saved values.
	/// </summary>
	string DISPOSITIVO () {
		if (ObscuredPrefs.GetString ("DEVICE_ID") == string.Empty) {
			ObscuredPrefs.SetString ("DEVICE_ID", System.Guid.NewGuid ().ToString ("N"));
		}
		return ObscuredPrefs.GetString ("DEVICE_ID");
	}
}
