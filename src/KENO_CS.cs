/*
 * Runs a ten-pick keno table: the player marks up to ten of 80 board cells, then a round draws 20
 * distinct numbers, lights hits and misses, and pays a multiplier of the bet chosen by hit count.
 * Mouse input is raycast from the 3D camera onto named button colliders, and a release outside
 * game mode zooms the camera into the table. GAME_SELECT, GAME_RANDOM, SELECTION_N, SELECTION_W
 * and ENRONDA are shared by every action, and most actions do nothing while ENRONDA is true. Each
 * action that starts a new pick or draw first clears a finished 20-ball result still on screen.
 * Balance, bet level and event counters persist through ObscuredPrefs.
 */
using System;
using System.Collections;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class KENO_CS : MonoBehaviour
{
	private CARTELES_HUB CARTELES_HUB;

	private ANI_MONEDAS ANI_MONEDAS;

	private VALUES VALUES;

	private CARTEL_INGAME CARTEL_INGAME;

	public SONIDO SONIDO;

	private TIMEAPP TIMEAPP;

	private DENOM DENOM;

	/// <summary>
	/// Board cells indexed by keno number minus one, so number 1 is MESH_KENO[0] and 80 is
	/// MESH_KENO[79].
	/// </summary>
	public SpriteRenderer[] MESH_KENO = new SpriteRenderer[80];

	public Material KENO_OFF;

	public Material KENO_ON;

	public Material KENO_WIN;

	public Material KENO_LOSSER;

	/// <summary>
	/// One label, ball and circle per drawn ball, indexed by draw order 0..19 in RONDA.
	/// </summary>
	public TextBox[] BALL_NUMBER = new TextBox[20];

	public GameObject PREF_BOTON;

	public GameObject PREF_SP;

	public GameObject[] BALL = new GameObject[20];

	public SpriteRenderer[] BALL_CIRCLE = new SpriteRenderer[20];

	public GameObject MIPARENT;

	public AnimationCurve CURVA_bola;

	private HUB HUB_G;

	public Material BALL_BLANCO;

	public Material BALL_VERDE;

	public GameObject BT_RESET;

	public GameObject TEMPPULSADO;

	public GameObject BT_RAND;

	public GameObject BT_START;

	public GameObject BT_BETMAS;

	public GameObject BT_BETMENOS;

	public GameObject TEMP_NUMBER;

	public SpriteRenderer TEMP_NUMBER_SP;

	public TextBox TX_DENOM;

	public TextBox TX_HITS;

	public TextBox TX_WIN;

	public TextBox TX_SELECT;

	private int col;

	private int linea;

	/// <summary>
	/// Player picks as boxed ints 1..80, at most ten; Contains and Remove match them by value.
	/// </summary>
	public ArrayList GAME_SELECT = new ArrayList();

	/// <summary>
	/// Drawn numbers for the current or last round; a count of 20 means a finished draw is still
	/// shown and must be cleared before the next pick or draw.
	/// </summary>
	public ArrayList GAME_RANDOM = new ArrayList();

	private int random_d;

	/// <summary>
	/// True from the start of RONDA until its payout finishes; it blocks selection, reset, random
	/// picks and bet changes.
	/// </summary>
	public bool ENRONDA;

	/// <summary>
	/// Count of picks in GAME_SELECT; PLAY needs exactly 10.
	/// </summary>
	private int SELECTION_N;

	/// <summary>
	/// Hits in the current draw, used as the index into PREMIO.
	/// </summary>
	private int SELECTION_W;

	/// <summary>
	/// Payout multiplier per hit count 0..10; the index equals the hits, so fewer than four hits
	/// pay nothing.
	/// </summary>
	public long[] PREMIO = new long[11];

	public string[] HITS = new string[12];

	/// <summary>
	/// Far clip plane saved when entering game mode and restored on return to the lobby or on
	/// destroy.
	/// </summary>
	private float OLD_FAR;

	/// <summary>
	/// Set by PLAY("LONG"); RONDA replays while it stays true, and any mouse press clears it.
	/// </summary>
	public bool AUTOPLAY;

	public Camera C_3D;

	/// <summary>
	/// True while the camera is zoomed onto the table.
	/// </summary>
	public bool MODO_JUEGO;

	public GameObject GO_MODOJUEGO_GENERAL;

	public GameObject GO_MODOJUEGO_MESA;

	public GameObject LOBBY_G;

	private void Start()
	{
		this.MODO_JUEGO = false;
		this.LOBBY_G = GameObject.Find("LOBBY_KENO");
		this.CARTEL_INGAME = (GameObject.Find("CARTEL_INGAME").GetComponent("CARTEL_INGAME") as CARTEL_INGAME);
		this.CARTELES_HUB = (GameObject.Find("CARTELES_HUB").GetComponent("CARTELES_HUB") as CARTELES_HUB);
		this.ANI_MONEDAS = (GameObject.Find("ANIMAR_MONEDAS").GetComponent("ANI_MONEDAS") as ANI_MONEDAS);
		this.VALUES = (GameObject.Find("VALUES").GetComponent("VALUES") as VALUES);
		this.SONIDO = (GameObject.Find("SONIDO").GetComponent("SONIDO") as SONIDO);
		this.C_3D = GameObject.Find("3D_CAMERA").GetComponent<Camera>();
		this.HUB_G = (GameObject.Find("SCRIPT").GetComponent("HUB") as HUB);
		this.TIMEAPP = (GameObject.Find("TIMESCALE").GetComponent("TIMEAPP") as TIMEAPP);
		this.DENOM = (GameObject.Find("DENOM").GetComponent("DENOM") as DENOM);
		// Multipliers and labels must line up: HITS[i] describes PREMIO[i] for 4..10, and HITS[3]
		// stands for every count from 0 to 3.
		this.PREMIO[0] = 0L;
		this.PREMIO[1] = 0L;
		this.PREMIO[2] = 0L;
		this.PREMIO[3] = 0L;
		this.PREMIO[4] = 1L;
		this.PREMIO[5] = 5L;
		this.PREMIO[6] = 15L;
		this.PREMIO[7] = 100L;
		this.PREMIO[8] = 1000L;
		this.PREMIO[9] = 10000L;
		this.PREMIO[10] = 50000L;
		this.HITS[10] = "10 x50,000";
		this.HITS[9] = "9 x10,000";
		this.HITS[8] = "8 x1,000";
		this.HITS[7] = "7 x100";
		this.HITS[6] = "6 x15";
		this.HITS[5] = "5 x5";
		this.HITS[4] = "4 x1";
		this.HITS[3] = "3...0 x0";
		// 99 matches no row, so the paytable is drawn with no highlight.
		this.PAYOUT(99);
		// Zero keeps the stored bet level, only wrapping it into range and refreshing the bet
		// text.
		this.CARGADENOM(0);
	}

	/// <summary>
	/// Steps or resets the persisted bet level. 99 jumps to DENOM_GETMAX(); any other value is
	/// added to the stored "DENOM". Outside a round the level wraps within 0..21: stored 21 with +1
	/// gives 22, which becomes 0, and stored 0 with -1 becomes 21. During a round nothing is
	/// written.
	/// </summary>
	public void CARGADENOM(int cambio)
	{
		int denom_id;
		if (cambio == 99)
		{
			denom_id = this.DENOM.DENOM_GETMAX();
		}
		else
		{
			denom_id = ObscuredPrefs.GetInt("DENOM") + cambio;
			if (cambio > 0)
			{
				StartCoroutine(this.PRESS(this.BT_BETMAS));
			}
			else
			{
				StartCoroutine(this.PRESS(this.BT_BETMENOS));
			}
		}
		if (!this.ENRONDA)
		{
			if (cambio != 0)
			{
				if (cambio > 0)
				{
					this.SONIDO.SONAR(6);
				}
				else
				{
					this.SONIDO.SONAR(7);
				}
			}
			if (denom_id < 0)
			{
				denom_id = 21;
			}
			if (denom_id > 21)
			{
				denom_id = 0;
			}
			ObscuredPrefs.SetInt("DENOM", denom_id);
			this.TX_DENOM.Mi_SetText_sizemumber("SCOREBET", (long)this.DENOM.DENOM_int(), 0.6f, 12f);
		}
	}

	/// <summary>
	/// Highlights the row for the given hit count and shows its prize converted through DENOM to
	/// credits.
	/// </summary>
	public void CHECKHITS(int cambio)
	{
		this.PAYOUT(cambio);
		this.TX_WIN.Mi_SetText_sizemumber("SCOREBET", this.DENOM.DENOM_LONG_CREDIT_KENO(this.PREMIO[cambio]), 0.6f, 12f);
	}

	/// <summary>
	/// Pays a round for a hit count. Events "10WIN" and "25WIN" advance at multipliers of 5 and 10;
	/// a banner is awaited for 15 or more (mega) or 5 to 14 (big), and 1 to 4 only plays a sound.
	/// Example: 6 hits gives PREMIO[6] = 15, so both events count and the mega banner runs before
	/// crediting. Credits go to balance and coin totals, while "L_KENO" adds the raw multiplier.
	/// </summary>
	public IEnumerator WINNER(int cambio)
	{
		if (this.PREMIO[cambio] >= 5L && ObscuredPrefs.GetString("EVENT_TIPO") == "10WIN")
		{
			ObscuredPrefs.SetLong("EVENT_ACTUAL", ObscuredPrefs.GetLong("EVENT_ACTUAL") + 1L);
		}
		if (this.PREMIO[cambio] >= 10L && ObscuredPrefs.GetString("EVENT_TIPO") == "25WIN")
		{
			ObscuredPrefs.SetLong("EVENT_ACTUAL", ObscuredPrefs.GetLong("EVENT_ACTUAL") + 1L);
		}
		if (this.PREMIO[cambio] >= 15L)
		{
			yield return StartCoroutine(this.CARTEL_INGAME.M_MEGAWIN(this.DENOM.DENOM_LONG_CREDIT_KENO(this.PREMIO[cambio]), false));
		}
		else if (this.PREMIO[cambio] >= 5L)
		{
			yield return StartCoroutine(this.CARTEL_INGAME.M_BIGWIN(this.DENOM.DENOM_LONG_CREDIT_KENO(this.PREMIO[cambio]), false));
		}
		else if (this.PREMIO[cambio] >= 1L)
		{
			this.SONIDO.SONAR(13);
		}
		if (this.PREMIO[cambio] >= 1L)
		{
			this.VALUES.CHANGE_BALANCE(long.Parse(this.DENOM.DENOM_LONG_CREDIT_KENO(this.PREMIO[cambio]).ToString()));
			this.VALUES.MAJOR_COIN(long.Parse(this.DENOM.DENOM_LONG_CREDIT_KENO(this.PREMIO[cambio]).ToString()));
			ObscuredPrefs.SetInt("L_KENO", ObscuredPrefs.GetInt("L_KENO") + (int)this.PREMIO[cambio]);
			this.HUB_G.MECANIC_SLOT.LOGROS.REFRESCARKENO(false);
		}
		yield return new WaitForSeconds(0.01f);
	}

	/// <summary>
	/// Mouse-down handler: raycasts from the 3D camera and sinks one of the five named keno
	/// buttons, remembering it in TEMPPULSADO for the release.
	/// </summary>
	private void PULSAR_DOWN()
	{
		Debug.Log("pulsando");
		// Any press stops autoplay, so the end of the running RONDA does not replay.
		this.AUTOPLAY = false;
		Ray ray = this.C_3D.ScreenPointToRay(Input.mousePosition);
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit) && raycastHit.collider != null)
		{
			string name = raycastHit.collider.gameObject.name;
			if (name != null && (name == "KENO_BUTTON_RESET" || name == "KENO_BUTTON_BETMAS" || name == "KENO_BUTTON_BETMENOS" || name == "KENO_BUTTON_RANDOM" || name == "KENO_BUTTON_PLAY"))
			{
				this.PRESSBOTON(raycastHit.collider.gameObject);
			}
		}
	}

	/// <summary>
	/// Repeats the raycast on release; if the pointer is still over a keno button, it starts the
	/// zoom into game mode.
	/// </summary>
	private void PULSAR_DOWN2()
	{
		Debug.Log("pulsando");
		this.AUTOPLAY = false;
		Ray ray = this.C_3D.ScreenPointToRay(Input.mousePosition);
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit) && raycastHit.collider != null)
		{
			string name = raycastHit.collider.gameObject.name;
			if (name != null)
			{
				if (name == "KENO_BUTTON_RESET" || name == "KENO_BUTTON_BETMAS" || name == "KENO_BUTTON_BETMENOS" || name == "KENO_BUTTON_RANDOM" || name == "KENO_BUTTON_PLAY")
				{
					StartCoroutine(this.PASAR_MODO_JUEGO());
				}
			}
		}
	}

	/// <summary>
	/// Raises the sunk button again; outside game mode the release is also used to enter game mode.
	/// </summary>
	private void PULSAR_UP()
	{
		if (this.TEMPPULSADO != null)
		{
			if (!this.MODO_JUEGO)
			{
				this.PULSAR_DOWN2();
			}
			this.SONIDO.SONAR(16);
			this.TEMPPULSADO.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.TEMPPULSADO = null;
		}
	}

	/// <summary>
	/// Down and up are checked separately, so a press and a release in the same frame both run,
	/// press first.
	/// </summary>
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.PULSAR_DOWN();
		}
		if (Input.GetMouseButtonUp(0))
		{
			this.PULSAR_UP();
		}
	}

	/// <summary>
	/// A field of view other than 30 means the camera is still zoomed, so camera and lobby position
	/// are put back.
	/// </summary>
	public void OnDestroy()
	{
		Debug.Log("OnDestroy");
		if (gameObject.activeInHierarchy && this.C_3D.fieldOfView != 30f)
		{
			this.C_3D.farClipPlane = this.OLD_FAR;
			this.C_3D.fieldOfView = 30f;
			this.LOBBY_G.transform.localPosition = new Vector3(-800.055f, 2f, -0.02f);
		}
	}

	/// <summary>
	/// Reverses the zoom: i runs from 1 down to 0 in 0.05 steps, then exact lobby values are set
	/// because the float steps may stop short of 0. It then waits for any running round to finish
	/// before clearing MODO_JUEGO and unlocking the hall.
	/// </summary>
	public IEnumerator PASAR_MODO_LOBBY()
	{
		this.AUTOPLAY = false;
		this.LOBBY_G.transform.localPosition = new Vector3(-800.055f, 2f, -0.02f);
		for (float i = 1f; i >= 0f; i -= 0.05f)
		{
			this.C_3D.fieldOfView = Mathf.Lerp(30f, 25f, i);
			this.GO_MODOJUEGO_GENERAL.transform.localPosition = new Vector3(0f, Mathf.Lerp(0f, -0.45f, i), 0f);
			this.GO_MODOJUEGO_MESA.transform.localPosition = new Vector3(0f, Mathf.Lerp(0f, 0.2f, i), 1.75f);
			this.GO_MODOJUEGO_MESA.transform.localScale = Vector3.Lerp(new Vector3(1.1f, 1.1f, 1.1f), new Vector3(0.9f, 0.9f, 0.9f), i);
			yield return new WaitForSeconds(0.01f);
		}
		this.C_3D.farClipPlane = this.OLD_FAR;
		this.C_3D.fieldOfView = 30f;
		this.GO_MODOJUEGO_GENERAL.transform.localPosition = new Vector3(0f, 0f, 0f);
		this.GO_MODOJUEGO_MESA.transform.localPosition = new Vector3(0f, 0f, 1.75f);
		this.GO_MODOJUEGO_MESA.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		while (this.ENRONDA)
		{
			yield return new WaitForSeconds(0.1f);
		}
		this.MODO_JUEGO = false;
		this.HUB_G.DESBLOCK_SALA();
		this.HUB_G.MAQUINASNUEVAS();
	}

	/// <summary>
	/// Saves the far clip plane before shrinking it to 20 and blocks the hub, then lerps the field
	/// of view from 30 to 25 while moving and shrinking the table over about 21 steps 0.01 s apart.
	/// Exact end values are set afterwards because the accumulated 0.05 steps may not land on 1.
	/// </summary>
	public IEnumerator PASAR_MODO_JUEGO()
	{
		this.OLD_FAR = this.C_3D.farClipPlane;
		this.C_3D.farClipPlane = 20f;
		this.HUB_G.BLOCK_KENO();
		this.MODO_JUEGO = true;
		this.LOBBY_G.transform.localPosition = new Vector3(-7.8f, 0.023f, -0.02f);
		for (float i = 0f; i <= 1f; i += 0.05f)
		{
			this.C_3D.fieldOfView = Mathf.Lerp(30f, 25f, i);
			this.GO_MODOJUEGO_GENERAL.transform.localPosition = new Vector3(0f, Mathf.Lerp(0f, -0.45f, i), 0f);
			this.GO_MODOJUEGO_MESA.transform.localPosition = new Vector3(0f, Mathf.Lerp(0f, 0.2f, i), 1.75f);
			this.GO_MODOJUEGO_MESA.transform.localScale = Vector3.Lerp(new Vector3(1.1f, 1.1f, 1.1f), new Vector3(0.9f, 0.9f, 0.9f), i);
			yield return new WaitForSeconds(0.01f);
		}
		this.C_3D.fieldOfView = 25f;
		this.GO_MODOJUEGO_GENERAL.transform.localPosition = new Vector3(0f, -0.45f, 0f);
		this.GO_MODOJUEGO_MESA.transform.localPosition = new Vector3(0f, 0.2f, 1.75f);
		this.GO_MODOJUEGO_MESA.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
	}

	/// <summary>
	/// Sinks the button visually; PULSAR_UP restores it through TEMPPULSADO.
	/// </summary>
	public void PRESSBOTON(GameObject PRESS)
	{
		this.SONIDO.SONAR(15);
		this.TEMPPULSADO = PRESS;
		PRESS.gameObject.transform.localPosition = new Vector3(0f, -0.035f, -0.015f);
	}

	public IEnumerator PRESS(GameObject PRESS)
	{
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Toggles number id (1..80) in the pick. Entering game mode and clearing a shown draw come
	/// first; each cell of the previous draw returns to ON if still picked, else OFF. An eleventh
	/// pick is refused with a flashing prompt, and removing a pick decrements the count.
	/// </summary>
	public void SELECTION(int id)
	{
		if (!this.ENRONDA)
		{
			if (!this.MODO_JUEGO)
			{
				StartCoroutine(this.PASAR_MODO_JUEGO());
			}
			if (this.GAME_RANDOM.Count == 20)
			{
				this.PAYOUT(99);
				for (int i = 0; i < 20; i++)
				{
					StartCoroutine(this.ANIMARBOLA(i, false));
					this.BALL_CIRCLE[i].material = this.BALL_BLANCO;
					Debug.Log("comprobar" + i + ":" + this.GAME_RANDOM[i]);
					if (this.GAME_SELECT.Contains(this.GAME_RANDOM[i]))
					{
						this.MESH_KENO[int.Parse(this.GAME_RANDOM[i].ToString()) - 1].material = this.KENO_ON;
					}
					else
					{
						this.MESH_KENO[int.Parse(this.GAME_RANDOM[i].ToString()) - 1].material = this.KENO_OFF;
					}
				}
				this.GAME_RANDOM.Clear();
				this.SELECTION_W = 0;
			}
			if (!this.GAME_SELECT.Contains(id))
			{
				if (this.SELECTION_N < 10)
				{
					this.GAME_SELECT.Add(id);
					this.SELECTION_N++;
					this.SONIDO.SONAR(19);
					this.MESH_KENO[id - 1].material = this.KENO_ON;
				}
				else
				{
					StartCoroutine(this.PARPADEO_START());
				}
			}
			else
			{
				this.SELECTION_N--;
				this.SONIDO.SONAR(19);
				this.GAME_SELECT.Remove(id);
				this.MESH_KENO[id - 1].material = this.KENO_OFF;
			}
			// Prompt example: with 7 picks it reads "SELECT 3 MORE NUMBERS TO PLAY".
			if (this.SELECTION_N == 10)
			{
				this.TX_SELECT.MI_SetText("SCOREBET", "PRESS\nSTART!");
			}
			else
			{
				this.TX_SELECT.MI_SetText("SCOREBET", "SELECT\n" + (10 - this.SELECTION_N) + " MORE NUMBERS\nTO PLAY");
			}
		}
	}

	/// <summary>
	/// Clears any shown draw and all picks, then chooses ten distinct numbers, drawing again on
	/// duplicates.
	/// </summary>
	public void RANDOM()
	{
		StartCoroutine(this.PRESS(this.BT_RAND));
		if (!this.ENRONDA)
		{
			if (this.GAME_RANDOM.Count == 20)
			{
				this.PAYOUT(99);
				for (int i = 0; i < 20; i++)
				{
					StartCoroutine(this.ANIMARBOLA(i, false));
					this.BALL_CIRCLE[i].material = this.BALL_BLANCO;
					this.MESH_KENO[int.Parse(this.GAME_RANDOM[i].ToString()) - 1].material = this.KENO_OFF;
				}
			}
			if (this.GAME_SELECT.Count > 0)
			{
				for (int j = 0; j < this.GAME_SELECT.Count; j++)
				{
					this.MESH_KENO[int.Parse(this.GAME_SELECT[j].ToString()) - 1].material = this.KENO_OFF;
				}
			}
			this.GAME_RANDOM.Clear();
			this.GAME_SELECT.Clear();
			this.SELECTION_N = 0;
			this.SELECTION_W = 0;
			int elegidos = 0;
			while (elegidos < 10)
			{
				// The int overload excludes the upper bound, so this yields 1..80.
				this.random_d = UnityEngine.Random.Range(1, 81);
				if (!this.GAME_SELECT.Contains(this.random_d))
				{
					this.GAME_SELECT.Add(this.random_d);
					elegidos++;
					this.MESH_KENO[this.random_d - 1].material = this.KENO_ON;
				}
			}
			this.SELECTION_N = 10;
			this.TX_SELECT.MI_SetText("SCOREBET", "PRESS\nSTART!");
		}
	}

	/// <summary>
	/// Builds the paytable from 10 down to 3, wrapping the row for rank in a yellow tag. Any rank
	/// from 0 to 3 highlights the "3...0" row, and rank 99 highlights none. Example: rank 2 matches
	/// no row by equality, so at i == 3 the rank &lt;= 3 branch applies.
	/// </summary>
	private void PAYOUT(int rank)
	{
		string text = string.Empty;
		for (int i = 10; i >= 3; i--)
		{
			if (rank == i)
			{
				text = text + "<SCOREBET_AMARILLO>" + this.HITS[i] + "</SCOREBET_AMARILLO>\n";
			}
			else if (i == 3 && rank <= 3)
			{
				text = text + "<SCOREBET_AMARILLO>" + this.HITS[i] + "</SCOREBET_AMARILLO>\n";
			}
			else
			{
				text = text + this.HITS[i] + "\n";
			}
		}
		this.TX_HITS.MI_SetText("SCOREBET", text);
	}

	/// <summary>
	/// Like RANDOM without refilling: clears the draw, picks and counters and resets the prompt.
	/// </summary>
	public void RESET()
	{
		StartCoroutine(this.PRESS(this.BT_RESET));
		if (!this.ENRONDA)
		{
			if (this.GAME_RANDOM.Count == 20)
			{
				this.PAYOUT(99);
				for (int i = 0; i < 20; i++)
				{
					this.MESH_KENO[int.Parse(this.GAME_RANDOM[i].ToString()) - 1].material = this.KENO_OFF;
					StartCoroutine(this.ANIMARBOLA(i, false));
					this.BALL_CIRCLE[i].material = this.BALL_BLANCO;
				}
			}
			if (this.GAME_SELECT.Count > 0)
			{
				for (int j = 0; j < this.GAME_SELECT.Count; j++)
				{
					this.MESH_KENO[int.Parse(this.GAME_SELECT[j].ToString()) - 1].material = this.KENO_OFF;
				}
			}
			this.GAME_RANDOM.Clear();
			this.GAME_SELECT.Clear();
			this.SELECTION_N = 0;
			this.SELECTION_W = 0;
			this.TX_SELECT.MI_SetText("SCOREBET", "SELECT\n" + (10 - this.SELECTION_N) + " MORE NUMBERS\nTO PLAY");
		}
	}

	/// <summary>
	/// Starts a round when ten numbers are picked and none is running, charging the bet first along
	/// with the spin, experience and piggy-bank counters. If the bet exceeds the balance, a balance
	/// above 100 drops the bet to DENOM_GETMAX() and a lower one opens the "SALE" screen. Fewer
	/// than ten picks only flash the prompt.
	/// </summary>
	public void PLAY(string MODO)
	{
		Debug.Log("MODO" + MODO);
		Debug.Log("PLAY KENO");
		if (this.SELECTION_N == 10)
		{
			if (!this.ENRONDA)
			{
				this.TX_SELECT.MI_SetText("SCOREBET", " ");
				if (this.DENOM.DENOM_int() <= ObscuredPrefs.GetLong("BALANCE"))
				{
					ObscuredPrefs.SetInt("KENO_SPIN", ObscuredPrefs.GetInt("KENO_SPIN") + 1);
					ObscuredPrefs.SetLong("EXP", ObscuredPrefs.GetLong("EXP") + this.DENOM.ADDEXP());
					this.CARTELES_HUB.UPD_EXP();
					ObscuredPrefs.SetLong("CERDITO", ObscuredPrefs.GetLong("CERDITO") + this.DENOM.ADDCERDITO());
					this.ANI_MONEDAS.ANIMAR_CERDIDTO();
					this.VALUES.CHANGE_BALANCE(long.Parse((this.DENOM.DENOM_int() * -1).ToString()));
					if (MODO == "LONG")
					{
						this.AUTOPLAY = true;
					}
					this.PAYOUT(99);
					if (this.GAME_RANDOM.Count == 20)
					{
						for (int i = 0; i < 20; i++)
						{
							StartCoroutine(this.ANIMARBOLA(i, false));
							this.BALL_CIRCLE[i].material = this.BALL_BLANCO;
							Debug.Log("comprobar" + i + ":" + this.GAME_RANDOM[i]);
							if (this.GAME_SELECT.Contains(this.GAME_RANDOM[i]))
							{
								this.MESH_KENO[int.Parse(this.GAME_RANDOM[i].ToString()) - 1].material = this.KENO_ON;
							}
							else
							{
								this.MESH_KENO[int.Parse(this.GAME_RANDOM[i].ToString()) - 1].material = this.KENO_OFF;
							}
						}
					}
					this.GAME_RANDOM.Clear();
					this.SELECTION_W = 0;
					// Zero hits resets the win text before the draw begins.
					this.CHECKHITS(0);
					StartCoroutine(this.RONDA());
				}
				else if (ObscuredPrefs.GetLong("BALANCE") > 100L)
				{
					this.SONIDO.SONAR(8);
					this.CARGADENOM(99);
				}
				else
				{
					StartCoroutine(this.HUB_G.CARGAR_FULL("SALE", true));
				}
			}
		}
		else
		{
			StartCoroutine(this.PARPADEO_TEXT());
		}
	}

	/// <summary>
	/// Flashes the ready prompt yellow and back twice, 0.1 s apart.
	/// </summary>
	public IEnumerator PARPADEO_START()
	{
		this.SONIDO.SONAR(20);
		this.TX_SELECT.MI_SetText("SCOREBET_AMARILLO", "PRESS\nSTART!");
		yield return new WaitForSeconds(0.1f);
		this.TX_SELECT.MI_SetText("SCOREBET", "PRESS\nSTART!");
		yield return new WaitForSeconds(0.1f);
		this.TX_SELECT.MI_SetText("SCOREBET_AMARILLO", "PRESS\nSTART!");
		yield return new WaitForSeconds(0.1f);
		this.TX_SELECT.MI_SetText("SCOREBET", "PRESS\nSTART!");
	}

	public IEnumerator PARPADEO_TEXT()
	{
		this.SONIDO.SONAR(20);
		this.TX_SELECT.MI_SetText("SCOREBET_AMARILLO", "SELECT\n" + (10 - this.SELECTION_N) + " MORE NUMBERS\nTO PLAY");
		yield return new WaitForSeconds(0.1f);
		this.TX_SELECT.MI_SetText("SCOREBET", "SELECT\n" + (10 - this.SELECTION_N) + " MORE NUMBERS\nTO PLAY");
		yield return new WaitForSeconds(0.1f);
		this.TX_SELECT.MI_SetText("SCOREBET_AMARILLO", "SELECT\n" + (10 - this.SELECTION_N) + " MORE NUMBERS\nTO PLAY");
		yield return new WaitForSeconds(0.1f);
		this.TX_SELECT.MI_SetText("SCOREBET", "SELECT\n" + (10 - this.SELECTION_N) + " MORE NUMBERS\nTO PLAY");
	}

	/// <summary>
	/// Draws 20 distinct numbers at 0.25 s per new ball; a duplicate loops again without waiting. A
	/// miss marks the cell as losing; a hit turns the ball green, marks the cell and updates the
	/// hit count and win text at once. Afterwards it checks the "KENO_WIN" event threshold, pays
	/// through WINNER and adds the multiplier to the "KENO_WIN" total. ENRONDA is cleared before
	/// the autoplay replay because PLAY refuses while it is set.
	/// </summary>
	public IEnumerator RONDA()
	{
		this.ENRONDA = true;
		int i = 0;
		while (i < 20)
		{
			this.random_d = UnityEngine.Random.Range(1, 81);
			if (!this.GAME_RANDOM.Contains(this.random_d))
			{
				this.GAME_RANDOM.Add(this.random_d);
				// The ball label shows 81 minus the drawn number.
				this.BALL_NUMBER[i].MI_SetText("SCOREBET_NEGRO", string.Empty + (81 - int.Parse(this.GAME_RANDOM[i].ToString())));
				StartCoroutine(this.ANIMARBOLA(i, true));
				i++;
				if (!this.GAME_SELECT.Contains(this.random_d))
				{
					this.SONIDO.SONAR_TONO(18, 0.7f, i, 0.05f);
					this.MESH_KENO[this.random_d - 1].material = this.KENO_LOSSER;
				}
				else
				{
					if (ObscuredPrefs.GetString("EVENT_TIPO") == "KENO_MATCH")
					{
						ObscuredPrefs.SetLong("EVENT_ACTUAL", ObscuredPrefs.GetLong("EVENT_ACTUAL") + 1L);
					}
					this.SONIDO.SONAR_TONO(17, 0.9f, this.SELECTION_W, 0.1f);
					// i was already incremented, so i - 1 is this ball's index.
					this.BALL_CIRCLE[i - 1].material = this.BALL_VERDE;
					this.MESH_KENO[this.random_d - 1].material = this.KENO_WIN;
					this.SELECTION_W++;
					this.CHECKHITS(this.SELECTION_W);
				}
				yield return new WaitForSeconds(0.25f);
			}
		}
		if (ObscuredPrefs.GetString("EVENT_TIPO") == "KENO_WIN" && this.SELECTION_W >= ObscuredPrefs.GetLong("EVENT_PARAM1_L"))
		{
			ObscuredPrefs.SetLong("EVENT_ACTUAL", ObscuredPrefs.GetLong("EVENT_ACTUAL") + 1L);
		}
		yield return StartCoroutine(this.WINNER(this.SELECTION_W));
		ObscuredPrefs.SetFloat("KENO_WIN", ObscuredPrefs.GetFloat("KENO_WIN") + this.PREMIO[this.SELECTION_W]);
		yield return new WaitForSeconds(0.5f);
		this.ENRONDA = false;
		if (this.AUTOPLAY)
		{
			this.PLAY("LONG");
		}
	}

	/// <summary>
	/// Scales ball id along CURVA_bola, forward from 0 to 1 to show it or backward to hide it. Each
	/// step advances 0.02 times TIMEAPP.multidelta, so at a multiplier of 1 a full pass takes about
	/// 51 steps.
	/// </summary>
	public IEnumerator ANIMARBOLA(int id, bool aparecer)
	{
		if (aparecer)
		{
			float i = 0f;
			while (i <= 1f)
			{
				this.BALL[id].transform.localScale = new Vector3(this.CURVA_bola.Evaluate(i), this.CURVA_bola.Evaluate(i), this.CURVA_bola.Evaluate(i));
				yield return new WaitForSeconds(0.002f);
				i += 0.02f * this.TIMEAPP.multidelta;
			}
		}
		else
		{
			float j = 1f;
			while (j >= 0f)
			{
				this.BALL[id].transform.localScale = new Vector3(this.CURVA_bola.Evaluate(j), this.CURVA_bola.Evaluate(j), this.CURVA_bola.Evaluate(j));
				yield return new WaitForSeconds(0.002f);
				j -= 0.02f * this.TIMEAPP.multidelta;
			}
			if (id > 2)
			{
				this.BALL[id].transform.localScale = new Vector3(0f, 0f, 0f);
			}
		}
	}
}
