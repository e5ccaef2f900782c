/*
 * Turns every screen tap into a menu, shop, pop-up or room action, and animates the player into
 * and out of slot and poker machines. Update reads the Escape key, refreshes the sale countdown
 * once a second, and turns a press and release into a SHORT or LONG click for C_CLICK. C_CLICK
 * casts a ray from the 2D hub camera first and from the 3D lobby camera only if that misses, then
 * acts on the collider name, or on its parts split at '_' when the object is tagged "split".
 * Full-screen cards go through CARGAR_FULL, which shows one at a time using ESTANDO_EN_FULL and
 * CARTEL_TEMP; small pop-ups go through CARGAR_POP and QUITAR_POP and are keyed by MODO_POP. Menu
 * panels share PANEL_ACTUAL so that at most one is open, and START_HUB must run before anything
 * that reads VALUES or the VIP tables.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
public class HUB : MonoBehaviour {
	public CARTEL_INGAME CARTEL_INGAME;
	public Facebook_mio FACEBOOK_MIO;
	public Camera CAPTURADORA;
	public SONIDO SONIDO;
	public DEBUG_BETA DEBUG_BETA;
	public TIMEAPP TIMEAPP;
	public IAPP_CREATE IAPP_CREATE;
	public TOURNAMENT TOURNAMENT;
	public ADS_MEDIA ADS_MEDIA;
	public CONECT_BD CONECT_BD;
	public CARTELES_HUB CARTELES_HUB;
	public ANI_MONEDAS ANI_MONEDAS;
	/// <summary>
	/// Shared easing curve for the zooms, the pop-up slides and the elevator slide, and it is also
	/// handed to LOBBY_MOVE when the lobby turns toward a room. Loops sample it with time running
	/// from 0 to just past 1.
	/// </summary>
	public AnimationCurve ZOOM_IN;
	/// <summary>
	/// CURVA_FULL gives the x position of a full-screen card as it slides in, and CURVA_FULL2 gives
	/// its y position as it slides out.
	/// </summary>
	public AnimationCurve CURVA_FULL;
	public AnimationCurve CURVA_FULL2;
	public GameObject LOBBY_HUB;
	public Drag LOBBY_MOVE;
	public TextBox TX_BALANCE;
	public TextBox TX_BALANCE2;
	/// <summary>
	/// Looked up by name in START_HUB. Its null value is also the guard that makes START_HUB run
	/// only once.
	/// </summary>
	private VALUES VALUES;
	public TextBox TX_LEVEL;
	public TextBox TX_LEVEL2;
	public KENO_CS KENO_C;
	public RULETA_CS RULETA_C;
	public GameObject RULETA_GO;
	/// <summary>
	/// Set to true when most pop-ups close, and also when an ADSXL pop-up is refused because no
	/// video is loaded. Nothing in this class reads or clears it.
	/// </summary>
	public bool ESPERANDORESPUESTA = false;
	/// <summary>
	/// True selects the three-icon coupon code and false the five-icon referral code. It decides
	/// the icon limit in C_CLICK and the number COUPON_CHECK waits for.
	/// </summary>
	public bool MODO_COUPON = false;
	public BONUS_XL BONUS_XL_C;
	public CREATE_MAQ CREATE_MAQ;
	/// <summary>
	/// Slots 0 to 2 show the icons picked for a coupon code. Slots 3 to 7 show the icons picked for
	/// a referral code.
	/// </summary>
	public MeshRenderer[] MR_COUPON;
	public MECANIC_SLOT MECANIC_SLOT;
	public CARTELERIA CARTELERIA;
	public Camera C_HUB, C_3D, C_3D2;
	public GameObject GO_3D;
	public Camera C_SLOT;
	/// <summary>
	/// While true, the hub buttons for the piggy bank, VIP, shop, boost and menu ignore taps.
	/// WELCOME_FREE clears it.
	/// </summary>
	public bool BLOCK_MENUS = false;
	/// <summary>
	/// Field of view of C_3D, saved when entering a machine. The zoom coroutines lerp between it
	/// and 7.
	/// </summary>
	private float MIVIEW_3D;
	public GameObject BLOQUEADOR_FULL;
	/// <summary>
	/// Set by BLOCK_KENO so that Escape can send the keno room back to lobby mode.
	/// </summary>
	private bool ENKENO = false;
	/// <summary>
	/// The full-screen card being shown or animated, or null when there is none. CARGAR_FULL waits
	/// for it to clear before showing the next card, and Escape and many taps compare it against
	/// specific cards.
	/// </summary>
	private GameObject CARTEL_TEMP;
	public GameObject FACEBOOK_FULL, WELCOME_FULL, SALE_FULL, TORNEO_FULL, RATE_FULL, OUT_FULL, VIP_FULL, SALEDIARY_FULL, XL_FULL, GOLDUP_FULL, CERDITO_FULL, RULETA_FULL, INVITAR_FULL, JACKPOT_FULL, NEWAPP_FULL;
	public SpriteRenderer SR_VIP_FULL;
	public TextBox TX_VIP_FULL, TX_SALE_TIME_FULL, TX_SALE_OFERTA_FULL, TX_SALED_TIME_FULL, TX_SALED_OFERTA_FULL, TX_SALE_HUB, TX_GOLDUP_FULL, TX_CERDITO_FULL, TX_CERDITO_FULL2, TX_JACKPOT_FECHA_FULL, TX_JACKPOT_NAME_FULL, TX_JACKPOT_COIN_FULL;
	/// <summary>
	/// SACANDO_FULL is true while a card slides in or out. ESTANDO_EN_FULL stays true from the
	/// start of a show until its close finishes, so later show requests wait in turn.
	/// </summary>
	public bool SACANDO_FULL, ESTANDO_EN_FULL;
	public GameObject SALE_HUB;
	public SpriteRenderer FONDO_FULL;
	public GameObject[] CHECK_ON;
	/// <summary>
	/// Built from the tapped icons as two-digit numbers joined by hyphens, for example "07-12-03".
	/// </summary>
	public string CODE_CUPON;
	/// <summary>
	/// PANEL_ACTUAL is the single open menu panel, or null when none is open. Most open handlers
	/// check it for null, and the CAJERO_IRA_* handlers swap it for another panel.
	/// </summary>
	public GameObject PANEL_INICIAL, PANEL_TIENDA, PANEL_TIENDACOIN, PANEL_TIENDABOOST, PANEL_FREE, PANEL_MENU, PANEL_VIP, PANEL_LOGROS, PANEL_COUPON, PANEL_AVATAR, PANEL_MARCO, PANEL_CONECTAR, PANEL_CONECTAR2, PANEL_HEADER, PANEL_LOADING, PANEL_ACTIVO, PANEL_ACTUAL;
	/// <summary>
	/// Tracks whether the BACK button or the EXIT button is showing, so MOSTRARBACK only swaps them
	/// when the state changes.
	/// </summary>
	private bool back_st = false;
	public Material M_invisible;
	public TextBox[] TX_VIP_ARR;
	public GameObject BARRA_VIP;
	public GameObject UPGOLD, NOUPGOLD, MATRIZ, COUPON_R3, COUPON_R5, COUPON_CODES, COUPON_REF, COUPON_MENSAJE, YIELD;
	public TextBox[] TX_INAPP_COIN, TX_INAPP_COIN_ANTES;
	public TextBox TX_COUPON_REFERIDOS, TX_COUPON_REFERIDOS_COIN;
	public TextBox[] TX_INAPP_PRICE;
	public TextBox TX_CERDITO, TX_CERDITO_OFFERT, TX_POS_FULL, TX_COUPON_ERROR, TX_COIN_FULL, TX_COIN_FULL2, TX_STATS, TX_ID, TX_MULTI;
	public GameObject GO_MULTI, GO_DESCUENTO;
	public GameObject PANEL_VIPINFO;
	private long balance = -1;
	private int denom = -1;
	/// <summary>
	/// Gathers deltaTime until one second has passed. Starting at 1 makes the first Update refresh
	/// the sale countdown at once.
	/// </summary>
	private float FRACCION = 1f;
	public GameObject LOBBY_G, BOTTON, MAQ_G, BLOQUEADOR, POP_GO, POP_GO_BACK, POP_GO_SOMBRA;
	public TextBox POP_TX_TITULO, POP_TX_MSG, POP_TX_BOTON;
	public GameObject GIRO_LOADING;
	/// <summary>
	/// Set when the pointer drifts more than 20 px sideways while held. Entering a machine is
	/// skipped when it is set.
	/// </summary>
	public bool MOVIDO = false;
	/// <summary>
	/// The key of the pop-up on screen. QUITAR_POP sets it to the string "null" to mean none, and
	/// Escape checks against that string.
	/// </summary>
	public string MODO_POP;
	/// <summary>
	/// TORNEO_COIN_PENDIENTE holds the tournament prize waiting to be claimed, and the VIP bonus is
	/// added to it when the TORNEO card shows. pos_temp holds the ranking position shown on that
	/// card.
	/// </summary>
	private int TORNEO_COIN_PENDIENTE, pos_temp;
	public int WIN_VIDEO_PENDIENTE;
	/// <summary>
	/// MAQ is true from the moment a machine entry starts until saliramaq finishes. POKER marks the
	/// machine as a poker machine.
	/// </summary>
	public bool MAQ = false, POKER;
	/// <summary>
	/// MODO_COUPON_NUMBER counts the icons entered so far for the code being built.
	/// </summary>
	int decimas, MODO_COUPON_NUMBER, segundos;
	/// <summary>
	/// Press position in screen pixels, stored by guardar. Only pos_x is compared afterwards.
	/// </summary>
	int pos_x, pos_y;
	/// <summary>
	/// Time.time at the moment of the press, used to tell a short tap from a long one.
	/// </summary>
	float temps;
	private bool ASCENSOR_VISIBLE;
	/// <summary>
	/// Stops a reward from being paid twice. It is cleared whenever a pop-up opens or a tournament
	/// card is queued, and set when the reward is paid.
	/// </summary>
	private bool UNCLIK;
	public GameObject BOTONERA_ASCENSOR;
	/// <summary>
	/// Both arrays are indexed by the VIP level, 0 to 8.
	/// </summary>
	public Sprite[] S_VIP, T_VIP;
	public SpriteRenderer TARJETA, VIP_MENU;
	/// <summary>
	/// The VIP tiers must be filled before CARGARVIP or the VIP card read them. METHOD_ADD_VIP also
	/// sets the card sprites for the player's current level as it goes.
	/// </summary>
	public void START_HUB(){
		if (VALUES == null) {
			VALUES = GameObject.Find ("VALUES").GetComponent<VALUES> ();
			// Arguments are the tier id, the VIP points needed, the name, the credit percent, the
			// bonus percent and the tournament percent. For example GOLD needs 2000 points and
			// gives +10%, +25% and +50%.
			METHOD_ADD_VIP(0, 0, "BRONZE", 0, 0,0);
			METHOD_ADD_VIP(1, 1000, "SILVER", 5, 10,25);
			METHOD_ADD_VIP(2, 2000, "GOLD", 10, 25,50);
			METHOD_ADD_VIP(3, 6000, "SAPPHIRE", 30, 50,75);
			METHOD_ADD_VIP(4, 15000, "EMERALD", 50, 100,100);
			METHOD_ADD_VIP(5, 50000, "RUBY", 60, 200,125);
			METHOD_ADD_VIP(6, 100000, "DIAMOND", 75, 300,150);
			METHOD_ADD_VIP(7, 500000, "BLACK DIAMOND", 100, 400,175);
			METHOD_ADD_VIP(8, 1000000, "MYSTIC DIAMOND", 150, 500,250);
			MAQ = false;
			CARTELES_HUB.START_CARTELES();
			GIRO_LOADING.SetActive (false);
			VALUES.COMPROBAR_XP2 ();
			CICLO_BOMBARDEO ();
		}
	}
	/// <summary>
	/// Pays the prize into the balance, records it as the biggest win, plays the mega-win message
	/// and reports the win to the server. It then fills the jackpot card with today's UTC date as
	/// MM-dd-yyyy, the player's name and the amount, and queues the card.
	/// </summary>
	public void GANAR_JACKPOT(long ganas){
		VALUES.CHANGE_BALANCE (ganas);
		VALUES.MAJOR_COIN (ganas);
		StartCoroutine (CARTEL_INGAME.M_MEGAWIN(ganas, true));
		StartCoroutine (CONECT_BD.JACKPOT_GANADOR());
		TX_JACKPOT_FECHA_FULL.MI_SetText ("GENERAL", System.DateTime.UtcNow.ToString ("MM-dd-yyyy"));
		// Names longer than 18 characters are cut to their first 15, so a 20-character name shows
		// 15 characters. Shorter names are shown whole in upper case.
		if (ObscuredPrefs.GetString ("USER_FB_first_name").Length > 18) {
			Debug.Log ("recortar");
			string tempname = ObscuredPrefs.GetString ("USER_FB_first_name");
			tempname = tempname.Substring (0, 15);
			Debug.Log ("tempname" + tempname);
			TX_JACKPOT_NAME_FULL.MI_SetText ("GENERAL", tempname.ToUpper ());
		} else {
			TX_JACKPOT_NAME_FULL.MI_SetText ("GENERAL", ObscuredPrefs.GetString ("USER_FB_first_name").ToUpper());
		}
		// The "n0" format groups thousands with no decimals, so 1500000 shows as 1,500,000 under a
		// culture that uses commas.
		TX_JACKPOT_COIN_FULL.MI_SetText ("GENERAL", ganas.ToString ("n0"));
		StartCoroutine (CARGAR_FULL ("JACKPOT", true));
	}
	public void JACKPOT(){
		// Shows the last jackpot winner from the name, coins, Facebook id and avatar stored in
		// prefs.
		StartCoroutine (CARTELES_HUB.JACKPOT_WIN (ObscuredPrefs.GetString ("JACKPOT_1_GANADOR_NAME"), ObscuredPrefs.GetLong ("JACKPOT_1_GANADOR_COIN"), ObscuredPrefs.GetString ("JACKPOT_1_GANADOR_FACEBOOK"), ObscuredPrefs.GetInt ("JACKPOT_1_GANADOR_AVATAR")));
	}
	public void TORNEO(){
		CARTELES_HUB.TOURNAMENT_NEXT ();
	}
	/// <summary>
	/// Runs only when the stored session count is above 2. It first builds or refreshes the timed
	/// sale, then queues the sale card unless the multiplier is 1, then picks one extra card from
	/// the session number modulo 5. Each CARGAR_FULL(..., true) waits for the card before it to
	/// close, so the cards appear one after another. For example, session 10 gives 10 % 5 = 0, so a
	/// player below VIP 2 sees the sale and then GOLDUP.
	/// </summary>
	private void CICLO_BOMBARDEO(){
		
		if (ObscuredPrefs.GetInt ("SESION") > 2) {
			CONSTRUIR_SALE ();

			if (ObscuredPrefs.GetFloat ("BUY_MULTI") != 1 && ESTANDO_EN_FULL == false) {
				StartCoroutine (CARGAR_FULL ("SALE", true));
			}

			if ((ObscuredPrefs.GetInt ("SESION") % 5) == 0 && ObscuredPrefs.GetInt ("VIP") < 2) {
				StartCoroutine (CARGAR_FULL ("GOLDUP", true));
			}
			if ((ObscuredPrefs.GetInt ("SESION") % 5) == 2) {
				// CERDITO returns how far the piggy-bank total is above its base, in percent. The
				// card only appears when that is more than 50%.
				float temp_subida = CERDITO ();
				Debug.Log ("temp_subida" + temp_subida);
				if (temp_subida > 50) {
					StartCoroutine (CARGAR_FULL ("CERDITO", true));
				}
			}
			if ((ObscuredPrefs.GetInt ("SESION") % 5) == 3 && ObscuredPrefs.GetInt ("INVITAR") == 0) {
				StartCoroutine (CARGAR_FULL ("INVITAR", true));
			}
		}
	}
	/// <summary>
	/// Tier tables indexed 0 to 8 and filled by METHOD_ADD_VIP. VIP_TORNEOS is public, and the
	/// TORNEO card also reads it for the prize bonus.
	/// </summary>
	int[] VIP_PUNTOS = new int[9], VIP_CREDITOS = new int[9], VIP_BONUS = new int[9];
	public int[] VIP_TORNEOS = new int[9];
	string[] VIP_NAME = new string[9];
	private void METHOD_ADD_VIP(int id, int puntos,string name,int creditos,int bonus,int torneo){
		VIP_PUNTOS [id] = puntos;
		VIP_NAME [id] = name;
		VIP_CREDITOS [id] = creditos;
		VIP_BONUS [id] = bonus;
		VIP_TORNEOS [id] = torneo;
		// Only the tier equal to the stored VIP level changes the card and menu sprites.
		if (id == ObscuredPrefs.GetInt ("VIP")) {
			TARJETA.sprite = T_VIP [id];
			VIP_MENU.sprite = S_VIP [id];
		}
	}
	/// <summary>
	/// Escape is handled only after the tutorial (TUTO above 1) and while the connection object is
	/// not marked inactive.
	/// </summary>
	void Update () {
		// codigos de back processos
		if (Input.GetKeyDown (KeyCode.Escape) && ObscuredPrefs.GetInt ("TUTO") > 1 && CONECT_BD.B_NOACTIVO == false) {
			// When a card or pop-up is open, Escape only closes it, and the rest of the chain is
			// skipped. Pop-ups other than FAIL_INVI, NEWMAQ and MAQBLOCK stay open.
			if (CARTEL_TEMP != null || MODO_POP != "null") {
				if (CARTEL_TEMP == OUT_FULL) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}
				if (CARTEL_TEMP == SALE_FULL ) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}
				if (CARTEL_TEMP == VIP_FULL ) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}
				if (CARTEL_TEMP == SALEDIARY_FULL ) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}
				if (CARTEL_TEMP == XL_FULL ) {
					// On the XL card, Escape acts like FULL_XL. It closes the card and spins the
					// bonus wheel in mode 1, but only when the wheel reports that it is ready.
					if (BONUS_XL_C == null) {
						BONUS_XL_C = GameObject.Find ("ROOM_XL(Clone)").GetComponent ("BONUS_XL") as BONUS_XL;
					}
					if (BONUS_XL_C.ISREADY ()) {
						Debug.Log ("HOLAAA");
						StartCoroutine (CARGAR_FULL ("XL", false));
						StartCoroutine (BONUS_XL_C.SPIN (1));
					}
				}
				if (CARTEL_TEMP == RATE_FULL ) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}
				if (CARTEL_TEMP == GOLDUP_FULL ) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}
				if (CARTEL_TEMP == CERDITO_FULL ) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}
				if (CARTEL_TEMP == RULETA_FULL ) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}
				if (CARTEL_TEMP == JACKPOT_FULL ) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}
				if (CARTEL_TEMP == INVITAR_FULL ) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}
				if (CARTEL_TEMP == NEWAPP_FULL ) {
					StartCoroutine (CARGAR_FULL ("NOSE", false));
				}

				if (MODO_POP == "FAIL_INVI") {
					StartCoroutine (QUITAR_POP ("FAIL_INVI", false));
				}
				if (MODO_POP == "NEWMAQ") {
					StartCoroutine (QUITAR_POP ("NEWMAQ", false));
				}
				if (MODO_POP == "MAQBLOCK") {
					StartCoroutine (QUITAR_POP ("MAQBLOCK", false));
				}
			} else if (BLOQUEADOR.activeInHierarchy == false) {
				if (PANEL_ACTUAL != null) {
					SONIDO.SONAR (10);
					CARTELERIA.OCULTAR_CARTEL ("CAJERO");
					StartCoroutine (resetando_pantalla ());
				} else if (MAQ) {
					// Poker is left only while no DATA_MACHINE/BLOCK object exists. Otherwise
					// sound 20 plays and the player stays.
					if (POKER) {
						if (GameObject.Find ("DATA_MACHINE/BLOCK") == null) {
							StartCoroutine (saliramaq ());
						} else {
							SONIDO.SONAR (20);
						}
					} else {
						// Autoplay is stopped first. The slot is left only when it is not
						// spinning, not blocked and not showing a message, so a second Escape may
						// be needed.
						MECANIC_SLOT.AUTOPLAY_M ();
						if (MECANIC_SLOT.GIRANDO == false && MECANIC_SLOT.BLOCK_SPIN == false && MECANIC_SLOT.BLOCK_MAQ == false && MECANIC_SLOT.MOSTRANDO_CARTEL == false) {
							StartCoroutine (saliramaq ());
						}
					}
				} else if (ENKENO) {
					ENKENO = false;
					StartCoroutine (KENO_C.PASAR_MODO_LOBBY ());
				} else if (KENO_C != null) {
					if (KENO_C.ENRONDA == false) {
						StartCoroutine (CARGAR_POP ("EXIT_APP", "EXIT","ARE YOU SURE YOU WANT TO EXIT?","YES, EXIT THE APP", true, false));
					}
				} else {
					StartCoroutine (CARGAR_POP ("EXIT_APP", "EXIT","ARE YOU SURE YOU WANT TO EXIT?","YES, EXIT THE APP", true, false));
				}
			}
		}
		// Once per second the timed sale is checked. The time left is BUY_TIME minus HOY_TIME,
		// both stored timestamps parsed with DateTime.Parse, and the device clock is not read.
		FRACCION += Time.deltaTime;
		if (FRACCION >= 1) {
			FRACCION = 0;
			if (ObscuredPrefs.GetFloat ("BUY_MULTI") != 1 && ObscuredPrefs.GetString ("HOY_TIME") != "null" && ObscuredPrefs.GetString ("BUY_TIME") != "null") {
				// At zero or below, the hub badge hides and an open sale card or daily sale card
				// closes.
				if ((System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))).TotalSeconds <= 0) {
					SALE_HUB.SetActive (false);
					if (CARTEL_TEMP == SALE_FULL ) {
						StartCoroutine (CARGAR_FULL ("NOSE", false));
					}
					else if (CARTEL_TEMP == SALEDIARY_FULL ) {
						StartCoroutine (CARGAR_FULL ("NOSE", false));
					}
				}
				else{
					SALE_HUB.SetActive (true);
					// A TimeSpan prints as hh:mm:ss, for example 00:14:59, with a day count in
					// front when more than a day is left.
					TX_SALE_HUB.MI_SetText("GENERAL",""+(System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))));
					TX_SALE_TIME_FULL.MI_SetText("SCOREWIN_DORADO",""+(System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))));
					TX_SALED_TIME_FULL.MI_SetText("SCOREWIN_DORADO",""+(System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))));
				}
			}
		}
		// A new press clears the drag flag and stores the press position and time.
		if (Input.GetMouseButtonDown (0)) {
			MOVIDO = false;
			guardar ();
		}
		if (Input.GetMouseButton (0)) {
			// Only horizontal drift counts. With a press at x = 300, any x from 281 to 319 keeps
			// it a tap, and 325 marks it as moved.
			if (pos_x - 20 < Input.mousePosition.x) {
				if (pos_x + 20 > Input.mousePosition.x) {
				} else {
					MOVIDO = true;
				}
			} else {
				MOVIDO = true;
			}
		}
		// On release within 50 px sideways, a hold under 0.2 s is a SHORT click and a longer one
		// is a LONG click, so exactly one of the two fires. MOVIDO is not checked here, so a
		// release 20 to 50 px away still clicks.
		if (Input.GetMouseButtonUp (0) && Time.time - temps < 0.2f) {
			if (pos_x - 50 < Input.mousePosition.x) {
				if (pos_x + 50 > Input.mousePosition.x) {
					C_CLICK ("SHORT");
				}
			}
		}
		if (Input.GetMouseButtonUp (0) && Time.time - temps >= 0.2f) {
			if (pos_x - 50 < Input.mousePosition.x) {
				if (pos_x + 50 > Input.mousePosition.x) {
					C_CLICK ("LONG");
				}
			}
		}
	}
	/// <summary>
	/// Lobby dragging is allowed again at once, but the panel only closes after 0.5 s. Until then
	/// PANEL_ACTUAL stays set, so taps that open a panel only when it is null are ignored.
	/// </summary>
	IEnumerator resetando_pantalla(){
		LOBBY_MOVE.MOVER = true;
		yield return new WaitForSeconds (0.5f);
		if (PANEL_ACTUAL != null) {
			PANEL_ACTUAL.SetActive (false);
			PANEL_ACTUAL = null;
		}
	}
	/// <summary>
	/// Stores the press time and the rounded press position that Update compares against. The
	/// raycasts that follow only return early and change no state.
	/// </summary>
	void guardar(){
		temps = Time.time;
		pos_x = Mathf.RoundToInt( Input.mousePosition.x);
		pos_y = Mathf.RoundToInt( Input.mousePosition.y);
		RaycastHit2D hit = Physics2D.Raycast(C_HUB.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
		if (hit.collider != null) {
			return;
		}
		Ray ray = C_3D.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit2;
		if (Physics.Raycast (ray, out hit2)) {
			if (hit2.collider != null) {
				return;
			}
		}
	}
	/// <summary>
	/// Picks the lobby start module. During the first tutorial step it is always NORMAL. Otherwise
	/// the daily wheel (RULETA) comes first if its time is unset or past, then the XL bonus on the
	/// same rule, and NORMAL if neither is due.
	/// </summary>
	public void abrir_puertas() {
		if (ObscuredPrefs.GetInt ("TUTO") == 0) {
			LOBBY_MOVE.CARGAR_MODULO_INICIAL ("NORMAL");
		} else {
			// Empty keys are stored as the string "null" so that the checks below take the unset
			// branch instead of parsing an empty string.
			if (ObscuredPrefs.GetString ("TIME_BONUS") == string.Empty) {
				ObscuredPrefs.SetString ("TIME_BONUS", "null");
			}
			if (ObscuredPrefs.GetString ("TIME_DIARY") == string.Empty) {
				ObscuredPrefs.SetString ("TIME_DIARY", "null");
			}
			bool abrir = false;
			if (ObscuredPrefs.GetString ("TIME_DIARY") == "null") {
				LOBBY_MOVE.CARGAR_MODULO_INICIAL ("RULETA");
				abrir = true;
			}
			else{
				// A negative difference means the due time has passed. For example, TIME_DIARY at
				// 10:00 with HOY_TIME at 10:05 gives -300 s, so RULETA opens.
				System.TimeSpan tiempodiferencia = System.DateTime.Parse (ObscuredPrefs.GetString ("TIME_DIARY")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"));
				if(tiempodiferencia.TotalSeconds < 0 ){
					LOBBY_MOVE.CARGAR_MODULO_INICIAL ("RULETA");
					abrir = true;
				}
			}
			if (abrir == false) {
				if (ObscuredPrefs.GetString ("TIME_BONUS") == "null") {
					LOBBY_MOVE.CARGAR_MODULO_INICIAL ("XL");
					abrir = true;
				} else {
					System.TimeSpan tiempodiferencia = System.DateTime.Parse (ObscuredPrefs.GetString ("TIME_BONUS")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"));
					if (tiempodiferencia.TotalSeconds < 0) {
						LOBBY_MOVE.CARGAR_MODULO_INICIAL ("XL");
						abrir = true;
					}
				}
			}
			if(abrir == false){
				LOBBY_MOVE.CARGAR_MODULO_INICIAL ("NORMAL");
			}
		}
	}
	/// <summary>
	/// Showing the spinner changes nothing else. Hiding it also redraws the header data.
	/// </summary>
	public void loading(bool modo) {
		GIRO_LOADING.SetActive (modo);
		if (modo == false) {
			CARTELERIA.DATA_HEADER ();
		}
	}
	/// <summary>
	/// True shows PANEL_ACTIVO and replaces any open panel. False closes panels the same way Escape
	/// does.
	/// </summary>
	public void NOACTIVO(bool mostrar) {
		if (mostrar == true) {
			if (PANEL_ACTUAL == null) {
				SONIDO.SONAR (10);
				CARTELERIA.CARGAR_CARTEL ("CAJERO");
				PANEL_ACTIVO.SetActive (true);
				PANEL_ACTUAL = PANEL_ACTIVO;
			} else {
				PANEL_ACTUAL.SetActive (false);
				PANEL_ACTIVO.SetActive (true);
				PANEL_ACTUAL = PANEL_ACTIVO;
			}
		} else {
			CARTELERIA.OCULTAR_CARTEL ("CAJERO");
			StartCoroutine (resetando_pantalla ());
		}
	}
	/// <summary>
	/// Hides the spinner and queues the Facebook card.
	/// </summary>
	public void conectar_panel2(){
		GIRO_LOADING.SetActive (false);
		CARGAR_CARTEL_FACEBOOK ();
	}
	public void CARGAR_CARTEL_FACEBOOK(){
		StartCoroutine (CARGAR_FULL ("FACEBOOK", true));
	}
	/// <summary>
	/// Opens the connect panel when no panel is open, and otherwise closes the open one. Either way
	/// the RULETA lobby module is loaded afterwards.
	/// </summary>
	public void conectar_panel(){
		GIRO_LOADING.SetActive (false);
		if (PANEL_ACTUAL == null) {
			SONIDO.SONAR (10);
			CARTELERIA.CARGAR_CARTEL ("CAJERO");
			PANEL_CONECTAR.SetActive (true);
			PANEL_ACTUAL = PANEL_CONECTAR;
		} else {
			CARTELERIA.OCULTAR_CARTEL ("CAJERO");
			StartCoroutine (resetando_pantalla ());
		}
		LOBBY_MOVE.CARGAR_MODULO_INICIAL ("RULETA");
	}
	/// <summary>
	/// Refreshes the music state, then the checkboxes. Slot 0 shows music, slot 1 vibration and slot 2 effects.
	/// </summary>
	void CARGARMENU() {
		SONIDO.UPDATE_MUSIC (false);
		CHECK_ON[0].SetActive (ObscuredPrefs.GetBool ("MENU_MUSIC"));
		CHECK_ON[1].SetActive (ObscuredPrefs.GetBool ("MENU_VIBRACION"));
		CHECK_ON[2].SetActive (ObscuredPrefs.GetBool ("MENU_EFECTOS"));
	}
	/// <summary>
	/// The base is CERDO_BASE times the level multiplier times MULTIBASE[4]/100 times the VIP
	/// multiplier, rounded. The total adds the stored CERDITO savings. For example, a base of 2000
	/// with 1500 saved gives a total of 3500 and returns 3500*100/2000 - 100 = 75. A base that
	/// rounds to 0 makes the float division give infinity or NaN instead of throwing.
	/// </summary>
	public float CERDITO(){
		int basetemp = Mathf.RoundToInt (CARTELERIA.CERDO_BASE * CARTELERIA.MULTIPLICADOR (ObscuredPrefs.GetInt ("LEVEL")) * (CARTELERIA.MULTIBASE [4] / 100f) * CARTELERIA.MUVP [ObscuredPrefs.GetInt ("VIP")]);
		int total = Mathf.RoundToInt(basetemp + ObscuredPrefs.GetLong ("CERDITO"));
		TX_CERDITO.MI_SetText ("GENERAL", "" + total.ToString ("n0")+" <ICON>A</ICON>");
		TX_CERDITO_FULL.MI_SetText ("GENERAL", "" + total.ToString ("n0")+" <ICON>A</ICON>");
		return (total * 100f / basetemp) - 100f;
	}
	/// <summary>
	/// Formats the growth percent: above 100 with no decimals, above 10 with one decimal, otherwise
	/// with two. For example 150 shows "+150%", 75 shows "+75.0%" and 5.5 shows "+5.50%".
	/// </summary>
	void CARGARCERDO() {
		float multi = CERDITO ();
		if (multi == 0) {
			TX_CERDITO_OFFERT.MI_SetText ("GENERAL", "+" + multi.ToString ("N2") + "%");
		}
		if (multi > 10) {
			if (multi > 100) {
				TX_CERDITO_OFFERT.MI_SetText ("GENERAL", "+" + multi.ToString ("N0") + "%");
			}
			else {
				TX_CERDITO_OFFERT.MI_SetText ("GENERAL", "+" + multi.ToString ("N1") + "%");
			}
		}
		else {
			TX_CERDITO_OFFERT.MI_SetText ("GENERAL", "+" + multi.ToString ("N2") + "%");
		}
	}
	/// <summary>
	/// Builds the stats column as values separated by blank lines, in the order the panel lays out
	/// its labels. The extra blank lines after MAJOR leave an empty row.
	/// </summary>
	void CARGARSTAST() {
		Debug.Log ("CARGARSTAST");
		// Play time in seconds becomes "DDD HH:MM:SS", so 90061 s shows as "001 01:01:01".
		System.TimeSpan t = System.TimeSpan.FromSeconds (ObscuredPrefs.GetInt ("TIMEPLAY") );
		string answer = string.Format ("{0:D3} {1:D2}:{2:D2}:{3:D2}", t.Days, t.Hours, t.Minutes, t.Seconds);
		string texto = " \n\n";
		texto += ObscuredPrefs.GetInt ("L_SPIN").ToString ("N0") + "\n\n";
		texto += answer + "\n\n";
		texto += ObscuredPrefs.GetInt ("SESION").ToString ("N0") + "\n\n";
		texto += ObscuredPrefs.GetLong ("COIN_WON").ToString ("N0") + "\n\n";
		texto += ObscuredPrefs.GetLong ("MAJOR").ToString ("N0") + "\n\n\n\n";
		texto += ObscuredPrefs.GetInt ("TOURNAMENT_1").ToString ("N0") + "\n\n";
		texto += ObscuredPrefs.GetLong ("TOURNAMENT_COIN").ToString ("N0") + "\n\n";
		TX_STATS.MI_SetText ("GENERAL3", texto);

	}
	/// <summary>
	/// The gold upgrade offer shows only below VIP 2. Levels 0 to 7 show progress toward the next
	/// tier, and level 8 has no next tier, so its bar is full and the next-tier labels are blank.
	/// </summary>
	void CARGARVIP() { 
		Debug.Log ("CARGARVIP");
		if (ObscuredPrefs.GetInt ("VIP") < 2) {
			UPGOLD.SetActive (true);
			NOUPGOLD.SetActive (false);
		} else {
			UPGOLD.SetActive (false);
			NOUPGOLD.SetActive (true);
		}
		if (ObscuredPrefs.GetInt ("VIP") < 8) {
			// The bar scale is (EXP_VIP - current threshold) / (next threshold - current
			// threshold). For example, GOLD (2000) with 4000 points toward SAPPHIRE (6000) gives
			// 2000/4000 = 0.5.
			BARRA_VIP.transform.localScale = new Vector3 (float.Parse ((ObscuredPrefs.GetInt ("EXP_VIP") - VIP_PUNTOS [ObscuredPrefs.GetInt ("VIP")]).ToString ()) / float.Parse ((VIP_PUNTOS [ObscuredPrefs.GetInt ("VIP") + 1] - VIP_PUNTOS [ObscuredPrefs.GetInt ("VIP")]).ToString ()), 1, 1);
			// The pack amount is twice the rounded VIP base coins. The GOLDUP card and the
			// CAJERO_PACK_VIP purchase use the same formula, so the three must be changed
			// together.
			TX_VIP_ARR [10].MI_SetText ("GENERAL2", "+" + (Mathf.RoundToInt (CARTELERIA.BASE [2] * (CARTELERIA.MULTIBASE [2] / 100f * CARTELERIA.MULTIGENERAL)  * CARTELERIA.MUVP [ObscuredPrefs.GetInt ("VIP")])*2).ToString("N0")+" COINS*");
			Debug.Log ("CARTELERIA.MULTIBASE [2]" + CARTELERIA.MULTIBASE [2]);
			Debug.Log (("CARTELERIA.MULTIGENERAL" + CARTELERIA.MULTIGENERAL));
			Debug.Log ("CARTELERIA.MUVP[ObscuredPrefs.GetInt ('VIP')]" + CARTELERIA.MUVP [ObscuredPrefs.GetInt ("VIP")]);
			TX_VIP_ARR [0].MI_SetText ("GENERAL", VIP_NAME [ObscuredPrefs.GetInt ("VIP")].ToUpper ());
			TX_VIP_ARR [1].MI_SetText ("GENERAL", VIP_NAME [ObscuredPrefs.GetInt ("VIP") + 1].ToUpper ());
			TX_VIP_ARR [2].MI_SetNumber ("GENERAL",ObscuredPrefs.GetInt ("EXP_VIP"));
			TX_VIP_ARR [3].MI_SetNumber ("GENERAL",VIP_PUNTOS [ObscuredPrefs.GetInt ("VIP") + 1]);
			TX_VIP_ARR [4].MI_SetText ("GENERAL", "+" + VIP_BONUS [ObscuredPrefs.GetInt ("VIP")] + "% +" + VIP_BONUS [ObscuredPrefs.GetInt ("VIP") + 1] + "%");
			TX_VIP_ARR [5].MI_SetText ("GENERAL", "+" + VIP_CREDITOS [ObscuredPrefs.GetInt ("VIP")] + "% +" + VIP_CREDITOS [ObscuredPrefs.GetInt ("VIP") + 1] + "%");
			TX_VIP_ARR [6].MI_SetText ("GENERAL", "+" + VIP_TORNEOS [ObscuredPrefs.GetInt ("VIP")] + "% +" + VIP_TORNEOS [ObscuredPrefs.GetInt ("VIP") + 1] + "%");
			// Tier icons are numbered from one, so VIP 0 shows icon 1 and the next tier shows icon
			// 2.
			TX_VIP_ARR [8].MI_SetText ("ICON", "" + (ObscuredPrefs.GetInt ("VIP") + 1));
			TX_VIP_ARR [9].MI_SetText ("ICON", "" + (ObscuredPrefs.GetInt ("VIP") + 2));
		} else if (ObscuredPrefs.GetInt ("VIP") == 8) {
			BARRA_VIP.transform.localScale = new Vector3 (1, 1, 1);
			Debug.Log ("CARGARVIP8");
			TX_VIP_ARR [8].MI_SetText ("ICON", "" + (ObscuredPrefs.GetInt ("VIP") + 1));
			TX_VIP_ARR [9].MI_SetText ("ICON", "");
			TX_VIP_ARR [0].MI_SetText ("GENERAL", VIP_NAME [ObscuredPrefs.GetInt ("VIP")]);
			TX_VIP_ARR [1].MI_SetText ("GENERAL", "");
			TX_VIP_ARR [2].MI_SetText ("GENERAL", "" + ObscuredPrefs.GetInt ("EXP_VIP"));
			TX_VIP_ARR [3].MI_SetText ("GENERAL", "");
			TX_VIP_ARR [4].MI_SetText ("GENERAL", "+" + VIP_BONUS [ObscuredPrefs.GetInt ("VIP")] + "% +" + VIP_BONUS [ObscuredPrefs.GetInt ("VIP")] + "%");
			TX_VIP_ARR [5].MI_SetText ("GENERAL", "+" + VIP_CREDITOS [ObscuredPrefs.GetInt ("VIP")] + "% +" + VIP_CREDITOS [ObscuredPrefs.GetInt ("VIP")] + "%");
			TX_VIP_ARR [6].MI_SetText ("GENERAL", "+" + VIP_TORNEOS [ObscuredPrefs.GetInt ("VIP")] + "% +" + VIP_TORNEOS [ObscuredPrefs.GetInt ("VIP")] + "%");
		}
	}
	public void UPDATE_HEADER(){
		CARTELERIA.DATA_HEADER ();
	}
	public void REFRESCARMENU() {
		CARTELERIA.DATA_HEADER ();
		CARGARCERDO ();
		CARGARVIP ();
	}
	/// <summary>
	/// Clears the error text, the icon count and the code, and gives every display slot the
	/// invisible material. Every switch between coupon and referral mode calls it, so a
	/// half-entered code never carries over.
	/// </summary>
	public void RESTARCOUPONES() {
		TX_COUPON_ERROR.MI_SetText ("GENERAL", string.Empty);
		MODO_COUPON_NUMBER = 0;
		CODE_CUPON = string.Empty;
		for (int i = 0; i < MR_COUPON.Length; i++) {
			MR_COUPON [i].material = M_invisible;
		}
	}
	public string subject;
	public string ShareMessage;
	public string url;
	bool isProcessing = false;
	/// <summary>
	/// Sets the share text and starts the screenshot coroutine even when one is already running.
	/// That case is only logged.
	/// </summary>
	public void Share (){
		subject = "It is FREE!";
        ShareMessage = "Here is my personal code for the best 3D mobile Casino. Redeem it within the app and we'll both receive a bunch of coins! Download it for free at: http://info.slotsapp.example";
		url = "http://info.slotsapp.example";
		if (!isProcessing) {
			StartCoroutine (ShareScreenshot ());
		}
		else {
			Debug.Log ("en proceso (FORZAR)");
			StartCoroutine (ShareScreenshot ());
		}
	}
	/// <summary>
	/// The image is named after the player's referral code and saved in the persistent data folder.
	/// It is created only once and reused after that. Waiting for the end of the frame lets
	/// rendering finish before the pixels are read.
	/// </summary>
	public IEnumerator ShareScreenshot (){
		string ScreenshotName = ObscuredPrefs.GetString("MICODEREF")+".jpg";
		Debug.Log ("ScreenshotName: " + ScreenshotName);
		isProcessing = true;
		yield return new WaitForEndOfFrame ();
		string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
		Debug.Log ("screenShotPath: " + screenShotPath);
		// The capture camera renders into its target texture, which is made active for the read.
		// The previously active render texture is restored afterwards.
		if (!File.Exists (screenShotPath)) {
			Debug.Log ("crear captura");
			CAPTURADORA.gameObject.SetActive (true);
			RenderTexture currentRT = RenderTexture.active;
			RenderTexture.active = CAPTURADORA.targetTexture;
			CAPTURADORA.Render ();
			int width = Screen.width;
			int height = Screen.height;
			// The texture is a square the size of the screen height. On a 1920x1080 screen it is
			// 1080x1080, and the read starts at x = (1920-1080)/2 = 420 so that it takes the
			// middle of the screen.
			Texture2D tex = new Texture2D (height, height);
			tex.ReadPixels (new Rect ((width-height)/2, 0, height, height), 0, 0);
			tex.Apply ();
			RenderTexture.active = currentRT;
			var bytes = tex.EncodeToJPG ();
			string destination = Path.Combine (Application.persistentDataPath, ScreenshotName);
			File.WriteAllBytes (destination, bytes);
			CAPTURADORA.gameObject.SetActive (false);
			// After a fresh capture there is a one-second wait before sharing. A reused file is
			// shared at once.
			yield return new WaitForSeconds (1);
		}else{
			Debug.Log ("NO crear captura");
		}
		// The native share sheet only opens outside the editor.
		if (Application.isEditor == false) {
			NativeShare.Share (ShareMessage, screenShotPath, null, subject, "image/jpg", true, "SEND YOUR CODE TO A FRIEND");
		}
		isProcessing = false;
	}
	/// <summary>
	/// Shows the waiting indicator while the server checks the player's own referrals, then shows
	/// the message area.
	/// </summary>
	public IEnumerator CHECK_MISREF() {
		YIELD.SetActive (true);
		COUPON_REF.SetActive(false);
		yield return StartCoroutine (CONECT_BD.CHECK_MISREF());
		YIELD.SetActive(false);
		COUPON_MENSAJE.SetActive(true);
	}
	/// <summary>
	/// Hides the icon grid and the code rows while the server checks the entered referral code,
	/// then shows the message area.
	/// </summary>
	public IEnumerator CHECK_REF() {
		YIELD.SetActive (true);
		MATRIZ.SetActive(false);
		COUPON_R3.SetActive(false);
		COUPON_R5.SetActive(false);
		COUPON_REF.SetActive(false);
		yield return StartCoroutine (CONECT_BD.CHECK_COUPON_REF(CODE_CUPON));
		YIELD.SetActive(false);
		COUPON_MENSAJE.SetActive(true);
	}
	public IEnumerator CHECK_COUPON() {
		YIELD.SetActive (true);
		MATRIZ.SetActive(false);
		COUPON_R3.SetActive(false);
		COUPON_R5.SetActive(false);
		COUPON_REF.SetActive(false);
		yield return StartCoroutine (CONECT_BD.CHECK_COUPON(CODE_CUPON));
		YIELD.SetActive(false);
		COUPON_MENSAJE.SetActive(true);
	}
	/// <summary>
	/// Sets the coupon error text with a trailing newline. RESTARCOUPONES clears it.
	/// </summary>
	public void COUPON_ERROR(string error) {
		TX_COUPON_ERROR.MI_SetText ("GENERAL", error + "\n");
	}
	/// <summary>
	/// Gets a referral code from the server first when needed, so the screenshot file can be named
	/// after it. It then waits one frame before sharing.
	/// </summary>
	public IEnumerator captureScreenshot(){
		// The server is asked only when the MICODEREF key is missing and the stored code is not 14
		// characters long.
		if (!ObscuredPrefs.HasKey ("MICODEREF") && ObscuredPrefs.GetString("MICODEREF").Length!= 14) {
			YIELD.SetActive (true);
			yield return StartCoroutine (CONECT_BD.CHECK_YOURCODE_REF ());
			YIELD.SetActive (false);
		}
		yield return new WaitForEndOfFrame ();
		Share ();
	}
	/// <summary>
	/// MODO is "SHORT" or "LONG", and only the keno PLAY button uses it. A hit on the 2D hub stops
	/// the 3D lobby from being tested, so hub buttons cover the rooms behind them.
	/// </summary>
	void C_CLICK (string MODO){
		Debug.Log (MODO + " MODO");
		RaycastHit2D hit = Physics2D.Raycast(C_HUB.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
		if (hit.collider != null) {
			Debug.Log ("C_HUB:" + hit.collider.gameObject.name);
			// Objects tagged "split" carry their data in the name. "TIER_3" gives misplit[1] =
			// "3", and for FOCUS the third part is the target index.
			if (hit.collider.gameObject.tag == "split") {
				string[] misplit = hit.collider.gameObject.name.Split ('_');
				switch (misplit[0]) {
				case "FOCUS":
					// Lobby shortcuts work only after the tutorial and while the lobby may be
					// dragged.
					if (ObscuredPrefs.GetInt ("TUTO") > 1 && LOBBY_MOVE.MOVER == true) {
						SONIDO.SONAR (2);
						StartCoroutine (LOBBY_MOVE.FOCUS_ATAJO(true, int.Parse (misplit[2])));
					}
					break;
				case "TIER":
					SONIDO.SONAR (2);
					Debug.Log ("PULSANDO EL TIER N " + misplit[1]);
					// Tagged TIER_n objects go to the server purchase. The untagged TIER_1 to
					// TIER_6 names further down go straight to IAPP_CREATE.
					CONECT_BD.COMPRA (int.Parse (misplit[1]));
					break;
				case "AVATAR":
					SONIDO.SONAR (2);
					Debug.Log ("PULSANDO EL AVATAR N " + misplit[1]);
					CARTELERIA.CHANGEAVATAR (hit.collider.gameObject,int.Parse (misplit[1]));

					break;
				case "MARCO":
					Debug.Log ("PULSANDO EL MARCO N " + misplit[1]);
					break;
				case "ICON":
					Debug.Log ("PULSANDO EL ICONO N " + misplit[1]);
					// Coupon mode takes three icons and referral mode takes five. Each icon adds
					// two digits, with a hyphen after every icon but the last, so 7, 12, 3 gives
					// "07-12-03". The tapped icon's material is copied into the next display slot,
					// and taps past the limit are ignored.
					if (MODO_COUPON) {
						if (MODO_COUPON_NUMBER < 3) {
							MeshRenderer mr = hit.collider.gameObject.GetComponentInChildren<MeshRenderer> ();
							if (MODO_COUPON_NUMBER == 2) {
								CODE_CUPON += "" + int.Parse (misplit [1]).ToString ("D2");
							}
							else{
								CODE_CUPON += "" + int.Parse (misplit [1]).ToString ("D2")+"-";
							}
							MR_COUPON [MODO_COUPON_NUMBER].material = mr.material;
							MODO_COUPON_NUMBER++;
						}
					} else {
						if (MODO_COUPON_NUMBER < 5) {
							MeshRenderer mr = hit.collider.gameObject.GetComponentInChildren<MeshRenderer> ();
							if (MODO_COUPON_NUMBER == 4) {
								CODE_CUPON += "" + int.Parse (misplit [1]).ToString ("D2");
							} else {
								CODE_CUPON += "" + int.Parse (misplit [1]).ToString ("D2")+"-";
							}
							// Referral icons fill display slots 3 to 7, after the three coupon
							// slots.
							MR_COUPON [MODO_COUPON_NUMBER+3].material = mr.material;
							MODO_COUPON_NUMBER++;
						}
					}
					break;
				default:
					break;
				}
			}else{
				// Untagged objects are matched on their full name.
				switch (hit.collider.gameObject.name) {
				case "NEWAPP":
					StartCoroutine (CARGAR_FULL ("NEWAPP", true));
					break;
				case "URLVEGASTOWER":
					VALUES.URL ("VEGASTOWER");
					if (CARTEL_TEMP == NEWAPP_FULL) {
						StartCoroutine (CARGAR_FULL ("NOSE", false));
					}
					break;
				case "ASCENSOR":
					if (ObscuredPrefs.GetInt ("TUTO") > 1 && LOBBY_MOVE.MOVER == true) {
						SONIDO.SONAR (10);
						Debug.Log ("ASCENSOR");
					}
					break;
				case "NEXT_SHOW":
					StartCoroutine (CARTELES_HUB.TOURNAMENT_NEXT_M ());
					break;
				case "EVENTOS_SHOW":
					Debug.Log ("EVENTOS_SHOW");
					if (CARTELES_HUB.GANANDO == false) {
						CARTELES_HUB.EVENTO_SHOW (true);
					}
					break;
				case "CONO":
					if (ObscuredPrefs.GetInt ("LEVEL") > 2) {
						StartCoroutine (LOBBY_MOVE.QUITAR_CONO (false));
					}
					break;
				case "HUB_CERDO":
					// Closes the piggy-bank card if it is the open card, then shows PANEL_FREE,
					// either fresh or in place of the open panel. It also recomputes the growth
					// percent.
					if (BLOCK_MENUS == false) {
						if (PANEL_ACTUAL == null) {
							if (CARTEL_TEMP == CERDITO_FULL) {
								StartCoroutine (CARGAR_FULL ("NOSE", false));
							}
							SONIDO.SONAR (10);
							MOSTRARBACK (true);
							CARTELERIA.CARGAR_CARTEL ("CAJERO");
							PANEL_FREE.SetActive (true);
							PANEL_ACTUAL = PANEL_FREE;
							CARGARCERDO ();
                            SONIDO.SONAR(28);
						} else {
							if (CARTEL_TEMP == CERDITO_FULL) {
								StartCoroutine (CARGAR_FULL ("NOSE", false));
							}
							MOSTRARBACK (true);
							CARGARCERDO ();
							PANEL_ACTUAL.SetActive (false);
							PANEL_FREE.SetActive (true);
							PANEL_ACTUAL = PANEL_FREE;
                            SONIDO.SONAR(28);
						}
					}
					break;
				case "HUB_VIP":
					// VIP, shop, boost and menu open only when no panel is open. The CAJERO_IRA_*
					// cases below deactivate PANEL_ACTUAL without a null check, so they need a
					// panel to be open already.
					if (BLOCK_MENUS == false) {
						if (PANEL_ACTUAL == null) {
							SONIDO.SONAR (10);
							MOSTRARBACK (true);
							CARTELERIA.CARGAR_CARTEL ("CAJERO");
							PANEL_VIP.SetActive (true);
							PANEL_ACTUAL = PANEL_VIP;
							CARGARVIP ();
						}
					}
					break;
				case "TORNEO_CURRENT":
					TOURNAMENT.M_PREMIOS();
					break;
				case "TORNEO_NEXT":
					TOURNAMENT.M_NEXT ();
					break;
				case "HUB_PRIZE":
					StartCoroutine (TOURNAMENT.mostrar_prize ());
					break;
				case "HUB_BUY":
					if (BLOCK_MENUS == false) {
						if (PANEL_ACTUAL == null) {
							MOSTRARBACK (true);
							SONIDO.SONAR (10);
							CARTELERIA.CARGAR_CARTEL ("CAJERO");
							PANEL_TIENDACOIN.SetActive (true);
							PANEL_ACTUAL = PANEL_TIENDACOIN;
							CARTELERIA.CARGARTIENDA ();
						}
					}
					break;
				case "HUB_XPBOOST":
					if (BLOCK_MENUS == false) {
						if (PANEL_ACTUAL == null) {
							MOSTRARBACK (true);
							SONIDO.SONAR (10);
							CARTELERIA.CARGAR_CARTEL ("CAJERO");
							PANEL_TIENDABOOST.SetActive (true);
							PANEL_ACTUAL = PANEL_TIENDABOOST;
						}
					}
					break;
				// Closes the sale card and opens the coin shop, replacing any open panel.
				case "SALE_IR":
					StartCoroutine (CARGAR_FULL ("NOSE", false));
					if (PANEL_ACTUAL == null) {
						MOSTRARBACK (true);
						SONIDO.SONAR (10);
						CARTELERIA.CARGAR_CARTEL ("CAJERO");
						PANEL_TIENDACOIN.SetActive (true);
						PANEL_ACTUAL = PANEL_TIENDACOIN;
						CARTELERIA.CARGARTIENDA ();
					} else {
						MOSTRARBACK (true);
						CARTELERIA.CARGARTIENDA ();
						PANEL_ACTUAL.SetActive (false);
						PANEL_TIENDACOIN.SetActive (true);
						PANEL_ACTUAL = PANEL_TIENDACOIN;
					}
					break;
				case "EXIT_FULL":
					StartCoroutine (CARGAR_FULL ("NOSE", false));
					break;
				case "EXIT_SALE":
					StartCoroutine (CARGAR_FULL ("NOSE", false));
					// Right after closing the sale, when an ad video is loaded, the balance is
					// under 100 and the player is in a machine or a keno room exists, the
					// out-of-coins card is queued. It shows once the close finishes.
					if (ADS_MEDIA.VIDEOCARGADO && ObscuredPrefs.GetLong ("BALANCE") < 100) {
						if (MAQ || KENO_C != null) {
							StartCoroutine (CARGAR_FULL ("OUTCOIN", true));
						}
					}
					break;
				case "FACE_INVITAR":
					StartCoroutine (CARGAR_FULL ("NOSE", false));
					FACEBOOK_MIO.FEEDSHARE ();
					break;
				case "VIP_BENEFITS":
					StartCoroutine (CARGAR_FULL ("NOSE", false));
					if (PANEL_ACTUAL == null) {
						SONIDO.SONAR (10);
						MOSTRARBACK (true);
						CARTELERIA.CARGAR_CARTEL ("CAJERO");
						PANEL_VIP.SetActive (true);
						PANEL_ACTUAL = PANEL_VIP;
						CARGARVIP ();
					} else {
						MOSTRARBACK (true);
						PANEL_ACTUAL.SetActive (false);
						PANEL_VIP.SetActive (true);
						PANEL_ACTUAL = PANEL_VIP;
						CARGARVIP ();
					}			
					break;
				// Opens the store page, marks the game as rated and shows a thank-you pop-up.
				// Closing that pop-up pays the 2500 coins through REGALO_RATE in QUITAR_POP.
				case "RATE_OK":
					VALUES.URL ("MARKET");
					ObscuredPrefs.SetBool ("RATE",true);
					StartCoroutine (CARGAR_FULL ("NOSE", false));
					StartCoroutine(CARGAR_POP("REGALO_RATE", "THANK YOU!","THANKS FOR RATE US. 2,500 <ICON>A</ICON> WERE ADDED TO YOUR BALANCE!","CLOSE", true, false));
					break;
				case "CLAIM":
					Debug.Log ("CLAIM");
					// UNCLIK stops a double claim. The pending amount already includes the VIP
					// tournament bonus added when the card showed.
					if( UNCLIK == false){
						UNCLIK = true;
						VALUES.CHANGE_BALANCE (long.Parse (TORNEO_COIN_PENDIENTE.ToString ()));
						// The rate card is queued at most once per static_rate flag and only for
						// players who have not rated. It waits for the tournament card to close.
						if (ObscuredPrefs.GetBool ("RATE") == false) {
							if (MECANIC_SLOT.static_rate == false) {
								MECANIC_SLOT.static_rate = true;
								StartCoroutine (CARGAR_FULL ("RATE", true));
							}
						}
					}
					// The tournament card closes even on a repeated tap.
					StartCoroutine (CARGAR_FULL ("TORNEO", false));
					break;
				case "CLAIMLOGRO":
					if (PANEL_ACTUAL == null) {
						MOSTRARBACK (true);
						SONIDO.SONAR (10);
						CARTELERIA.CARGAR_CARTEL ("CAJERO");
						PANEL_LOGROS.SetActive (true);
						PANEL_ACTUAL = PANEL_LOGROS;
					} else {
						MOSTRARBACK (true);
						PANEL_ACTUAL.SetActive (false);
						PANEL_LOGROS.SetActive (true);
						PANEL_ACTUAL = PANEL_LOGROS;
					}
					CARTELES_HUB.LOGROS_SHOW(false,string.Empty,string.Empty,false);		
					break;

				case "HUB_MENU":
					if (BLOCK_MENUS == false) {
						if (PANEL_ACTUAL == null) {
							// The top-level menu shows EXIT instead of BACK.
							MOSTRARBACK (false);
							SONIDO.SONAR (10);
							CARTELERIA.CARGAR_CARTEL ("CAJERO");
							PANEL_INICIAL.SetActive (true);
							PANEL_ACTUAL = PANEL_INICIAL;
						}
					}
					break;
				case "SLOT_LOBBY":
					// Leaving a slot from the hub button follows the same rules as Escape.
					if (MAQ && POKER) {
						if (GameObject.Find ("DATA_MACHINE/BLOCK") == null) {
							StartCoroutine (saliramaq ());
						} else {
							SONIDO.SONAR (20);
						}
					} else if (MAQ) {
						MECANIC_SLOT.AUTOPLAY_M ();
						if (MECANIC_SLOT.GIRANDO == false && MECANIC_SLOT.BLOCK_SPIN == false && MECANIC_SLOT.BLOCK_MAQ == false && MECANIC_SLOT.MOSTRANDO_CARTEL == false) {
							StartCoroutine (saliramaq ());
						}
					}
					break;
				case "SLOT_LOBBYKENO":
					StartCoroutine (KENO_C.PASAR_MODO_LOBBY ());
					break;
				case "DEVICE_ACTIVAR":
					StartCoroutine (CONECT_BD.ACTIVAR ());
					break;	
				case "CLOSE_APP":
					CLOSEAPP();
					break;
				case "LOGIN_FACEBOOK":
					// Only records the chosen login mode, 1 for Facebook and 2 for guest.
					CONECT_BD.CONECTAR_MODO = 1;
					break;
				case "LOGIN_INVITADO":
					CONECT_BD.CONECTAR_MODO = 2;
					break;
				case "CAJERO_IRA_CONECTAR2":
					StartCoroutine (CONECT_BD.RECONECTAR ());					
					break;
				case "TARJETA_VIP":
					// The VIP card and the avatar button open their panel only when no panel is
					// open.
					if (PANEL_ACTUAL == null) {
						SONIDO.SONAR (10);
						MOSTRARBACK (true);
						CARTELERIA.CARGAR_CARTEL ("CAJERO");
						PANEL_VIP.SetActive (true);
						PANEL_ACTUAL = PANEL_VIP;
						CARGARVIP ();
					}
					break;
				case "IR_AVATAR":
					if (PANEL_ACTUAL == null) {
						SONIDO.SONAR (10);
						MOSTRARBACK (true);
						CARTELERIA.CARGAR_CARTEL ("CAJERO");
						PANEL_AVATAR.SetActive (true);
						PANEL_ACTUAL = PANEL_AVATAR;
					}
					break;
				case "CAJERO_EXIT":
					SONIDO.SONAR (10);
					CARTELERIA.OCULTAR_CARTEL ("CAJERO");
					StartCoroutine (resetando_pantalla ());
					break;		
				case "CAJERO_IRA_INICIAL":
					MOSTRARBACK (false);
					// Going back to the main menu panel also brings back the EXIT button.
					PANEL_ACTUAL.SetActive (false);
					PANEL_INICIAL.SetActive (true);
					PANEL_ACTUAL = PANEL_INICIAL;
					break;
				case "CAJERO_IRA_TIENDA":
					MOSTRARBACK (true);
					PANEL_ACTUAL.SetActive (false);
					PANEL_TIENDA.SetActive (true);
					PANEL_ACTUAL = PANEL_TIENDA;
					break;
				case "CAJERO_IRA_CERDITO":
					MOSTRARBACK (true);
					CARGARCERDO ();
					PANEL_ACTUAL.SetActive (false);
					PANEL_FREE.SetActive (true);
					PANEL_ACTUAL = PANEL_FREE;
                    SONIDO.SONAR(28);
					break;
				case "CAJERO_IRA_TIENDACOIN":
					MOSTRARBACK (true);
					CARTELERIA.CARGARTIENDA ();
					PANEL_ACTUAL.SetActive (false);
					PANEL_TIENDACOIN.SetActive (true);
					PANEL_ACTUAL = PANEL_TIENDACOIN;
					break;
				case "CAJERO_IRA_TIENDABOOST":
					MOSTRARBACK (true);
					PANEL_ACTUAL.SetActive (false);
					PANEL_TIENDABOOST.SetActive (true);
					PANEL_ACTUAL = PANEL_TIENDABOOST;
					break;
				case "CAJERO_IRA_MENU":
					MOSTRARBACK (true);
					CARGARMENU ();
					PANEL_ACTUAL.SetActive (false);
					PANEL_MENU.SetActive (true);
					PANEL_ACTUAL = PANEL_MENU;
					break;
				case "CAJERO_IRA_VIP":
					MOSTRARBACK (true);
					PANEL_ACTUAL.SetActive (false);
					PANEL_VIP.SetActive (true);
					PANEL_ACTUAL = PANEL_VIP;
					CARGARVIP ();
					break;
				case "CAJERO_IRA_VIPINFO":
					MOSTRARBACK (true);
					PANEL_ACTUAL.SetActive (false);
					PANEL_VIPINFO.SetActive (true);
					PANEL_ACTUAL = PANEL_VIPINFO;
					break;
				case "CAJERO_IRA_AVATAR":
					MOSTRARBACK (true);
					PANEL_ACTUAL.SetActive (false);
					PANEL_AVATAR.SetActive (true);
					PANEL_ACTUAL = PANEL_AVATAR;
					break;
				case "CAJERO_IRA_MARCO":
					MOSTRARBACK (true);
					PANEL_ACTUAL.SetActive (false);
					PANEL_MARCO.SetActive (true);
					PANEL_ACTUAL = PANEL_MARCO;
					break;
				case "CAJERO_IRA_COUPON":
					MOSTRARBACK (true);
					COUPON_CODES.SetActive(true);
					COUPON_REF.SetActive(false);
					COUPON_MENSAJE.SetActive(false);
					PANEL_ACTUAL.SetActive (false);
					PANEL_COUPON.SetActive (true);
					PANEL_ACTUAL = PANEL_COUPON;
					// Opens the coupon panel in three-icon coupon mode, with the icon grid and the
					// three-slot row showing and an empty code.
					MODO_COUPON = true;
					MATRIZ.SetActive(true);
					COUPON_R3.SetActive(true);
					COUPON_R5.SetActive(false);
					RESTARCOUPONES ();
					break;
				case "COUPON_CHECK_REF":
					StartCoroutine(CHECK_MISREF());
					break;
				case "COUPON_CHECK":
					// A code is sent only when it is complete: three icons in coupon mode, five in
					// referral mode.
					if (MODO_COUPON) {
						if (MODO_COUPON_NUMBER == 3) {
							Debug.Log ("checkar el code " + CODE_CUPON);
							StartCoroutine(CHECK_COUPON());
						}
					} else {
						if (MODO_COUPON_NUMBER == 5) {
							StartCoroutine(CHECK_REF());
						}
					}
					break;
				case "COUPON_URL":
					VALUES.URL ("FACEBOOK");
					break;
				case "COUPON_REF":
					MATRIZ.SetActive(false);
					COUPON_R3.SetActive(false);
					COUPON_R5.SetActive(false);
					COUPON_REF.SetActive(true);
					COUPON_MENSAJE.SetActive(false);
					TX_COUPON_REFERIDOS.MI_SetText ("GENERAL", "REFERRED FRIENDS:\n\n"+ObscuredPrefs.GetInt("REFERIDOS"));
					// The total shown is the referral count times 25000, so 4 referrals show
					// 100,000. It is only displayed.
					TX_COUPON_REFERIDOS_COIN.MI_SetText ("GENERAL", "TOTAL WON:\n\n"+(ObscuredPrefs.GetInt("REFERIDOS")*25000).ToString("N0"));
					RESTARCOUPONES ();
					break;
				case "COUPON_BACK":
					MODO_COUPON = true;
					COUPON_R5.SetActive(false);
					MATRIZ.SetActive(true);
					COUPON_CODES.SetActive(true);
					COUPON_R3.SetActive(true);
					COUPON_REF.SetActive(false);
					COUPON_MENSAJE.SetActive(false);
					RESTARCOUPONES ();
					break;
				case "COUPON_RESET":
					RESTARCOUPONES ();
					break;
				case "COUPON_SHARE":
					StartCoroutine (captureScreenshot ());
					break;
				case "P_REFERIDOS":
					MODO_COUPON = false;
					MATRIZ.SetActive(true);
					COUPON_REF.SetActive(false);
					COUPON_R3.SetActive(false);
					COUPON_R5.SetActive(true);
					RESTARCOUPONES ();
					break;
				case "P_COUPON":
					MODO_COUPON = true;
					MATRIZ.SetActive(true);
					COUPON_REF.SetActive(false);
					COUPON_R3.SetActive(true);
					COUPON_R5.SetActive(false);
					RESTARCOUPONES ();
					break;				
				case "CAJERO_IRA_LOGROS":
					MOSTRARBACK (true);
					PANEL_ACTUAL.SetActive (false);
					PANEL_LOGROS.SetActive (true);
					PANEL_ACTUAL = PANEL_LOGROS;
					CARGARSTAST ();
					break;
				case "CAJERO_EMAIL":
					VALUES.EMAIL ();
					break;
				case "CAJERO_PACK_VIP":
					// The coin amount passed is the one shown on the VIP panel and the GOLDUP
					// card.
					IAPP_CREATE.COMPRA_MONEDAS (20, Mathf.RoundToInt (CARTELERIA.BASE [2] * (CARTELERIA.MULTIBASE [2] / 100f * CARTELERIA.MULTIGENERAL)  * CARTELERIA.MUVP [ObscuredPrefs.GetInt ("VIP")])*2, 2000, "UPGOLD");
					break;
				case "CAJERO_RULETAX50":
					IAPP_CREATE.COMPRA_RULETA (4, 500, "RULETA");
					break;
				case "CAJERO_BUY_CERDITO":
					// Computes the piggy-bank total as CERDITO() shows it.
					int basetemp = Mathf.RoundToInt (CARTELERIA.CERDO_BASE * CARTELERIA.MULTIPLICADOR (ObscuredPrefs.GetInt ("LEVEL")) * (CARTELERIA.MULTIBASE [4] / 100f) * CARTELERIA.MUVP [ObscuredPrefs.GetInt ("VIP")]);
					int total = Mathf.RoundToInt(basetemp + ObscuredPrefs.GetLong ("CERDITO"));
					IAPP_CREATE.COMPRA_MONEDAS (4, total, 500, "CERDITO");
					if (CARTEL_TEMP == CERDITO_FULL) {
						StartCoroutine (CARGAR_FULL ("NOSE", false));
					}
					break;
				case "TIER_1":
					SONIDO.SONAR (2);
					// TIER_n buys the pack from MONEDAS_TIER(n-1).
					IAPP_CREATE.COMPRA_MONEDAS (100, CARTELERIA.MONEDAS_TIER (0), 10000, "TIENDA");
					break;
				case "TIER_2":
					SONIDO.SONAR (2);
					IAPP_CREATE.COMPRA_MONEDAS (50, CARTELERIA.MONEDAS_TIER (1), 5000, "TIENDA");
					break;
				case "TIER_3":
					SONIDO.SONAR (2);
					IAPP_CREATE.COMPRA_MONEDAS (20, CARTELERIA.MONEDAS_TIER (2), 2000, "TIENDA");
					break;
				case "TIER_4":
					SONIDO.SONAR (2);
					IAPP_CREATE.COMPRA_MONEDAS (10, CARTELERIA.MONEDAS_TIER (3), 1000, "TIENDA");
					break;
				case "TIER_5":
					SONIDO.SONAR (2);
					IAPP_CREATE.COMPRA_MONEDAS (4, CARTELERIA.MONEDAS_TIER (4), 500, "TIENDA");
					break;
				case "TIER_6":
					SONIDO.SONAR (2);
					IAPP_CREATE.COMPRA_MONEDAS (2, CARTELERIA.MONEDAS_TIER (5), 200, "TIENDA");
					break;
				case "CAJERO_XP1":
					SONIDO.SONAR (2);
					IAPP_CREATE.COMPRA_EXP (1, 24, 100, "XP");
					break;
				case "CAJERO_XP2":
					SONIDO.SONAR (2);
					IAPP_CREATE.COMPRA_EXP (2, 72, 200, "XP");
					break;
				case "CAJERO_XP3":
					SONIDO.SONAR (2);
					IAPP_CREATE.COMPRA_EXP (4, 168, 500, "XP");
					break;
				case "FREECOINS":
					// The offer is RECOMPENSA_NIVEL(level+4)/4. At level 10 that is
					// RECOMPENSA_NIVEL(14) = 2000, so 500 coins. QUITAR_POP pays with the same
					// formula.
					StartCoroutine (CARGAR_POP ("ADS_FOR_COINS","WATCH AD","WATCH THIS VIDEO-AD AND WIN "+(RECOMPENSA_NIVEL(ObscuredPrefs.GetInt("LEVEL")+4)/4).ToString("N0")+" <ICON>A</ICON>","WATCH AD",true,false));
					break;
				// The pop-up button closes it with BOTON true, and the exit cross closes it with
				// false.
				case "CARTEL_POP_BUTTON":
					StartCoroutine(QUITAR_POP(MODO_POP, true));
					break;
				case "CARTEL_POP_EXIT":
					Debug.Log ("CARTEL_POP_EXIT");
					StartCoroutine(QUITAR_POP(MODO_POP, false));
					break;
				case "DEBUG":
					DEBUG_BETA.CAPTURAR ();
					break;
				case "CHECK_MUSIC":
					SONIDO.SONAR (2);
					Debug.Log ("CHECK_MUSIC");
					ObscuredPrefs.SetBool ("MENU_MUSIC", !ObscuredPrefs.GetBool ("MENU_MUSIC"));
					CARGARMENU ();
					break;
				case "CHECK_EFF":
					SONIDO.SONAR (2);
					ObscuredPrefs.SetBool ("MENU_EFECTOS", !ObscuredPrefs.GetBool ("MENU_EFECTOS"));
					CARGARMENU ();
					break;
				case "CHECK_LOW":
					SONIDO.SONAR (2);
					// The graphics choice is only stored. CARGARMENU shows no checkbox for it.
					ObscuredPrefs.SetBool ("MENU_GRAFICOS", false);
					CARGARMENU ();
					break;
				case "CHECK_HIGH":
					SONIDO.SONAR (2);
					ObscuredPrefs.SetBool ("MENU_GRAFICOS",true);
					CARGARMENU ();
					break;
				case "CHECK_VIBRATION":
					SONIDO.SONAR (2);
					ObscuredPrefs.SetBool ("MENU_VIBRACION", !ObscuredPrefs.GetBool ("MENU_VIBRACION"));
					CARGARMENU ();
					break;
				// Ends the tutorial (TUTO 3), grants 100 free-play spins with the play count and
				// denomination reset, unblocks the menus and closes the welcome card.
				case "WELCOME_FREE":
					ObscuredPrefs.SetInt ("TUTO", 3);
					ObscuredPrefs.SetInt ("FREEPLAY_SPIN", 100);
					ObscuredPrefs.SetInt ("FREEPLAY_PLAY", 0);
					ObscuredPrefs.SetInt ("FREEPLAY_DENOM",0);
					CARTELES_HUB.FREEPLAY();
					BLOCK_MENUS = false;
					StartCoroutine (CARGAR_FULL ("WELCOME", false));
					break;
				case "OUTCOIN_ADS":
					// The video reward is RECOMPENSA_NIVEL(level+2)/2. At level 3 that is
					// RECOMPENSA_NIVEL(5) = 1000, so 500 coins.
					ADS_MEDIA.mostrarvideo ("COIN",RECOMPENSA_NIVEL(ObscuredPrefs.GetInt("LEVEL")+2)/2);
					StartCoroutine (CARGAR_FULL ("OUTCOIN", false));
					break;
				case "XL_SPIN":
					// The bonus room is looked up by its instance name, so the room must exist
					// before any XL button is tapped.
					if (BONUS_XL_C == null) {
						BONUS_XL_C = GameObject.Find ("ROOM_XL(Clone)").GetComponent ("BONUS_XL") as BONUS_XL;
					}
					if (BONUS_XL_C.ISREADY ()) {
						StartCoroutine (CARGAR_FULL ("XL", true));
					}
					break;
				case "EXIT_XL":
					if (BONUS_XL_C == null) {
						BONUS_XL_C = GameObject.Find ("ROOM_XL(Clone)").GetComponent ("BONUS_XL") as BONUS_XL;
					}
					// Plays an ad with no reward, then closes the card and spins in mode 2.
					// FULL_XL spins in mode 1 without an ad.
					if (BONUS_XL_C.ISREADY ()) {
						ADS_MEDIA.mostrarvideo ("NADA",0);
						if (BONUS_XL_C == null) {
							BONUS_XL_C = GameObject.Find ("ROOM_XL(Clone)").GetComponent ("BONUS_XL") as BONUS_XL;
						}
						StartCoroutine (CARGAR_FULL ("XL", false));
						StartCoroutine (BONUS_XL_C.SPIN (2));
					}
					break;
				case "FULL_XL":
					if (BONUS_XL_C == null) {
						BONUS_XL_C = GameObject.Find ("ROOM_XL(Clone)").GetComponent ("BONUS_XL") as BONUS_XL;
					}
					if (BONUS_XL_C.ISREADY ()) {
						StartCoroutine (CARGAR_FULL ("XL", false));
						StartCoroutine (BONUS_XL_C.SPIN (1));
					}
					break;
				default:
					break;
				}
			}
		} else {
			// Reached only when the 2D hub ray hit nothing.
			Ray ray = C_3D.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit2;
			if (Physics.Raycast (ray, out hit2)) {
				
				if (hit2.collider != null) {
					Debug.Log ("C_3D:" + hit2.collider.gameObject.name);
					// Tagged 3D objects are split at '_': KENO_BUTTON_PLAY gives {KENO, BUTTON,
					// PLAY}, and KENO_CASILLA_n gives a cell number.
					if (hit2.collider.gameObject.tag == "split") {
						string[] misplit = hit2.collider.gameObject.name.Split ('_');
						switch (misplit[0]) {
						case "RULETA":
							if (RULETA_C == null) {
								RULETA_C = GameObject.Find ("RULETA").GetComponent ("RULETA_CS") as RULETA_CS;
							}
							StartCoroutine (RULETA_C.SPIN ());
							break;
						case "KENO":
							if (KENO_C == null) {
								KENO_C = GameObject.Find ("ROOM_KENO(Clone)").GetComponent ("KENO_CS") as KENO_CS;
							}
							switch (misplit[1]) {
							case "BUTTON":
								switch (misplit[2]) {
								case "PLAY":
									KENO_C.PLAY (MODO);
									break;
								case "RESET":
									KENO_C.RESET ();
									break;
								case "RANDOM":
									KENO_C.RANDOM ();
									break;
								case "BETMAS":
									KENO_C.CARGADENOM (1);
									break;
								case "BETMENOS":
									KENO_C.CARGADENOM (-1);
									break;
								default:
									break;
								}
								break;
							case "CASILLA":
								// Cells are numbered in reverse, so cell n selects 81 - n.
								// KENO_CASILLA_1 selects 80 and KENO_CASILLA_80 selects 1.
								Debug.Log ("int.Parse (misplit [2]%80)" + (81 - int.Parse (misplit [2])));
								KENO_C.SELECTION (81 - int.Parse (misplit [2]));
								break;
							default:
								break;
							}
							break;
						default:
							break;
						}

					} else {
						switch (hit2.collider.gameObject.name) {
						case "XL_SPIN":
							if (BONUS_XL_C == null) {
								BONUS_XL_C = GameObject.Find ("ROOM_XL(Clone)").GetComponent ("BONUS_XL") as BONUS_XL;
							}
							if (BONUS_XL_C.ISREADY ()) {
								// Tapping the 3D XL wheel shows the card first when an ad is
								// loaded, and spins directly when none is.
								if (ADS_MEDIA.VIDEOCARGADO) {
									StartCoroutine (CARGAR_FULL ("XL", true));
								} else {
									StartCoroutine (BONUS_XL_C.SPIN (1));
								}
							}
							break;
						case "RULETA_SPIN":
							if (RULETA_C == null) {
								RULETA_GO = GameObject.Find ("ROOM_RULETA(Clone)");
								RULETA_C = GameObject.Find ("RULETA").GetComponent ("RULETA_CS") as RULETA_CS;
							}
							StartCoroutine(RULETA_C.SPIN ());
							break;
						// Clones named 01 to 15 enter slot machines 1 to 15.
						case "01_MAQUINA(Clone)":
							StartCoroutine (entraramaq (1,hit2.collider.gameObject));
							break;
						case "02_MAQUINA(Clone)":
							StartCoroutine (entraramaq (2,hit2.collider.gameObject));
							break;
						case "03_MAQUINA(Clone)":
							StartCoroutine (entraramaq (3,hit2.collider.gameObject));
							break;
						case "04_MAQUINA(Clone)":
							StartCoroutine (entraramaq (4,hit2.collider.gameObject));
							break;
						case "05_MAQUINA(Clone)":
							StartCoroutine (entraramaq (5,hit2.collider.gameObject));
							break;
						case "06_MAQUINA(Clone)":
							StartCoroutine (entraramaq (6,hit2.collider.gameObject));
							break;
						case "07_MAQUINA(Clone)":
							StartCoroutine (entraramaq (7,hit2.collider.gameObject));
							break;
						case "08_MAQUINA(Clone)":
							StartCoroutine (entraramaq (8,hit2.collider.gameObject));
							break;
						case "09_MAQUINA(Clone)":
							StartCoroutine (entraramaq (9,hit2.collider.gameObject));
							break;
						case "10_MAQUINA(Clone)":
							StartCoroutine (entraramaq (10,hit2.collider.gameObject));
							break;
						case "11_MAQUINA(Clone)":
							StartCoroutine (entraramaq (11,hit2.collider.gameObject));
							break;
						case "12_MAQUINA(Clone)":
							StartCoroutine (entraramaq (12,hit2.collider.gameObject));
							break;
						case "13_MAQUINA(Clone)":
							StartCoroutine (entraramaq (13,hit2.collider.gameObject));
							break;
						case "14_MAQUINA(Clone)":
							StartCoroutine (entraramaq (14,hit2.collider.gameObject));
							break;
						case "15_MAQUINA(Clone)":
							StartCoroutine (entraramaq (15,hit2.collider.gameObject));
							break;
						// The arguments are the required level, the object and the poker id. JACK
						// needs level 0, WILD 50 and ULTIMATI 100.
						case "MAQUINA_POKERJACK":
							StartCoroutine (entrarapoker (0, hit2.collider.gameObject,0));
							break;
						case "MAQUINA_POKERWILD":
							StartCoroutine (entrarapoker (50, hit2.collider.gameObject,1));
							break;
						case "MAQUINA_POKERULTIMATI":
							StartCoroutine (entrarapoker (100, hit2.collider.gameObject,2));
							break;
						default:
							break;
						}
					}
				}
			}
		}
	}
	public void IRAFACEBOOK() {
		StartCoroutine (CONECT_BD.RECONECTAR());
	}
	/// <summary>
	/// Rewards come in steps: below 3 gives 500, below 5 gives 750, below 7 gives 1000 and below 10
	/// gives 1500.
	/// </summary>
	private int RECOMPENSA_NIVEL(int nivel) {
		Debug.Log ("nivel " + nivel);
		if (nivel < 3) {
			return 500;
		} else if (nivel < 5) {
			return 750;
		} else if (nivel < 7) {
			return 1000;
		} else if (nivel < 10) {
			return 1500;
		} else {
			// From 10 up it adds 500 for every full five levels, using integer division. Level 27
			// gives (27-10)/5 = 3, so 3500.
			int resta = (nivel-10)/5;
			return 2000 + (resta * 500);
		}
	}
	/// <summary>
	/// Machine 1 is never locked. Machine ID opens at level (ID-1)*5, so machine 4 opens at level
	/// 15.
	/// </summary>
	private bool BLOQUEADOS(int ID){
		if (ID == 1) {
			return false;
		}
		if (((ID - 1) * 5) <= ObscuredPrefs.GetInt ("LEVEL")) {
			return false;
		} else {
			return true;
		}
	}
	private void MOSTRARBACK(bool bo) {
		SONIDO.SONAR (2);
		// The click sound always plays, but the BACK and EXIT buttons are only swapped when the
		// requested state differs from the last one.
		if (back_st != bo) {
			if (bo) {
				CARTELERIA.BACK.SetActive (true);
				CARTELERIA.EXIT.SetActive (false);
			} else {
				CARTELERIA.BACK.SetActive (false);
				CARTELERIA.EXIT.SetActive (true);
			}
		}
		back_st = bo;
	}
	/// <summary>
	/// Closes the server session before quitting.
	/// </summary>
	private void CLOSEAPP() {
		CONECT_BD.cerrarsesion ();
		Application.Quit ();
	}
	/// <summary>
	/// Zooms C_3D and C_3D2 from the saved field of view to 7 and tilts GO_3D to (2.8, -1.5).
	/// </summary>
	IEnumerator HACERZOOM() {
		StartCoroutine (LOBBY_MOVE.QUITAR_CONO (true));
		float time = 0f;
		// Each step waits 0.01 s and advances by 0.05 times the app speed multiplier. At
		// multiplier 1 that is 22 steps, with the last sample at time 1.05.
		while (time < 1.1f) {
			C_3D.fieldOfView = Mathf.Lerp(MIVIEW_3D, 7 ,ZOOM_IN.Evaluate(time));
			GO_3D.gameObject.transform.localEulerAngles = new Vector3(Mathf.Lerp(0 , 2.8f ,ZOOM_IN.Evaluate(time)),Mathf.Lerp(0 , -1.5f ,ZOOM_IN.Evaluate(time)), 0);
			C_3D2.fieldOfView = Mathf.Lerp(MIVIEW_3D, 7 ,ZOOM_IN.Evaluate(time));
			yield return new WaitForSeconds(0.01f);
			time += 0.05f * TIMEAPP.multiplicador;
		}
	}
	/// <summary>
	/// Like HACERZOOM, but it also slides GO_3D sideways and tilts less.
	/// </summary>
	IEnumerator HACERZOOM2(int id) {
		StartCoroutine (LOBBY_MOVE.QUITAR_CONO (true));
		float time = 0f;
		while (time < 1.1f) {
			C_3D.fieldOfView = Mathf.Lerp(MIVIEW_3D, 7 ,ZOOM_IN.Evaluate(time));
			C_3D2.fieldOfView = Mathf.Lerp(MIVIEW_3D, 7 ,ZOOM_IN.Evaluate(time));
			// entrarapoker passes idpoker - 1, so the x target is -2.5 for JACK, 0 for WILD and
			// 2.5 for ULTIMATI.
			GO_3D.gameObject.transform.localPosition = new Vector3(Mathf.Lerp(0 , 2.5f * id ,ZOOM_IN.Evaluate(time)),20, -10);
			GO_3D.gameObject.transform.localEulerAngles = new Vector3(Mathf.Lerp(0 , 1.5f ,ZOOM_IN.Evaluate(time)),Mathf.Lerp(0 , -0.4f ,ZOOM_IN.Evaluate(time)), 0);
			yield return new WaitForSeconds(0.01f);
			time += 0.05f * TIMEAPP.multiplicador;
		}
	}
	IEnumerator MOSTARASCENSOR(bool inicio) {
		// With inicio false, the elevator buttons jump to the position stored in MENU_ASCENSOR.
		if (inicio == false) {
			if (ObscuredPrefs.GetBool ("MENU_ASCENSOR") == false) {
				BOTONERA_ASCENSOR.gameObject.transform.localPosition = new Vector3 (-8.45f, -1.46f, 0);
			} else {
				BOTONERA_ASCENSOR.gameObject.transform.localPosition = new Vector3 (-8.45f, 1.45f, 0);
			}
			yield return new WaitForSeconds (0.01f);
		} else {
			// With inicio true, the stored flag flips and the buttons slide between y 1.45 and y
			// -1.46.
			if (ObscuredPrefs.GetBool ("MENU_ASCENSOR") == true) {
				ObscuredPrefs.SetBool ("MENU_ASCENSOR", false);
				float time = 0f;
				while (time < 1.1f) {
					BOTONERA_ASCENSOR.gameObject.transform.localPosition = new Vector3 (-8.45f, Mathf.Lerp (1.45f, -1.46f, ZOOM_IN.Evaluate (time)), 0);
					yield return new WaitForSeconds (0.01f);
					time += 0.05f * TIMEAPP.multiplicador;
				}

			} else {
				ObscuredPrefs.SetBool ("MENU_ASCENSOR", true);
				float time = 0f;
				while (time < 1.1f) {
					BOTONERA_ASCENSOR.gameObject.transform.localPosition = new Vector3 (-8.45f, Mathf.Lerp (-1.46f, 1.45f, ZOOM_IN.Evaluate (time)), 0);
					yield return new WaitForSeconds (0.01f);
					time += 0.05f * TIMEAPP.multiplicador;
				}
			}
		}
	}
	/// <summary>
	/// Reverses the machine zoom, from field of view 7 back to the saved value. It slides from the
	/// current x back to 0 and always untilts from (2.8, -1.5).
	/// </summary>
	IEnumerator HACERDESZOOM() {
		float posicionx = GO_3D.gameObject.transform.localPosition.x;
		float time = 0f;
		while (time < 1.1f) {
			C_3D.fieldOfView = Mathf.Lerp( 7,MIVIEW_3D ,ZOOM_IN.Evaluate(time));
			C_3D2.fieldOfView = Mathf.Lerp( 7,MIVIEW_3D ,ZOOM_IN.Evaluate(time));
			GO_3D.gameObject.transform.localPosition = new Vector3(Mathf.Lerp( posicionx,0 ,ZOOM_IN.Evaluate(time)),20, -10);
			GO_3D.gameObject.transform.localEulerAngles = new Vector3(Mathf.Lerp(2.8f , 0 ,ZOOM_IN.Evaluate(time)),Mathf.Lerp( -1.5f,0 ,ZOOM_IN.Evaluate(time)), 0);
			yield return new WaitForSeconds(0.01f);
			time += 0.05f * TIMEAPP.multiplicador;
		}
		// Runs only after the zoom-out loop has finished.
		MAQUINASNUEVAS ();
	}
	public void MAQUINASNUEVAS() {
	}
	/// <summary>
	/// true shows the cone with arguments (2, 1), and false clears LOBBY_MOVE's cone flag before
	/// removing the cone. CONO_XL does the same with (3, 1).
	/// </summary>
	public void CONO_RULETA(bool modo){
		if (modo) {
			StartCoroutine (LOBBY_MOVE.MOSTRAR_CONO (2, 1));
		} else {
			LOBBY_MOVE.MOSTRANDO_CONO = false;
			StartCoroutine (LOBBY_MOVE.QUITAR_CONO (false));
		}
	}
	public void CONO_XL(bool modo){
		if (modo) {
			StartCoroutine (LOBBY_MOVE.MOSTRAR_CONO (3, 1));
		} else {
			LOBBY_MOVE.MOSTRANDO_CONO = false;
			StartCoroutine (LOBBY_MOVE.QUITAR_CONO (false));
		}
	}
	/// <summary>
	/// Locks lobby dragging and turns the lobby toward the wheel room. A room at y angle 0 gets
	/// target 180, and any other angle gets target 0.
	/// </summary>
	public void BLOCK_RULETA(){
		if (RULETA_GO == null) {
			RULETA_GO = GameObject.Find ("ROOM_RULETA(Clone)");
			RULETA_C = GameObject.Find ("RULETA").GetComponent ("RULETA_CS") as RULETA_CS;
		}
		LOBBY_MOVE.MOVER = false;
		Debug.Log("RULETA_GO angle" + RULETA_GO.gameObject.transform.localEulerAngles.y);
		if (RULETA_GO.gameObject.transform.localEulerAngles.y == 0) {
			StartCoroutine (LOBBY_MOVE.FOCUSSALA (180, RULETA_GO.gameObject,ZOOM_IN));
		} else {
			StartCoroutine (LOBBY_MOVE.FOCUSSALA (0, RULETA_GO.gameObject,ZOOM_IN));
		}
	}
	public void BLOCK_SPINXL(){
		if (BONUS_XL_C == null) {
			BONUS_XL_C = GameObject.Find ("ROOM_XL(Clone)").GetComponent ("BONUS_XL") as BONUS_XL;
		}
		LOBBY_MOVE.MOVER = false;
		if (BONUS_XL_C.gameObject.transform.localEulerAngles.y == 0) {
			StartCoroutine (LOBBY_MOVE.FOCUSSALA (180, BONUS_XL_C.gameObject,ZOOM_IN));
		} else {
			StartCoroutine (LOBBY_MOVE.FOCUSSALA (0, BONUS_XL_C.gameObject,ZOOM_IN));
		}
	}
	/// <summary>
	/// Also sets ENKENO so that Escape and the lobby button take the player out of keno.
	/// </summary>
	public void BLOCK_KENO(){
		ENKENO = true;
		if (KENO_C == null) {
			KENO_C = GameObject.Find ("ROOM_KENO(Clone)").GetComponent ("KENO_CS") as KENO_CS;
		}
		LOBBY_MOVE.MOVER = false;
		Debug.Log("KENO_C angle" + KENO_C.gameObject.transform.localEulerAngles.y);
		if (KENO_C.gameObject.transform.localEulerAngles.y == 0) {
			StartCoroutine (LOBBY_MOVE.FOCUSSALA (180, KENO_C.gameObject,ZOOM_IN));
		} else {
			StartCoroutine (LOBBY_MOVE.FOCUSSALA (0, KENO_C.gameObject,ZOOM_IN));
		}
	}
	/// <summary>
	/// Dragging comes back only when no menu panel is open.
	/// </summary>
	public void DESBLOCK_SALA(){
		ENKENO = false;
		if (PANEL_ACTUAL == null) {
			LOBBY_MOVE.MOVER = true;
		}
	}
	/// <summary>
	/// Either rejects a locked poker machine or runs the same entry sequence as entraramaq with a
	/// poker table.
	/// </summary>
	IEnumerator entrarapoker(int nv,GameObject go_maq, int idpoker) {
		// A locked machine still turns the lobby toward it. BLOQUEADOR then stays active until the
		// MAQBLOCK pop-up closes.
		if (nv > ObscuredPrefs.GetInt ("LEVEL")) {
			BLOQUEADOR.SetActive (true);
			LOBBY_MOVE.MOVER = false;
			yield return StartCoroutine (LOBBY_MOVE.IRA (go_maq.transform.eulerAngles.y,ZOOM_IN));
			StartCoroutine (CARGAR_POP ("MAQBLOCK", "LOCKED MACHINE","THIS MACHINE UNLOCKS AT LEVEL "+nv,"LEVEL UP FASTER!",true,false));
		}else{
			BLOQUEADOR.SetActive (true);
			// MAQ is set before the first yield, so a second tap during the transition is ignored.
			if (MOVIDO == false && MAQ == false) {
				POKER = true;
				// The order matters: save the field of view, turn to the machine, start the zoom,
				// cover the screen, swap lobby for machine, uncover, then restore the camera.
				MIVIEW_3D = C_3D.fieldOfView;
				LOBBY_MOVE.MOVER = false;
				MAQ = true;
				Debug.Log("(go_maq.transform.eulerAngles.y)"+(go_maq.transform.eulerAngles.y));
				yield return StartCoroutine (LOBBY_MOVE.IRA (go_maq.transform.eulerAngles.y,ZOOM_IN));
				StartCoroutine (HACERZOOM2 (idpoker-1));
				yield return StartCoroutine (CARTELERIA.CARGAR_C_TICKET (false, true));
				// 99 is stored as the machine id for poker. saliramaq stores 0 on exit.
				ObscuredPrefs.SetInt ("MAQ", 99);
				MAQ = true;
				LOBBY_G.SetActive (false);
				LOBBY_HUB.SetActive (true);
				BOTTON.SetActive (false);
				CREATE_MAQ.CREARPOKER (idpoker);
				// A depth of -1 puts the hub camera behind the others while inside a machine.
				// saliramaq sets it back to 1.
				C_HUB.depth = -1;
				CARTELES_HUB.ENTRANDO ();
				yield return StartCoroutine (CARTELERIA.CARGAR_C_TICKET (true, false));
				SONIDO.CHANGE_MUSIC (2);
				C_3D.fieldOfView = MIVIEW_3D;
				GO_3D.gameObject.transform.localEulerAngles = new Vector3 (0,0,0);
			}
			BLOQUEADOR.SetActive (false);
		}
	}
	/// <summary>
	/// Slot machines have no level check here. The stored MAQ value is the machine number.
	/// </summary>
	IEnumerator entraramaq(int maq,GameObject go_maq) {
		if (MOVIDO == false) {
			BLOQUEADOR.SetActive (true);
			if (MAQ == false) {
				MIVIEW_3D = C_3D.fieldOfView;
				LOBBY_MOVE.MOVER = false;
				MAQ = true;
				yield return StartCoroutine (LOBBY_MOVE.IRA (go_maq.transform.eulerAngles.y,ZOOM_IN));
				StartCoroutine (HACERZOOM ());
				yield return StartCoroutine (CARTELERIA.CARGAR_C_TICKET (false, true));
				// The scene swap and the machine build happen while the screen is covered by the
				// first ticket transition.
				ObscuredPrefs.SetInt ("MAQ", maq);
				MAQ = true;
				LOBBY_G.SetActive (false);
				LOBBY_HUB.SetActive (true);
				BOTTON.SetActive (false);
				MAQ_G.SetActive (true);
				CREATE_MAQ.CREARMAQUINA (maq);
				MECANIC_SLOT.CARGAR_NUEVA_MAQUINA ();
				C_HUB.depth = -1;
				CARTELES_HUB.ENTRANDO ();
				yield return StartCoroutine (CARTELERIA.CARGAR_C_TICKET (true, false));
				C_3D.fieldOfView = MIVIEW_3D;
				GO_3D.gameObject.transform.localEulerAngles = new Vector3 (0,0,0);
			}
			BLOQUEADOR.SetActive (false);
			// Players still in the tutorial get the welcome card after sitting down.
			if (ObscuredPrefs.GetInt ("TUTO") < 3) {
				StartCoroutine (CARGAR_FULL ("WELCOME", true));
			}
		}
	}
	/// <summary>
	/// Leaves a machine in reverse order: block input, cover the screen, clear the machine state,
	/// rebuild the lobby, uncover, zoom out, then allow dragging.
	/// </summary>
	IEnumerator saliramaq() {
		BLOQUEADOR.SetActive (true);
		SONIDO.CHANGE_MUSIC (-1);
		// The machine is deleted and the lobby shown only after the cover transition has finished.
		yield return StartCoroutine (CARTELERIA.CARGAR_C_TICKET (true, true));
		ObscuredPrefs.SetInt ("MAQ", 0);
		MAQ = false;
		POKER = false;
		// The camera is set to field of view 7 and the lobby tilt is reset so that HACERDESZOOM
		// starts from the zoomed-in view.
		C_3D.fieldOfView = 7;
		GO_3D.gameObject.transform.localEulerAngles = new Vector3 (3.57f,0,0);
		CREATE_MAQ.BORRARMAQUINA ();
		CARTELES_HUB.SALIENDO ();
		LOBBY_G.SetActive (true);
		BOTTON.SetActive (true);
		LOBBY_HUB.SetActive (false);
		C_HUB.depth = 1;
		MAQ_G.SetActive (false);
		// The uncover transition is not waited for, so it runs alongside the zoom-out.
		StartCoroutine (CARTELERIA.CARGAR_C_TICKET (false, false));
		yield return StartCoroutine (HACERDESZOOM ());
		LOBBY_MOVE.MOVER = true;
		BLOQUEADOR.SetActive (false);
	}
	/// <summary>
	/// Must be called before CARTEL_TORNEO so the card shows the right position.
	/// </summary>
	public void CARTEL_TORNEO_POS(int pos){
		pos_temp = pos;
	}
	/// <summary>
	/// StartCoroutine runs CARGAR_FULL up to its first yield. When no card is waiting, the VIP
	/// bonus is therefore already added to TORNEO_COIN_PENDIENTE before the stats line below; when
	/// the card must queue, the raw prize is counted.
	/// </summary>
	public void CARTEL_TORNEO(int coins){
		TORNEO_COIN_PENDIENTE = coins;
		UNCLIK = false;
		StartCoroutine(CARGAR_FULL("TORNEO", true));
		ObscuredPrefs.SetInt ("TOURNAMENT_1",ObscuredPrefs.GetInt ("TOURNAMENT_1")+1);	
		ObscuredPrefs.SetLong ("TOURNAMENT_COIN",ObscuredPrefs.GetLong ("TOURNAMENT_COIN")+TORNEO_COIN_PENDIENTE);
	}
	/// <summary>
	/// Starts a new sale when none exists or the last one ended at least 30 minutes ago (-1800 s).
	/// Otherwise it only updates the state of the current sale.
	/// </summary>
	public void CONSTRUIR_SALE(){
		bool construir = false;
		if (ObscuredPrefs.GetString ("BUY_TIME") == "null") {
			construir = true;
		} else {
			System.TimeSpan tiempodiferencia = System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"));
			if (tiempodiferencia.TotalSeconds <= -1800) {
				construir = true;
			}
		}
		if (construir) {
			// A discount below 1 is replaced by 1.5 with a duration of 15 before the sale is
			// built.
			if (ObscuredPrefs.GetFloat ("OUT_DESCUENTO") < 1) {
				ObscuredPrefs.SetFloat ("OUT_DESCUENTO", 1.5f);
				ObscuredPrefs.SetFloat ("OUT_TIEMPO", 15);
			}
			// The end time is HOY_TIME plus OUT_TIEMPO read as seconds. BUY_MULTI takes the
			// discount, for example 1.5.
			ObscuredPrefs.SetString ("BUY_TIME", System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME")).AddSeconds (ObscuredPrefs.GetFloat ("OUT_TIEMPO")).ToString ());
			ObscuredPrefs.SetFloat ("BUY_MULTI", ObscuredPrefs.GetFloat ("OUT_DESCUENTO"));
		} else {
			System.TimeSpan tiempodiferencia = System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"));
			// A sale that ended less than 30 minutes ago drops the multiplier to 1, which means no
			// offer.
			if (tiempodiferencia.TotalSeconds < 0) {
				ObscuredPrefs.SetFloat ("BUY_MULTI", 1);
			}

			else if (( System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))).TotalSeconds < 3) {
				// With under 3 s left, the end is pushed back 3 s, so 2 s left becomes 5 s.
				ObscuredPrefs.SetString ("BUY_TIME", System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")).AddSeconds (3).ToString ());
			}
		}
	}
	/// <summary>
	/// Runs while a sale card is on screen and refreshes both countdowns every second.
	/// </summary>
	public IEnumerator SEGUNDERO_SALE() {
		while (CARTEL_TEMP == SALE_FULL || CARTEL_TEMP == SALEDIARY_FULL ) {
			// Real-time seconds are used, so the time scale does not slow the countdown. At zero
			// the card closes and the loop ends.
			yield return new WaitForSecondsRealtime (1f);
			TX_SALE_TIME_FULL.MI_SetText("SCOREWIN_DORADO",""+(System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))));
			TX_SALED_TIME_FULL.MI_SetText("SCOREWIN_DORADO",""+(System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))));
			if ((System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))).TotalSeconds <= 0) {
				
				StartCoroutine (CARGAR_FULL ("NOSE", false));
				break;
			}
		}
	}
	/// <summary>
	/// IN true queues and shows a card, and IN false closes the card on screen. Shows run one at a
	/// time: a new show waits for ESTANDO_EN_FULL to clear, then for CARTEL_TEMP to clear.
	/// </summary>
	public IEnumerator CARGAR_FULL(string MODO,bool IN){
		Debug.Log ("CARGAR_FULL : " + MODO);
		if (IN) {
			// Polls every 0.1 s, so show requests made close together appear in turn.
			while (ESTANDO_EN_FULL) {
				yield return new WaitForSeconds (0.1f);
			}
			ESTANDO_EN_FULL = true;
			SACANDO_FULL = true;
			LOBBY_MOVE.FULL = true;
			Debug.Log ("LOBBY_MOVE.FULL" + LOBBY_MOVE.FULL);
			while (CARTEL_TEMP != null) {
				yield return new WaitForSeconds (0.1f);
			}
			BLOQUEADOR_FULL.SetActive (true);
			// Each mode sets the card and fills its texts. A mode that sets no card skips the
			// slide and removes the blocker.
			switch (MODO) {
			case "NEWAPP":
				CARTEL_TEMP = NEWAPP_FULL;
				break;
			case "JACKPOT":
				CARTEL_TEMP = JACKPOT_FULL;
				break;
			case "INVITAR":
				CARTEL_TEMP = INVITAR_FULL;
				break;
			case "RULETA":
				CARTEL_TEMP = RULETA_FULL;
				break;
			case "GOLDUP":
				CARTEL_TEMP = GOLDUP_FULL;
				TX_GOLDUP_FULL.MI_SetText ("GENERAL2", "+" + (Mathf.RoundToInt (CARTELERIA.BASE [2] * (CARTELERIA.MULTIBASE [2] / 100f * CARTELERIA.MULTIGENERAL)  * CARTELERIA.MUVP [ObscuredPrefs.GetInt ("VIP")])*2).ToString("N0")+" COINS");
				break;
			case "CERDITO":
				CARTEL_TEMP = CERDITO_FULL;
				float multi = CERDITO ();
				if (multi == 0) {
					TX_CERDITO_FULL2.MI_SetText ("GENERAL", "+" + multi.ToString ("N2") + "%");
				}
				if (multi > 10) {
					if (multi > 100) {
						TX_CERDITO_FULL2.MI_SetText ("GENERAL", "+" + multi.ToString ("N0") + "%");
					}
					else {
						TX_CERDITO_FULL2.MI_SetText ("GENERAL", "+" + multi.ToString ("N1") + "%");
					}
				}
				else {
					TX_CERDITO_FULL2.MI_SetText ("GENERAL", "+" + multi.ToString ("N2") + "%");
				}
				break;
			case "XL":
				BLOCK_SPINXL ();
				CARTEL_TEMP = XL_FULL;
				break;
			case "RATE":
				CARTEL_TEMP = RATE_FULL;
				break;
			case "OUTCOIN":
				CARTEL_TEMP = OUT_FULL;
				break;
			case "VIP":
				CARTEL_TEMP = VIP_FULL;
				TX_VIP_FULL.MI_SetText ("GENERAL3", VIP_NAME [ObscuredPrefs.GetInt ("VIP")]);
				SR_VIP_FULL.sprite = S_VIP [ObscuredPrefs.GetInt ("VIP")];
				TARJETA.sprite = T_VIP [ObscuredPrefs.GetInt ("VIP")];
				VIP_MENU.sprite = S_VIP [ObscuredPrefs.GetInt ("VIP")];
				break;
			case "FACEBOOK":
				CARTEL_TEMP = FACEBOOK_FULL;
				break;
			case "WELCOME":
				CARTEL_TEMP = WELCOME_FULL;
				break;
			case "SALE_DIARY":
				CARTEL_TEMP = SALEDIARY_FULL;
				TX_SALED_TIME_FULL.MI_SetText("SCOREWIN_DORADO",""+(System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))));
				// The multiplier shows as a percent, so 1.5 shows "150%".
				TX_SALED_OFERTA_FULL.MI_SetText ("TITULO", "" + (ObscuredPrefs.GetFloat ("BUY_MULTI") * 100f) + "%");
				break;
			case "SALE":
				CONSTRUIR_SALE ();
				// A sale multiplier of 1 means there is no offer. The out-of-coins card is shown
				// instead, but only when an ad video is loaded.
				if (ObscuredPrefs.GetFloat ("BUY_MULTI") == 1) {
					if (ADS_MEDIA.VIDEOCARGADO) {
						CARTEL_TEMP = OUT_FULL;
					}
				} else {
					CARTEL_TEMP = SALE_FULL;
					TX_SALE_TIME_FULL.MI_SetText("SCOREWIN_DORADO",""+(System.DateTime.Parse (ObscuredPrefs.GetString ("BUY_TIME")) - System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME"))));
					TX_SALE_OFERTA_FULL.MI_SetText ("TITULO", "" + (ObscuredPrefs.GetFloat ("BUY_MULTI") * 100f) + "%");
				}
				break;
			case "TORNEO":
				CARTEL_TEMP = TORNEO_FULL;
				TX_POS_FULL.MI_SetText ("GENERAL3", "#" + pos_temp);
				TX_COIN_FULL.MI_SetText ("GENERAL3", "" + TORNEO_COIN_PENDIENTE.ToString ("n0")+"<ICON>A</ICON> + " + VIP_TORNEOS [ObscuredPrefs.GetInt ("VIP")]+"% <ICON>" + (ObscuredPrefs.GetInt ("VIP")+1)+"</ICON>");
				TX_COIN_FULL2.MI_SetText ("GENERAL3", "" + (TORNEO_COIN_PENDIENTE*((100+VIP_TORNEOS [ObscuredPrefs.GetInt ("VIP")])/100f)).ToString ("n0")+"<ICON>A</ICON>");
				// The VIP bonus is added to the pending prize. For example, 10000 at VIP 2 (+50%)
				// shows and stores 15000.
				TORNEO_COIN_PENDIENTE = Mathf.RoundToInt(TORNEO_COIN_PENDIENTE*((100+VIP_TORNEOS [ObscuredPrefs.GetInt ("VIP")])/100f));
				Debug.Log ("\t\t A \t EVENT_TIPO " + ObscuredPrefs.GetString ("EVENT_TIPO"));
				Debug.Log ("\t\t A \t EVENT_OBJETIVO " + ObscuredPrefs.GetLong ("EVENT_PARAM1_L"));
				Debug.Log ("\t\t A \t pos_temp " + pos_temp);
				// A TOUR event counts this finish when the position is at or above the event's
				// target rank, for example position 3 with a target of 10.
				if (ObscuredPrefs.GetString ("EVENT_TIPO") == "TOUR" && long.Parse(pos_temp.ToString()) <= ObscuredPrefs.GetLong ("EVENT_PARAM1_L")) {
					ObscuredPrefs.SetLong ("EVENT_ACTUAL",ObscuredPrefs.GetLong ("EVENT_ACTUAL")+1);
				}
				SONIDO.SONAR (24);
				break;
			}
			// Slides in over about 50 steps of 0.02 times the speed multiplier, fading the
			// backdrop to 0.8 alpha. The final position and colour are then set exactly.
			if (CARTEL_TEMP != null) {
				SONIDO.SONAR (10);
				CARTEL_TEMP.SetActive (true);
				float time = 0f;
				while (time <= 1) {
					CARTEL_TEMP.transform.localPosition = new Vector3 (CURVA_FULL.Evaluate (time), 0, 0);
					FONDO_FULL.color = new Color (0, 0, 0, Mathf.Lerp (0f, 0.8f, time));
					yield return new WaitForSeconds (0.01f);
					time += 0.02f * TIMEAPP.multiplicador;
				}
				FONDO_FULL.color = new Color (0, 0, 0, 0.8f);
				CARTEL_TEMP.transform.localPosition = new Vector3 (0, 0, 0);
			} else {
				// With no card chosen, only the blocker is removed.
				BLOQUEADOR_FULL.SetActive (false);
			}
			SACANDO_FULL = false;
		} else {
			// A close request is dropped while another card is animating.
			if (SACANDO_FULL == false) {
				SACANDO_FULL = true;
				LOBBY_MOVE.FULL = false;
				Debug.Log ("LOBBY_MOVE.FULL" + LOBBY_MOVE.FULL);
				if (CARTEL_TEMP != null) {
					SONIDO.SONAR (10);
					float time = 0f;
					while (time <= 1) {
						CARTEL_TEMP.transform.localPosition = new Vector3 (0, CURVA_FULL2.Evaluate (time), 0);
						FONDO_FULL.color = new Color (0, 0, 0, Mathf.Lerp (0.8f, 0f, time));
						yield return new WaitForSeconds (0.01f);
						time += 0.02f * TIMEAPP.multiplicador;
					}
					FONDO_FULL.color = new Color (0, 0, 0, 0);
					CARTEL_TEMP.SetActive (false);
					CARTEL_TEMP = null;
					SACANDO_FULL = false;
				}
				// Closing the XL or RULETA card leaves the room locked so its spin can run. Other
				// modes unlock the lobby.
				if (MODO != "XL" && MODO != "RULETA") {
					DESBLOCK_SALA ();
				}
				BLOQUEADOR_FULL.SetActive (false);
				ESTANDO_EN_FULL = false;
			}
		}
	}
	/// <summary>
	/// Shows the small pop-up for the given key, slides it from y -37 to y -23 and darkens the
	/// backdrop. It also blocks input and lobby dragging until QUITAR_POP runs.
	/// </summary>
	public IEnumerator CARGAR_POP(string MODO,string TITULO,string MSG,string BOTTON, bool BACK, bool SOMBRA){
		UNCLIK = false;
		bool OK = true;
		// ADSXL only opens when an ad video is loaded.
		if (MODO == "ADSXL") {
			OK = false;
			if (ADS_MEDIA.VIDEOCARGADO) {
				OK = true;
			}else{
				ESPERANDORESPUESTA = true;
			}
		}
		if (OK) {
			SONIDO.SONAR (10);
			BLOQUEADOR.SetActive (true);
			LOBBY_MOVE.MOVER = false;
			Debug.Log ("MODO " + MODO);
			MODO_POP = MODO;
			POP_GO.SetActive (true);
			POP_TX_TITULO.MI_SetText ("TITULO", TITULO);
			POP_TX_MSG.MI_SetText ("GENERAL", MSG);
			POP_TX_BOTON.MI_SetText ("GENERAL", BOTTON);
			POP_GO_BACK.SetActive (BACK);
			POP_GO_SOMBRA.SetActive (SOMBRA);
			float time = 0f;
			while (time <= 1) {
				// Each step waits 0.002 s, so this slide is faster than the full-screen cards.
				POP_GO.transform.localPosition = Vector3.Lerp (new Vector3 (-2.8f, -37f, 0), new Vector3 (-2.8f, -23f, 0), ZOOM_IN.Evaluate (time));
				FONDO_FULL.color = new Color (0, 0, 0, Mathf.Lerp (0f, 0.8f, time));
				yield return new WaitForSeconds (0.002f);
				time += 0.02f * TIMEAPP.multiplicador;
			}
		}
	}
	/// <summary>
	/// Runs the action for the closed pop-up key, then slides it away. BOTON tells whether the main
	/// button was pressed.
	/// </summary>
	public IEnumerator QUITAR_POP(string MODO,bool BOTON){
		bool animarpantalla = true;
		Debug.Log ("QUITAR_POP_" + MODO);
		// MODO_POP is cleared first, so Escape no longer sees this pop-up while it animates out.
		MODO_POP = "null";
		switch (MODO) {
		case "EXIT_APP":
			if (BOTON) {
				Application.Quit ();	
			} else {
				ESPERANDORESPUESTA = true;
			}
			break;
		case "NEWMAQ":			
			if(MAQ){
				if (BOTON) {
					ESPERANDORESPUESTA = true;
					if (MECANIC_SLOT.BLOCK_MAQ == false && MECANIC_SLOT.MOSTRANDO_CARTEL == false) {
						StartCoroutine (saliramaq ());
					}
				} else {
					ESPERANDORESPUESTA = true;
				}

			}
			break;
		case "REGALO_RATE":
			// Coin rewards are paid at most once per pop-up through UNCLIK.
			if( UNCLIK == false){
				UNCLIK = true;
				VALUES.CHANGE_BALANCE (2500);
			}
			ESPERANDORESPUESTA = true;
			break;
		case "REGALO_INVI":
			if( UNCLIK == false){
				UNCLIK = true;
				VALUES.CHANGE_BALANCE (100000);
				// The invite reward gives 100000 coins and 100 VIP points, and sets INVITAR so
				// that the invite card stops appearing.
				VALUES.CHANGE_VIP (100);
				ObscuredPrefs.SetInt ("INVITAR",1);
				// Two hours of double XP are added from now when none is running, or added to the
				// current end time when one is.
				if (ObscuredPrefs.GetString ("TIME_XP2") == "null") {
					ObscuredPrefs.SetString ("TIME_XP2", System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME")).AddHours (2).ToString ());
				} else {
					ObscuredPrefs.SetString ("TIME_XP2", System.DateTime.Parse (ObscuredPrefs.GetString ("TIME_XP2")).AddHours (2).ToString ());
				}
			}
			ESPERANDORESPUESTA = true;
			break;
		case "FAIL_INVI":
			if( UNCLIK == false){
				UNCLIK = true;
				if (BOTON) {
					FACEBOOK_MIO.FEEDSHARE();
				}
			}
			ESPERANDORESPUESTA = true;
			break;
		case "REGALO_FACE":
			if( UNCLIK == false){
				UNCLIK = true;
				VALUES.CHANGE_BALANCE (10000);
			}
			ESPERANDORESPUESTA = true;
			break;
		case "REGALO":
			Debug.Log ("REGALO_TIPO " + ObscuredPrefs.GetString ("REGALO_TIPO"));
			Debug.Log ("REGALO_VARIABLE " + ObscuredPrefs.GetString ("REGALO_VARIABLE"));
			// A server gift is either coins or double-XP minutes counted from now.
			switch (ObscuredPrefs.GetString ("REGALO_TIPO")) {
			case "COIN":
				VALUES.CHANGE_BALANCE (ObscuredPrefs.GetLong ("REGALO_VARIABLE"));
				break;
			case "XP":
				ObscuredPrefs.SetString ("TIME_XP2", System.DateTime.Parse (ObscuredPrefs.GetString ("HOY_TIME")).AddMinutes (ObscuredPrefs.GetLong ("REGALO_VARIABLE")).ToString ());
				break;
			}
				// The gift keys are deleted after use, so the same gift cannot be read again.
				ObscuredPrefs.DeleteKey("REGALO_TEXTO");
				ObscuredPrefs.DeleteKey("REGALO_TIPO");
				ObscuredPrefs.DeleteKey("REGALO_VARIABLE");
				ObscuredPrefs.DeleteKey("REGALO_VARIABLE2");
				ObscuredPrefs.DeleteKey("REGALO_OK");
			ESPERANDORESPUESTA = true;
			break;
		case "INFO":
			if (BOTON) {
				StartCoroutine (CONECT_BD.RECONECTAR ());	
				ESPERANDORESPUESTA = true;
			}else{
				ESPERANDORESPUESTA = true;
			}
			break;
		case "MAQBLOCK":
			if (BOTON) {
				if (PANEL_ACTUAL == null) {
					MOSTRARBACK (true);
					SONIDO.SONAR (10);
					CARTELERIA.CARGAR_CARTEL ("CAJERO");
					PANEL_TIENDABOOST.SetActive (true);
					PANEL_ACTUAL = PANEL_TIENDABOOST;
				}
			}else{
				ESPERANDORESPUESTA = true;
			}
			break;
		case "GOLDUP":
			ESPERANDORESPUESTA = true;
			break;
		case "EXIT":
			ESPERANDORESPUESTA = true;
			break;
		case "ADS_COLLECT":
			if( UNCLIK == false){
				UNCLIK = true;
				VALUES.CHANGE_BALANCE (RECOMPENSA_NIVEL(ObscuredPrefs.GetInt("LEVEL")+2)/2);
			}
			ESPERANDORESPUESTA = true;
			break;
		case "ADS_FOR_COINS":
			if (BOTON) {
				if (ADS_MEDIA.VIDEOCARGADO) {
					ADS_MEDIA.mostrarvideo ("COIN",RECOMPENSA_NIVEL(ObscuredPrefs.GetInt("LEVEL")+4)/4);
				}
			}else{
				ESPERANDORESPUESTA = true;
			}
			// The ad pop-up skips the slide-out and is placed off-screen at once.
			animarpantalla = false;
			break;
		case "WIN_COINS":
			if( UNCLIK == false){
				UNCLIK = true;
				VALUES.CHANGE_BALANCE (long.Parse (WIN_VIDEO_PENDIENTE.ToString ()));
			}
			break;
		}
		BLOQUEADOR.SetActive (false);
		// ADSXL keeps the lobby locked after closing.
		if (MODO != "ADSXL") {
			LOBBY_MOVE.MOVER = true;
		}
		// The backdrop alpha is taken after the time step, so it reaches 0 one step earlier than
		// the slide finishes.
		if (animarpantalla) {
			SONIDO.SONAR (10);
			float time = 0f;
			while (time <= 1) {
				POP_GO.transform.localPosition = Vector3.Lerp (new Vector3 (-2.8f, -23f, 0), new Vector3 (-2.8f, -37f, 0), ZOOM_IN.Evaluate (time));
				yield return new WaitForSeconds (0.002f);
				time += 0.02f * TIMEAPP.multiplicador;
				FONDO_FULL.color = new Color (0, 0, 0, Mathf.Lerp (0.8f, 0f, time));
			}
			FONDO_FULL.color = new Color (0, 0, 0, 0);
		} else {
			FONDO_FULL.color = new Color (0, 0, 0, 0);
			POP_GO.transform.localPosition = new Vector3 (-2.8f, -37f, 0);
			ESPERANDORESPUESTA = true;
			yield return new WaitForSeconds (0.002f);
		}
	}

}
