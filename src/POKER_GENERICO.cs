/*
 * Runs a video poker table with one main hand and a variable number of secondary hands, driven by
 * left-mouse clicks and a deal-then-draw round. Update sends button-down to CLIC_DOWN, which only
 * shows pressed buttons and plays sounds, and button-up to CLIC_UP, which acts by collider name:
 * it changes denomination or hand count, holds cards, deals or draws. POSICION_MANO gates every
 * action: 0 is idle, -1 means a coroutine is dealing, and 1 means cards can be held before the
 * draw. DEAL charges denomination times N_HAND, updates experience and event counters in
 * ObscuredPrefs, then starts REPARTE_MANO. REPARTE_SEGUNDA_MANO refills every hand, pays out
 * GANANDO (which the public GANAS accumulates) and returns the table to idle.
 */
using UnityEngine;
using System.Collections;
using System;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;

public class POKER_GENERICO : MonoBehaviour
{
	public string MODO;

	public TextBox TEXT_WIN;
	public TextBox TEXT_BET;
	public TextBox TEXT_HAND;
	public DENOM DENOM;
	public GameObject PAYTABLE;
	public GameObject BLOCK;
	public GameObject AVISO;

	public GameObject PREF_HAND;

	/// <summary>
	/// Card-usage flags for the draw, one row per hand and one column per card index 0..51. Row 0
	/// is the main hand and row i+1 is secondary hand i; Start sizes it to MANOS_SECUNDARIAS.Length
	/// + 1 rows.
	/// </summary>
	public bool[,] A_CARTAS_ALL;
	/// <summary>
	/// Cards used by the first deal, shared by all hands, so no hand can draw one of them again.
	/// </summary>
	public bool[] A_CARTAS = new bool[52];
	/// <summary>
	/// Count of cards placed by the first deal; REPARTE_MANO loops until it reaches 5.
	/// </summary>
	public int SELECIONADAS;
	int carta_random;

	public CS_MANO_PRINCIPAL MANO_PRINCIPAL;
	public CS_MANO_SECUNDARIA[] MANOS_SECUNDARIAS;

	public Camera C_SLOT;

	public Sprite REVERSO;
	public Material[] COLOR_WINNER;

	public Sprite[] MULTI_ULTIMATE;


	public Sprite[] FIGURAS;
	public Sprite[] PALOS;
	public Sprite[] NUMEROS;


	/// <summary>
	/// Sets the hand count directly, but only when idle. Out-of-range values wrap into 1..Length+1:
	/// with 4 secondary hands, 0 becomes 5 and 6 becomes 1. Secondary hand i is shown only while i
	/// &lt; N_HAND - 1.
	/// </summary>
	void CARGAR_NEW_HAND (int hand)
	{
		if (POSICION_MANO == 0) {
			SONIDO.SONAR (52);
			// Called before N_HAND changes, so the reset covers the hands and usage rows that were
			// in play under the old count.
			REICINIAR_VALORES ();


			if (hand < 1) {
				hand = MANOS_SECUNDARIAS.Length + 1;
			}
			if (hand > MANOS_SECUNDARIAS.Length + 1) {
				hand = 1;
			}

			N_HAND = hand;
		
			// The product is taken in long so a large denomination times up to 101 hands cannot
			// overflow an int; "n0" adds digit grouping.
			TEXT_BET.MI_SetText ("SCOREBET", "" + (long.Parse (DENOM.DENOM_int ().ToString ()) * long.Parse (N_HAND.ToString ())).ToString ("n0"));
			Debug.Log (" DENOM.DENOM_int ()" + DENOM.DENOM_int ());

			TEXT_HAND.MI_SetText ("SCOREBET", "" + N_HAND);

			for (int i = 0; i < MANOS_SECUNDARIAS.Length; i++) {
				if (i < N_HAND - 1) {
					MANOS_SECUNDARIAS [i].MOSTRAR ();
				} else {
					MANOS_SECUNDARIAS [i].OCULTA ();
				}
			}
		} else {
			SONIDO.SONAR (20);
		}
	}
	void MAVISO ()
	{
		AVISO.SetActive (true);
	}
	/// <summary>
	/// cambio steps the stored denomination index (+1, -1, 0, or 99 to jump to DENOM_GETMAX) and
	/// hand steps N_HAND; both take effect only when idle. MIDENOM is refreshed from DENOM even
	/// when the idle check fails.
	/// </summary>
	void CARGAR_NEW_DENOM (int cambio, int hand)
	{
		bool go = true;
		if (POSICION_MANO == 0) {

			if (MODO == "ULTIMATE" && cambio != 0) {
				go = false;
				// In ULTIMATE a denomination change is refused, with the AVISO panel, unless the
				// main hand and secondary hands 0..3 all have TEMP_MULTI 1. This needs at least
				// four secondary hands.
				if (MANO_PRINCIPAL.TEMP_MULTI == 1 && MANOS_SECUNDARIAS [0].TEMP_MULTI == 1 && MANOS_SECUNDARIAS [1].TEMP_MULTI == 1 && MANOS_SECUNDARIAS [2].TEMP_MULTI == 1 && MANOS_SECUNDARIAS [3].TEMP_MULTI == 1) {
					go = true;
				}
			}
			if (go == false) {
				SONIDO.SONAR (20);
				MAVISO ();
			
			} else {
				REICINIAR_VALORES ();
				if (cambio == 1) {
					SONIDO.SONAR (6);
				}
				if (cambio == -1) {
					SONIDO.SONAR (7);
				}

				int de;

				if (cambio == 99) {
					de = DENOM.DENOM_GETMAX ();
				} else {
					// The index wraps over 0..21: 0 + -1 gives 21 and 21 + 1 gives 0.
					de = ObscuredPrefs.GetInt ("DENOM") + cambio;
					if (de < 0) {
						de = 21;
					}
					if (de > 21) {
						de = 0;
					}
				}

			

				ObscuredPrefs.SetInt ("DENOM", de);
			
			
		
				// The hand count wraps the same way as in CARGAR_NEW_HAND: with 4 secondary hands,
				// N_HAND 5 plus 1 gives 6, which becomes 1.
				int data = N_HAND + hand;
				if (data < 1) {
					data = MANOS_SECUNDARIAS.Length + 1;
				}
				if (data > MANOS_SECUNDARIAS.Length + 1) {
					data = 1;
				}

				N_HAND = data;
		

			
				TEXT_BET.MI_SetText ("SCOREBET", "" + (long.Parse (DENOM.DENOM_int ().ToString ()) * long.Parse (N_HAND.ToString ())).ToString ("n0"));
				Debug.Log (" DENOM.DENOM_int ()" + DENOM.DENOM_int ());

				TEXT_HAND.MI_SetText ("SCOREBET", "" + N_HAND);

				for (int i = 0; i < MANOS_SECUNDARIAS.Length; i++) {
					if (i < N_HAND - 1) {
						MANOS_SECUNDARIAS [i].MOSTRAR ();
					} else {
						MANOS_SECUNDARIAS [i].OCULTA ();
					}
				}
			}
		}

		MIDENOM = DENOM.DENOM_int ();




	}


	public int POSICION_MANO;
	public int N_HAND;
	float GANANDO;


	CARTEL_INGAME CARTEL_INGAME;
	VALUES VALUES;
	SONIDO SONIDO;
	CARTELES_HUB CARTELES_HUB;
	ANI_MONEDAS ANI_MONEDAS;

	/// <summary>
	/// Builds 100 secondary hands from PREF_HAND as children in a grid. In rows 0..2, p jumps from
	/// 3 to 13 and wraps at once, so those rows hold 3 hands each (9 in all). From row 3 on, rows
	/// hold 13 hands each: 7 rows make the other 91.
	/// </summary>
	void INICIANDOJACK ()
	{
		var p = 0;
		var q = 0;
		MANOS_SECUNDARIAS = new CS_MANO_SECUNDARIA[100];
		for (int i = 0; i < 100; i++) {
		
			GameObject go = Instantiate (PREF_HAND, transform.position, transform.rotation) as GameObject;
			MANOS_SECUNDARIAS [i] = go.GetComponent ("CS_MANO_SECUNDARIA") as CS_MANO_SECUNDARIA;
			go.transform.localScale = new Vector3 (0.18f, 0.18f, 0.18f);
			go.name = "HANDSECUNDARIA_" + i;
			go.transform.parent = this.gameObject.transform;
			go.transform.localPosition = new Vector3 (-7.8f + p * 1.3f, -2.7f + 0.68f * q, -0.1f);
			p++;
			if (q < 3) {
			
				// Example: i = 2 makes p 3, which becomes 13, which starts row 1 at p = 0.
				if (p == 3) {
					p = 13;
				}
				if (p == 13) {
					q++;
					p = 0;
				}
			} else {
				if (p == 13) {
					q++;
					p = 0;
				}
			}
		

		}
	
	}

	/// <summary>
	/// Builds 34 secondary hands in a grid. Row 0 wraps when p reaches 2, and later rows wrap at 8,
	/// giving 2 + 4 × 8 = 34.
	/// </summary>
	void INICIANDOWILD ()
	{
		var p = 0;
		var q = 0;
		MANOS_SECUNDARIAS = new CS_MANO_SECUNDARIA[34];
		for (int i = 0; i < 34; i++) {
		
			GameObject go = Instantiate (PREF_HAND, transform.position, transform.rotation) as GameObject;
			MANOS_SECUNDARIAS [i] = go.GetComponent ("CS_MANO_SECUNDARIA") as CS_MANO_SECUNDARIA;
			go.transform.localScale = new Vector3 (0.28f, 0.28f, 0.28f);
			go.name = "HANDSECUNDARIA_" + i;
			go.transform.parent = this.gameObject.transform;
			go.transform.localPosition = new Vector3 (-7.62f + p * 2.15f, -1f + 1.1f * q, -0.1f);
			p++;
		
			if (q < 1 && p == 2) {
				q++;
				p = 0;
			}
			if (p == 8) {
				q++;
				p = 0;
			}

		}
	
	}

	/// <summary>
	/// The hands are built in Awake because Start reads MANOS_SECUNDARIAS.Length. In any other MODO
	/// the array must already be filled.
	/// </summary>
	void Awake ()
	{

		this.name = "DATA_MACHINE";
		if (MODO == "JACK") {
			INICIANDOJACK ();
		}
		if (MODO == "WILD") {
			INICIANDOWILD ();
		}
	
	}

    void Start ()
	{
	
		VALUES = GameObject.Find ("VALUES").GetComponent<VALUES> ();
		DENOM = GameObject.Find ("DENOM").GetComponent ("DENOM") as DENOM;
		CARTELES_HUB = GameObject.Find ("CARTELES_HUB").GetComponent ("CARTELES_HUB") as CARTELES_HUB;
		ANI_MONEDAS = GameObject.Find ("ANIMAR_MONEDAS").GetComponent ("ANI_MONEDAS") as ANI_MONEDAS;
		CARTEL_INGAME = GameObject.Find ("CARTEL_INGAME").GetComponent ("CARTEL_INGAME") as CARTEL_INGAME;
		VALUES = GameObject.Find ("VALUES").GetComponent ("VALUES") as VALUES;
			
		SONIDO = GameObject.Find ("SONIDO").GetComponent ("SONIDO") as SONIDO;

		// The table starts with every hand in play: the main hand plus all secondary hands.
		N_HAND = MANOS_SECUNDARIAS.Length + 1;
		TEXT_HAND.MI_SetText ("SCOREBET", "" + N_HAND);
	
		A_CARTAS_ALL = new bool[MANOS_SECUNDARIAS.Length + 1, 52];
		if (C_SLOT == null) {
			C_SLOT = GameObject.Find ("HUB_CAMERA").GetComponent ("Camera") as Camera;
		}

		MIDENOM = DENOM.DENOM_int ();
		// Steps of 0 and 0 keep the denomination and hand count. The call still resets the hands
		// and refreshes the bet label, hand label and hand visibility, since POSICION_MANO starts
		// at 0.
		CARGAR_NEW_DENOM (0, 0);

	}

	public Sprite FIGURA (int palo)
	{
		return FIGURAS [palo];
	}

	public Sprite PALO (int palo)
	{
		return PALOS [palo];
	}

	public Sprite NUMERO (int numero)
	{
		return NUMEROS [numero];
	}

	/// <summary>
	/// Clears the win label, calls CREATE_CARTAS with -1 on every main position where ISCHECK is
	/// true, and resets the main hand and in-play secondaries. It then clears the first-deal flags
	/// and the usage rows 0..N_HAND-1.
	/// </summary>
	void REICINIAR_VALORES ()
	{
		TEXT_WIN.MI_SetText ("SCOREWIN", "");

		for (int i = 0; i < 5; i++) {
			if (MANO_PRINCIPAL.ISCHECK (i)) {
				MANO_PRINCIPAL.CREATE_CARTAS (i, -1);
			}
		}
		MANO_PRINCIPAL.REINICIAR ();
		for (int j = 0; j < N_HAND - 1; j++) {
			MANOS_SECUNDARIAS [j].REINICIAR ();
		}

		SELECIONADAS = 0;
		for (int i = 0; i < 52; i++) {
		
			A_CARTAS [i] = false;
			for (int j = 0; j < N_HAND; j++) {
				A_CARTAS_ALL [j, i] = false;
			}
		}
	}

	/// <summary>
	/// Blinks BOTONES[8] three times, 0.1 s on and 0.05 s off, and leaves it off.
	/// </summary>
	IEnumerator BRILLAR_SPIN ()
	{
		BOTONES [8].SetActive (true);
		yield return new WaitForSeconds (0.1f);
		BOTONES [8].SetActive (false);

		yield return new WaitForSeconds (0.05f);
		BOTONES [8].SetActive (true);
		yield return new WaitForSeconds (0.1f);
		BOTONES [8].SetActive (false);

		yield return new WaitForSeconds (0.05f);
		BOTONES [8].SetActive (true);
		yield return new WaitForSeconds (0.1f);
		BOTONES [8].SetActive (false);

		yield return new WaitForSeconds (0.05f);
	
	}

	public GameObject[] BOTONES;
	public long MIDENOM;

	/// <summary>
	/// The bet is the denomination times N_HAND. If the bet exceeds the stored balance, nothing
	/// happens.
	/// </summary>
	public void DEAL ()
	{


		long DD;
		int XX = DENOM.DENOM_int ();
		DD = long.Parse (XX.ToString ()) * long.Parse (N_HAND.ToString ());
		Debug.Log ("APUESTA " + DD);
		if (DD <= ObscuredPrefs.GetLong ("BALANCE")) {

			// BLOCK stays active until REPARTE_SEGUNDA_MANO finishes; CLIC_DOWN answers clicks on
			// it with sound 20.
			BLOCK.SetActive (true);

			if (ObscuredPrefs.GetString ("EVENT_TIPO") == "SPIN") {
				XX = DENOM.DENOM_int ();
				if (long.Parse (XX.ToString ()) >= ObscuredPrefs.GetLong ("EVENT_PARAM1_L")) {
					ObscuredPrefs.SetLong ("EVENT_ACTUAL", (ObscuredPrefs.GetLong ("EVENT_ACTUAL") + N_HAND));
				}
			}

			// Experience grows more slowly as hands are added. Fewer than 3 hands gives ADDEXP ×
			// N_HAND, 3..20 gives 3 + (N_HAND-3)/2, and 21 or more gives 13 + (N_HAND-21)/4, using
			// integer division. Example: 10 hands give 6 × ADDEXP and 101 hands give 33 × ADDEXP.
			if (N_HAND < 3) {
				ObscuredPrefs.SetLong ("EXP", (ObscuredPrefs.GetLong ("EXP") + (DENOM.ADDEXP () * N_HAND)));
			} else if (N_HAND < 21) {
				ObscuredPrefs.SetLong ("EXP", (ObscuredPrefs.GetLong ("EXP") + (DENOM.ADDEXP () * (3 + (N_HAND - 3) / 2))));
			} else {
				ObscuredPrefs.SetLong ("EXP", (ObscuredPrefs.GetLong ("EXP") + (DENOM.ADDEXP () * (13 + (N_HAND - 21) / 4))));
			}
			CARTELES_HUB.UPD_EXP ();
			ObscuredPrefs.SetLong ("CERDITO", (ObscuredPrefs.GetLong ("CERDITO") + DENOM.ADDCERDITO () * N_HAND));
			ANI_MONEDAS.ANIMAR_CERDIDTO ();
			// The balance is charged before any card is dealt.
			VALUES.CHANGE_BALANCE ((DD * -1));
			StartCoroutine (REPARTE_MANO ());
			switch (MODO) {
			case "JACK": 
				ObscuredPrefs.SetInt ("L_SPIN_POKER1", ObscuredPrefs.GetInt ("L_SPIN_POKER1") + N_HAND);
				break;
			case "WILD": 
				ObscuredPrefs.SetInt ("L_SPIN_POKER2", ObscuredPrefs.GetInt ("L_SPIN_POKER2") + N_HAND);
				break;
			case "ULTIMATE": 
				ObscuredPrefs.SetInt ("L_SPIN_POKER3", ObscuredPrefs.GetInt ("L_SPIN_POKER3") + N_HAND);
				break;
			}

		}
	}

	/// <summary>
	/// Deals five distinct cards to the main hand by redrawing random indices until an unused one
	/// comes up. Each accepted card waits 0.2 s. Afterwards BOTONES 5 is hidden, 6 and 7 are shown,
	/// and POSICION_MANO becomes 1 so holds and the draw are allowed.
	/// </summary>
	IEnumerator REPARTE_MANO ()
	{
		// -1 makes DEAL, DRAW, holds and bet changes do nothing while cards are being dealt.
		POSICION_MANO = -1;

		GANANDO = 0;
		REICINIAR_VALORES ();
		yield return new WaitForSeconds (0.3f);		
		while (SELECIONADAS != 5) {
			carta_random = UnityEngine.Random.Range (0, 52);
		
			if (A_CARTAS [carta_random] == false) {
				A_CARTAS [carta_random] = true;
				SONIDO.SONAR (51);
				MANO_PRINCIPAL.CREATE_CARTAS (SELECIONADAS, carta_random);
			
				yield return new WaitForSeconds (0.2f);		

				SELECIONADAS++;
			}
		}
		BOTONES [5].SetActive (false);
		BOTONES [6].SetActive (true);
		BOTONES [7].SetActive (true);
		POSICION_MANO = 1;

		yield return new WaitForSeconds (0.2f);		
	


	}

	/// <summary>
	/// Refills the main hand, then each in-play secondary hand, then pays out. A main-hand card is
	/// drawn for each position while ISCHECK is true. The inner loop relies on the CHECK call after
	/// each accepted card to end it.
	/// </summary>
	IEnumerator REPARTE_SEGUNDA_MANO ()
	{
		int contador = 0;
		POSICION_MANO = -1;

		contador = 0;
		while (contador < 5) {
			if (MANO_PRINCIPAL.ISCHECK (contador)) {
				MANO_PRINCIPAL.CREATE_CARTAS (contador, -1);
			} else {
				MANO_PRINCIPAL.SIN_HOLD (contador);
			}
			contador++;
		}
		yield return new WaitForSeconds (0.3f);		
		contador = 0;
		while (contador < 5) {
			while (MANO_PRINCIPAL.ISCHECK (contador)) {

				carta_random = UnityEngine.Random.Range (0, 52);
		
				// A drawn card must be free both in the first deal and in row 0 of this draw.
				if (A_CARTAS [carta_random] == false && A_CARTAS_ALL [0, carta_random] == false) {
					A_CARTAS_ALL [0, carta_random] = true;

					MANO_PRINCIPAL.CHECK (contador);
					SONIDO.SONAR (51);
					MANO_PRINCIPAL.CREATE_CARTAS (contador, carta_random);
			
					yield return new WaitForSeconds (0.2f);		
				
				}
			}
			contador++;
		}
		contador = 0;
		// CHECK runs on all five positions before the main hand is evaluated.
		while (contador < 5) {
			MANO_PRINCIPAL.CHECK (contador);
			contador++;
		}

		MANO_PRINCIPAL.WINNER ();



		for (int i = 0; i < N_HAND - 1; i++) {
			
			yield return new WaitForSeconds (0.02f);		

			SONIDO.SONAR_TONO (50, 1f, i, 0.01f);

			contador = 0;
		
			// Each secondary hand only excludes the first-deal cards and its own row, so two
			// secondary hands can draw the same card. These draws have no per-card delay; there is
			// only a 0.02 s pause per hand with a tone that rises with i.
			while (contador < 5) {
				while (MANOS_SECUNDARIAS [i].MICARTA (contador)) {

					carta_random = UnityEngine.Random.Range (0, 52);
		
					if (A_CARTAS [carta_random] == false && A_CARTAS_ALL [i + 1, carta_random] == false) {
						A_CARTAS_ALL [i + 1, carta_random] = true;

						MANOS_SECUNDARIAS [i].CREATE_CARTAS (contador, carta_random);
				
					}
				}
				contador++;
			}

			MANOS_SECUNDARIAS [i].WINNER ();

		}


		// The sound tier depends on the win relative to N_HAND. Example: with 5 hands, GANANDO 20
		// is at least 15 and below 50, so sound 55 plays.
		if (GANANDO != 0) {
			if (GANANDO < N_HAND) {
				SONIDO.SONAR (53);
			} else if (GANANDO < 3 * N_HAND) {
				SONIDO.SONAR (54);
			} else if (GANANDO < 10 * N_HAND) {
				SONIDO.SONAR (55);
			} else {
				SONIDO.SONAR (56);
			}
		}
		yield return new WaitForSeconds (0.5f);

		// A win of at least 10 × N_HAND shows the mega banner and at least 3 × N_HAND shows the
		// big banner. The coroutine waits for the banner to finish.
		if (GANANDO >= 10 * N_HAND) {
			yield return StartCoroutine (CARTEL_INGAME.M_MEGAWIN (DENOM.DENOM_LONG_CREDIT (GANANDO), false));
		} else if (GANANDO >= 3 * N_HAND) {
			yield return StartCoroutine (CARTEL_INGAME.M_BIGWIN (DENOM.DENOM_LONG_CREDIT (GANANDO), false));
		} else if (GANANDO > 0) {
			SONIDO.SONAR (13);
		}

		switch (MODO) {
		case "JACK": 
			
			ObscuredPrefs.SetFloat ("L_WIN_POKER1", ObscuredPrefs.GetFloat ("L_WIN_POKER1") + GANANDO);
			break;
		case "WILD": 
			
			ObscuredPrefs.SetFloat ("L_WIN_POKER2", ObscuredPrefs.GetFloat ("L_WIN_POKER2") + GANANDO);
			break;
		case "ULTIMATE": 
			
			ObscuredPrefs.SetFloat ("L_WIN_POKER3", ObscuredPrefs.GetFloat ("L_WIN_POKER3") + GANANDO);
			break;
		}
		// GANANDO is converted to credits by DENOM_LONG_CREDIT before it is added to the balance.
		if (GANANDO > 0) {
			VALUES.CHANGE_BALANCE (DENOM.DENOM_LONG_CREDIT (GANANDO));
			VALUES.MAJOR_COIN (DENOM.DENOM_LONG_CREDIT (GANANDO));
		}

		long ganas = DENOM.DENOM_LONG_CREDIT (GANANDO);

		if (ObscuredPrefs.GetString ("EVENT_TIPO") == "WINMIN" && ganas >= ObscuredPrefs.GetLong ("EVENT_PARAM1_L")) {
			ObscuredPrefs.SetLong ("EVENT_ACTUAL", (ObscuredPrefs.GetLong ("EVENT_ACTUAL") + 1));
		}

		if (ObscuredPrefs.GetString ("EVENT_TIPO") == "SLOT_CREDIT") {
			ObscuredPrefs.SetLong ("EVENT_ACTUAL", (ObscuredPrefs.GetLong ("EVENT_ACTUAL") + ganas));
		}
		if (GANANDO >= (N_HAND * 3) && ObscuredPrefs.GetString ("EVENT_TIPO") == "10WIN") {
			ObscuredPrefs.SetLong ("EVENT_ACTUAL", (ObscuredPrefs.GetLong ("EVENT_ACTUAL") + 1));
		}
		if (GANANDO >= (N_HAND * 10) && ObscuredPrefs.GetString ("EVENT_TIPO") == "25WIN") {
			ObscuredPrefs.SetLong ("EVENT_ACTUAL", (ObscuredPrefs.GetLong ("EVENT_ACTUAL") + 1));
		}
		BOTONES [5].SetActive (true);
		BOTONES [6].SetActive (false);
		BOTONES [7].SetActive (false);

		yield return new WaitForSeconds (0.2f);		
		// Returning to idle comes last, after the event counters and buttons are updated, so a new
		// DEAL cannot start early.
		POSICION_MANO = 0;
		StartCoroutine (BRILLAR_SPIN ());
		BLOCK.SetActive (false);
	}

	/// <summary>
	/// Adds to the running win of the current round; the label shows the total converted to
	/// credits.
	/// </summary>
	public void GANAS (float id)
	{
		GANANDO += id;
		TEXT_WIN.MI_SetText ("SCOREWIN", DENOM.DENOM_LONG_CREDIT (GANANDO).ToString ("N0"));

	}




	/// <summary>
	/// Evaluates the main hand and each in-play secondary hand.
	/// </summary>
	void CHECK_WINNER ()
	{
		MANO_PRINCIPAL.WINNER ();
		for (int i = 0; i < N_HAND - 1; i++) {
			MANOS_SECUNDARIAS [i].WINNER ();
		}
	}

	/// <summary>
	/// Copies the main hand's card at position id to the same position of every in-play secondary
	/// hand.
	/// </summary>
	void SHOW_SECUNDARIAS (int id)
	{
		for (int i = 0; i < N_HAND - 1; i++) {
			MANOS_SECUNDARIAS [i].SHOW_CARTA (id, MANO_PRINCIPAL.CARTA (id));
		}
	}

	/// <summary>
	/// Index into BOTONES of the button drawn as pressed, or -1 when none; CLIC_UP restores it.
	/// </summary>
	int PULSADO = -1;
	/// <summary>
	/// BOTONES order: 0 info, 1 hand up, 2 hand down, 3 bet max, 4 bet down, 5 deal, 6 draw.
	/// </summary>
	void PULSAR (string BOTTON)
	{
		switch (BOTTON) {
		
		case "INFO":
			PULSADO = 0;
			break;
		case "HANDMAS":
			PULSADO = 1;
			break;
		case "HANDMENOS":
			PULSADO = 2;
			break;
		case "BETMAX":
			PULSADO = 3;
			break;
		case "BETMENOS":
			PULSADO = 4;
			break;
		case "DEAL":
			PULSADO = 5;
			break;
		case "DRAW":
			PULSADO = 6;
			break;
		}
		if (PULSADO != -1) {
			SONIDO.SONAR (15);
			BOTONES [PULSADO].SetActive (false);
		}
	}

	void CLIC_DOWN ()
	{
		// A raycast with a zero direction tests only the point under the mouse.
		RaycastHit2D hit = Physics2D.Raycast (C_SLOT.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);


		if (hit.collider != null) {
			switch (hit.collider.gameObject.name) {
			
			case "POKER_INFO":
				PULSAR ("INFO");
				break;
			case "POKER_DEAL":
				// The deal button is drawn as DRAW while holds are open (POSICION_MANO 1) and does
				// nothing while dealing.
				if (POSICION_MANO == 0) {
					SONIDO.SONAR (9);
					PULSAR ("DEAL");
				} else {
					if (POSICION_MANO == 1) {
						SONIDO.SONAR (9);
						PULSAR ("DRAW");
					}
	
				}
				break;
			case "POKER_BETMAX":
				PULSAR ("BETMAX");
				break;
			case "POKER_BETMENOS":
				PULSAR ("BETMENOS");
				break;
			case "POKER_HANDMAS":
				PULSAR ("HANDMAS");
				break;
			case "POKER_HANDMENOS":
				PULSAR ("HANDMENOS");
				break;
			case "BLOCK":
				SONIDO.SONAR (20);
				break;
			}
		}
	}

	/// <summary>
	/// Performs the actions on release, after restoring any pressed button.
	/// </summary>
	void CLIC_UP ()
	{
		if (PULSADO != -1) {
			SONIDO.SONAR (16);
			BOTONES [PULSADO].SetActive (true);
			PULSADO = -1;
		}
		RaycastHit2D hit = Physics2D.Raycast (C_SLOT.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
		if (hit.collider != null) {
			Debug.Log ("POKER:" + hit.collider.gameObject.name);
			// Objects tagged split are named HANDSECUNDARIA_i. Clicking one sets N_HAND to i + 2,
			// the smallest count that shows it: HANDSECUNDARIA_0 gives 2 hands.
			if (hit.collider.gameObject.tag == "split") {
				string[] PARTES = hit.collider.gameObject.name.Split (new string[] {
					"_"
				}, StringSplitOptions.None);
				switch (PARTES [0]) {
				case "HANDSECUNDARIA":
					
					//+2 ES PORQUE HACIA ATRAS PUEDO PULSAR HASTA ÑA MANO 1 , NO ESTA SOBRANT EL PARTES[0]
					CARGAR_NEW_HAND (int.Parse (PARTES [1].ToString ()) + 2);
				
					break;
				}
			} else {
				switch (hit.collider.gameObject.name) {
				
				case "POKER_INFO":
					if (PAYTABLE.activeInHierarchy)
						PAYTABLE.SetActive (false);
					else
						PAYTABLE.SetActive (true);                       
                       
					break;
				case "PAYTABLE":
					PAYTABLE.SetActive (false);
					break;
				case "POKER_DEAL":
					if (POSICION_MANO == 0) {
						DEAL ();
					} else {
						if (POSICION_MANO == 1) {
							StartCoroutine (REPARTE_SEGUNDA_MANO ());
						}
					}
					break;
				// The bet buttons step the denomination index by ±1 and the hand buttons step
				// N_HAND by ±1. Both go through CARGAR_NEW_DENOM, so its idle check, ULTIMATE
				// check and wrap rules apply.
				case "POKER_BETMAX":
					CARGAR_NEW_DENOM (1, 0);
					break;
				case "POKER_BETMENOS":
					CARGAR_NEW_DENOM (-1, 0);
					break;
				case "POKER_HANDMAS":
					CARGAR_NEW_DENOM (0, 1);
					break;
				case "POKER_HANDMENOS":
					CARGAR_NEW_DENOM (0, -1);
					break;
				// A main card can only be toggled while holds are open, and its card is mirrored
				// into every in-play secondary hand.
				case "MAINCARTA_0":
					if (POSICION_MANO == 1) {
						SONIDO.SONAR (52);
						MANO_PRINCIPAL.CHECK (0);
						SHOW_SECUNDARIAS (0);
					} else {
						SONIDO.SONAR (20);
					}
					break;
				case "MAINCARTA_1":
					if (POSICION_MANO == 1) {
						SONIDO.SONAR (52);
		
						MANO_PRINCIPAL.CHECK (1);
						SHOW_SECUNDARIAS (1);

					} else {
						SONIDO.SONAR (20);
					}
					break;
				case "MAINCARTA_2":
					if (POSICION_MANO == 1) {
						SONIDO.SONAR (52);
						MANO_PRINCIPAL.CHECK (2);
						SHOW_SECUNDARIAS (2);
					} else {
						SONIDO.SONAR (20);
					}
					break;
				case "MAINCARTA_3":
					if (POSICION_MANO == 1) {
						SONIDO.SONAR (52);
						MANO_PRINCIPAL.CHECK (3);
						SHOW_SECUNDARIAS (3);
					} else {
						SONIDO.SONAR (20);
					}
					break;
				case "MAINCARTA_4":
					if (POSICION_MANO == 1) {
						SONIDO.SONAR (52);
						MANO_PRINCIPAL.CHECK (4);
						SHOW_SECUNDARIAS (4);
					} else {
						SONIDO.SONAR (20);
					}
					break;
                           
				// Resets TEMP_MULTI to 1 on exactly the hands CARGAR_NEW_DENOM checks in ULTIMATE,
				// so the next bet change is accepted.
				case "CAMBIAR":
					MANO_PRINCIPAL.TEMP_MULTI = 1;
					MANOS_SECUNDARIAS [0].TEMP_MULTI = 1;
					MANOS_SECUNDARIAS [1].TEMP_MULTI = 1;
					MANOS_SECUNDARIAS [2].TEMP_MULTI = 1;
					MANOS_SECUNDARIAS [3].TEMP_MULTI = 1;
					REICINIAR_VALORES ();
					AVISO.SetActive (false);
					break;
				case "CONTINUAR":
					AVISO.SetActive (false);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Polls the left mouse button. If press and release land in the same frame, CLIC_DOWN runs
	/// first.
	/// </summary>
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			CLIC_DOWN ();
		}
		if (Input.GetMouseButtonUp (0)) {
			CLIC_UP ();
		}
	}
}
