/*
 * Runs one slot machine end to end. It loads the machine's data and reels, builds weighted random
 * tables per reel, and reads mouse presses on the spin, bet, max and info buttons. Each spin is a
 * coroutine: spin() picks every reel's three stopping cells through DEFINIR_ID_MULTI, starts and
 * polls the reels, then scores each payline with PREMIAR, or every left-to-right way with
 * REVISAR_REEL_VERTICAL when LINES is 243. Wins flow through GANAS or GANAS243 into RECUENTO_COIN
 * and RECUENTO_FREE. REPARTIR_PREMIOS pays those totals directly or hands them to SPIN_FREE, which
 * re-enters spin() until GIROSFREE runs out. CARGAR_NUEVA_MAQUINA must run first, because it fills
 * DATOS_MAQ, REELS, RATE and the result arrays that every later step indexes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using CatlikeCoding.TextBox;

public class MECANIC_SLOT : MonoBehaviour {

	public GameObject PFJACKPOT;
	public SONIDO SONIDO;
	public CARTEL_INGAME CARTEL_INGAME;
	public CARTELES_HUB CARTELES_HUB;
	public LineRenderer LINEPAY;
	public AnimationCurve CURVA_CARTEL;
	public ANI_MONEDAS ANI_MONEDAS;
	public CREATE_LINESPAY CREATE_LINESPAY;
	public DENOM DENOM;
	public TIMEAPP TIMEAPP;
	public DEBUG_SLOT DEBUG_SLOT;

    public LOGROS LOGROS;
	public TextBox TX_DENOM;
	public TextBox TX_WIN;
    public TextBox TX_DEGUB;
    public TextBox TX_DEGUB2;
    public TextBox TX_JACKPOT;

	public REEL_EFECT EFECT;
	public REEL_CS[] REELS;
	public Camera C_SLOT;
	public AnimationCurve curva_luz;
	public AnimationCurve curva_luz_2;

	/// <summary>
	/// True from the start of a spin until its result has been paid. PLAY_METODO and the bet
	/// buttons test it, and a spin() call made while it is true takes the early-stop branch instead
	/// of starting a new spin.
	/// </summary>
	public bool GIRANDO;
	/// <summary>
	/// Raised by the IR_BONUS_ coroutines while a bonus scene runs. While it is set, PLAY_METODO
	/// starts neither paid nor freeplay spins, and the bet, max and minus buttons are ignored.
	/// </summary>
	public bool BLOCK_SPIN;
	/// <summary>
	/// True only during the first half second after spin() tells the reels to turn. It is cleared
	/// before the stop polling begins.
	/// </summary>
	public bool START_SPIN;
	public HUB HUB;
    private int andador;


	/// <summary>
	/// Reel count read from the "REELS" pref. It chooses the 3-, 4- or 5-reel branches throughout,
	/// and REELS must hold at least this many entries.
	/// </summary>
	public int MIREELS;

    /// <summary>
    /// Bumped by ENCENDER_FOCO each time reel 0 lights a cell. Every INTERMITENTE blink loop runs
    /// only while this value is unchanged, so starting a new line's lights ends the old blinks.
    /// </summary>
    public int PASO_LINE;
	/// <summary>
	/// Streak counter for "PROGRES" machines. PREMIAR pays wins times 2 to the power of this value,
	/// capped at 32, then increments it; a losing line without scatter resets it to 0.
	/// </summary>
	public  int COMBINACIONES_SEGUIDAS;
    /// <summary>
    /// Win multipliers for "INCOGNITA" free spins, indexed by MULTIPLICADOR_INCO.
    /// </summary>
    private int[] ARRAY_INCO;
    /// <summary>
    /// Free spins completed in the current round, counting the spin that triggered it. "INCREMENTO"
    /// machines multiply each win by this value.
    /// </summary>
    private int JUGADOSFREE;
    /// <summary>
    /// Index into ARRAY_INCO. It is raised once per retrigger and reset when a round starts or
    /// ends, so it must stay within 0 to 5.
    /// </summary>
    private int MULTIPLICADOR_INCO=0;
    private bool iluminado;


	public DATA DATOS_MAQ;


	public bool TEST_COMBI;
	public bool AUTOPLAY;

	public TextBox CARTEL_TX;

	public GameObject HUB_FREE;
	public GameObject HUB_NORMAL;

	public GameObject INFO_PAYTABLE;


	public SpriteRenderer FONDO_CARTEL_FREE;
	public GameObject[] CARTEL_FREE;
	public bool MODOFREE;

	public TextBox[] CARTEL_HUB_CARTEL;

	/// <summary>
	/// RELS_1 to RELS_5 hold each reel's result as three symbol indices (top, middle, bottom row),
	/// with -1 for an empty gap cell. Paylines read them by the row numbers in
	/// CREATE_LINESPAY.LINES_CODE.
	/// </summary>
	public int[] RELS_1;
	public int[] RELS_2;
	public int[] RELS_3;
	public int[] RELS_4;
    public int [] RELS_5;
    /// <summary>
    /// Two reel numbers drawn each spin, the first 0 or 1 and the second 2 or 3. DEFINIR_ID_MULTI
    /// compares them with its 1-based reel argument on machines whose first reel has TIPO_REEL 2.
    /// </summary>
    public int [] RANDOM_MOSTRAR=new int[2];

    /// <summary>
    /// Free-spin winnings in coins, after DENOM.DENOM_LONG_CREDIT. GANADOBONUS_CREDITOS keeps the
    /// same total in credits for the big-win thresholds, and both are zeroed when a round closes.
    /// </summary>
    public long GANADOBONUS;
	public float GANADOBONUS_CREDITOS;
	public SpriteRenderer[] BOTONES_PRES=new SpriteRenderer[5];
	public SpriteRenderer[] BOTONES_LUZ=new SpriteRenderer[5];
	public int[] EMPEZAR=new int[5];



	/// <summary>
	/// Tournament points, accumulated as credits times the CONVERSOR entry of the current
	/// denomination.
	/// </summary>
	public float PUNTOS_TORNEO ;

	/// <summary>
	/// Credits won in the current spin. RECUENTO_FREE holds the free spins awarded in it. spin()
	/// zeroes both before scoring, and REPARTIR_PREMIOS reads them to pick the payout route.
	/// </summary>
	public float RECUENTO_COIN;
	public float RECUENTO_FREE;


	/// <summary>
	/// These counters describe the payline being scored. PREMIAR resets them before each line, and
	/// REVISAR_REEL updates them one cell at a time from the left.
	/// </summary>
	private int SCATTER;
	private int SCATTER_GLOBAL;

	private int ID_SCATTER;
	private int ID_SCATTER_GLOBAL;
    private int TOTAL_BONUS;
	private int ID_BONUS;
	private int BONUS;

	private int WILD;
	/// <summary>
	/// A value of 1 lets a losing payline on a "RESPIN" machine grant a respin. Granting one sets
	/// it to 0; the next losing line then turns the reel glow off and sets it back to 1, and any
	/// paying line also restores 1.
	/// </summary>
	private int C_RESPIN=1;
    private int MULTI_WILD=1;
	private int FREESPIN;
	private int ID_FREESPIN;

	private int NORMAL;
	private int ID_NORMAL;
	private bool NORMAL_CORRELATIVO;
	private bool ENMOVE;
	private bool EN_PAYOUT;
	/// <summary>
	/// Set by the early-stop branch of spin(). While true, the stop polling skips the vibration and
	/// stop sound on most reels.
	/// </summary>
	private bool DETENERATOPE;
	private bool jackpot_win;
	private int NORMAL_CORRELATIVO_N;
	private int MULTI_NORMAL;
	/// <summary>
	/// Cumulative weight table [reel, entry]. A draw below RATE[r, k], and not below an earlier
	/// matching entry, selects entry k.
	/// </summary>
	private int[,] RATE;



	/// <summary>
	/// Credits paid per payline. Index 0 is unused because paylines are numbered from 1.
	/// </summary>
	public float[] LINES_PREMIADA;
	public int [] SYMBOL_PREMIADA;
	/// <summary>
	/// Length of each win in reels, or the MODO index passed by PREMIAR. It is kept per payline in
	/// line mode and per symbol in 243 mode, and the line display reads it to know how many cells
	/// to light.
	/// </summary>
	public int [] LINES_CONTINUA;
	private int n_line_pre;
	/// <summary>
	/// Keeps MARCADOR_INC counting up. spin() clears it first thing, so a new spin cuts a running
	/// count-up short.
	/// </summary>
	private bool SUBIENDO;
	/// <summary>
	/// Number of symbols that may appear on each reel, as counted by CARGARSIMBOLOS.
	/// </summary>
	int[] N_SYMBOL=new int[5];
    /// <summary>
    /// Used by REVISAR_REEL_VERTICAL in 243 mode. The count array records each symbol's hits, the
    /// flag array records whether its left-to-right chain is still alive, and the reel array
    /// records the last reel the chain reached.
    /// </summary>
    int[] N_SYMBOL_243;
    bool[] N_SYMBOL_243_CORRELATIVO;
    int[] N_SYMBOL_243_CORRELATIVO_REEL;
	/// <summary>
	/// Total weight per reel. It is the exclusive upper bound for every draw against RATE.
	/// </summary>
	int[] FRECUENCIA=new int[5];
    /// <summary>
    /// Chosen once per spin. CAEHUECO and MODOHUECO together select which rows stay empty in
    /// DEFINIR_ID_MULTI's gap layouts.
    /// </summary>
    private bool CAEHUECO;
    private int MODOHUECO;
    /// <summary>
    /// How many reels in a row, starting from reel 0, have played their middle symbol's sound in
    /// SONAR_SIMBOLOS_3.
    /// </summary>
    private int SONAR_CONTINUO;
	int LINES;
	int ENTENSION=0;
	/// <summary>
	/// Gap chance in percent, copied from DATOS_MAQ.HUECO.
	/// </summary>
	int HUECO;
	private int GROUP_1;
	private int ID_GROUP_1;
	private bool GROUP_1_BOOL;
	/// <summary>
	/// Set when a win spans five symbols or five reels. REPARTIR_PREMIOS then shows its banner
	/// before paying.
	/// </summary>
	private bool KING;
	/// <summary>
	/// PULSADO marks that the mouse is down. PULSADO2 stays true until the 0.3-second hold event
	/// has fired once. PULSADO3 means a button is drawn pressed and still needs DESPRESIONAR_BOTON.
	/// </summary>
	private bool PULSADO=false;
    private bool PULSADO2=false;
    private bool PULSADO3=false;
    private bool GIRO_DEBUG;
    /// <summary>
    /// Allows a symbol flagged APARECE_ONE_FOR_REEL only once per reel. DEFINIR_ID_MULTI clears it
    /// per reel, and IMPONER_SYMBOLO sets it on the first such pick and redraws on any later one.
    /// </summary>
    private bool APARECER_MAX=false;
    private int GROUP_1NORMAL_CORRELATIVO_ID;
    private int WILD_CORRELATIVO_ID;
    private bool GROUP_1NORMAL_CORRELATIVO;
    private bool GROUP_1_CORRELATIVO;
    private bool WILD_CORRELATIVO;
    private int GROUP_1NORMAL_CORRELATIVO_N;
    private int WILD_CORRELATIVO_N;


    private int GROUP_2;
    int segundos_local;
    private int ID_GROUP_2;
    /// <summary>
    /// Tournament conversion factors indexed by the saved denomination id. CARGAR_NEW_DENOM keeps
    /// that id in 0 to 21, which is why there are 22 entries.
    /// </summary>
    float[] CONVERSOR = new float[22];
	private VALUES VALUES;
    /// <summary>
    /// Time.time of the last press. Update measures press length against it.
    /// </summary>
    float temps=0;

    /// <summary>
    /// Ensures the rating prompt after a mega win is requested at most once between Start or
    /// machine loads.
    /// </summary>
    public bool static_rate=false;
    public bool BLOCK_MAQ;
    public bool MOSTRANDO_CARTEL;
    public bool RESPIN_BOOL;
    private int PROGRES_CONTINUA;
    private int PROGRES_DENOM;
    public Sprite[] SILUETAS_LUZ;
    public Material TINTE_TORNEO;
    /// <summary>
    /// Marks which of the first three reels turns during a respin. GANAS sets exactly one of them.
    /// </summary>
    private bool[] RESPIN = new bool[3];
    /// <summary>
    /// Free spins left. A value of -1 means no free-spin round or respin is running, and many
    /// buttons and branches test for it.
    /// </summary>
    private int GIROSFREE = -1;

	void Start(){
        static_rate=false;
        VALUES = GameObject.Find("VALUES").GetComponent<VALUES>();
        // Multiplier steps: index 0 gives x1, 3 gives x8 and 5 gives x20. SPIN_FREE indexes this
        // with MULTIPLICADOR_INCO.
        ARRAY_INCO = new int[6];
        ARRAY_INCO[0]=1;
        ARRAY_INCO[1]=2;
        ARRAY_INCO[2]=4;
        ARRAY_INCO[3]=8;
        ARRAY_INCO[4]=12;
        ARRAY_INCO[5]=20;



    	// Filled in denomination order. SUMARPUNTOSTORNEO reads it with the "DENOM" pref.
    	CONVERSOR [0]=0.2f;
    	CONVERSOR [1]=0.4f;
    	CONVERSOR [2]=0.8f;
    	CONVERSOR [3]=1.5f;
    	CONVERSOR [4]=2f;
    	CONVERSOR [5]=4f;
    	CONVERSOR [6]=8f;
    	CONVERSOR [7]=12f;
    	CONVERSOR [8]=18f;
    	CONVERSOR [9]=36f;
    	CONVERSOR [10]=72f;
    	CONVERSOR [11]=144f;
    	CONVERSOR [12]=200f;
    	CONVERSOR [13]=400f;
    	CONVERSOR [14]=600f;
    	CONVERSOR [15]=800f;
    	CONVERSOR [16]=1000f;
    	CONVERSOR [17]=1500f;
    	CONVERSOR [18]=2500f;
    	CONVERSOR [19]=4000f;
    	CONVERSOR [20]=6000f;
    	CONVERSOR [21]=10000f;
	}

    /// <summary>
    /// Sweeps the button glow from button 4 down to button 0, 0.05 seconds apart. Each glow runs in
    /// its own ENCENDER coroutine, so the fades overlap into a wave.
    /// </summary>
    private IEnumerator ANIMAR_LUZ_BOTONES()
    {
        float lapsus = 0.05f;
        yield return new WaitForSeconds(lapsus);
        StartCoroutine(ENCENDER(BOTONES_LUZ[4]));
        yield return new WaitForSeconds(lapsus);
        StartCoroutine(ENCENDER(BOTONES_LUZ[3]));
        yield return new WaitForSeconds(lapsus);
        StartCoroutine(ENCENDER(BOTONES_LUZ[2]));
        yield return new WaitForSeconds(lapsus);
        StartCoroutine(ENCENDER(BOTONES_LUZ[1]));
        yield return new WaitForSeconds(lapsus);
        StartCoroutine(ENCENDER(BOTONES_LUZ[0]));
    }

    /// <summary>
    /// Fades a glow sprite up and back. Alpha steps 0, 0.02 … 0.24 (13 steps 0.01 seconds apart),
    /// holds for 0.05 seconds, then steps down from 0.25 to about 0.01, so the last colour set is
    /// near but not exactly transparent.
    /// </summary>
    private IEnumerator ENCENDER(SpriteRenderer LUZ)
    {
        float max = 0.25f;
        float sum = 0.02f;
        float lapsus = 0.01f;
        for (float a = 0f; a < max; a += sum)
        {
            LUZ.color = new Color(1f, 1f, 1f, a);
            yield return new WaitForSeconds(lapsus);
        }
        yield return new WaitForSeconds(0.05f);
        for (float a = max; a > 0f; a -= sum)
        {
            LUZ.color = new Color(1f, 1f, 1f, a);
            yield return new WaitForSeconds(lapsus);
        }
    }

    /// <summary>
    /// Resets a machine to base play and starts loading it. The position change, HUB swap and
    /// free-spin reset must happen here so a machine never starts inside an old round.
    /// </summary>
    public void CARGAR_NUEVA_MAQUINA()
	{
		MODOFREE=false;
		GIROSFREE=-1;
        JUGADOSFREE=0;
		HUB_NORMAL.SetActive(true);
		HUB_FREE.SetActive(false);
        EN_PAYOUT=false;
		this.gameObject.transform.localPosition=new Vector3(0,0,15);
		// StartCoroutine runs CARGAR_MECANISMO synchronously up to its first yield. DATOS_MAQ,
		// REELS, RATE and the result arrays are therefore filled before the next lines run.
		StartCoroutine(CARGAR_MECANISMO());
        GIRANDO = false;
        BLOCK_MAQ = false;
		CARTELES_HUB.UPD_EXP();
        StartCoroutine(ANIMAR_LUZ_BOTONES());
		StartCoroutine(ANIMAR_PAYTABLE());

        // Start may not have run yet when this is called, so VALUES is looked up here if it is
        // still null.
        if(VALUES==null)
        {
            VALUES = GameObject.Find("VALUES").GetComponent<VALUES>();
        }
        VALUES.COMPROBAR_XP2();
	}

    /// <summary>
    /// Slides the pay-table hint from x -8.22 to -6.06 in 40 steps of 0.025 shaped by CURVA_CARTEL.
    /// It holds for 1.5 seconds, then slides back the same way.
    /// </summary>
    IEnumerator ANIMAR_PAYTABLE()
	{
		float lapsus=1.5f;
		for(float a=0;a<1;a+=0.025f)
		{
			INFO_PAYTABLE.transform.localPosition=new Vector3(Mathf.Lerp(-8.22f, -6.06f, CURVA_CARTEL.Evaluate(a)), -4.87f, -2.46f);
			yield return new WaitForSeconds(0.01f);
		}
		yield return new WaitForSeconds(lapsus);
		for(float a=0;a<1;a+=0.025f)
		{
			INFO_PAYTABLE.transform.localPosition=new Vector3(Mathf.Lerp(-6.06f, -8.22f, CURVA_CARTEL.Evaluate(a)), -4.87f, -2.46f);
			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// Binds the scene objects this component drives by their GameObject names. The reels are found
	/// as "REEL_0" up to "REEL_{N_REELS-1}".
	/// </summary>
	void CARGAR_DATOS_MACHINE()
	{
		TX_DENOM=GameObject.Find("TX_BET").GetComponent<TextBox>();
		TX_WIN=GameObject.Find("TX_WIN").GetComponent<TextBox>();
		EFECT=GameObject.Find("EFFECTOS").GetComponent<REEL_EFECT>();
		DATOS_MAQ = GameObject.Find("DATA_MACHINE").GetComponent<DATA>();
		// REELS is sized from DATOS_MAQ.N_REELS while MIREELS comes from prefs. Branches index
		// REELS by MIREELS, so the two must agree.
		REELS = new REEL_CS[DATOS_MAQ.N_REELS];
		for(int id=0;id<DATOS_MAQ.N_REELS;id++)
		{
			REELS[id]= GameObject.Find("REEL_"+id).GetComponent<REEL_CS>();
            REELS[id].PRELOAD(DATOS_MAQ.SYMBOLOS.Length);
			REELS[id].CARGAR_COLOR_REEL(DATOS_MAQ.COLOR_REEL_EMOCION);
		}


		CREATE_LINESPAY.CREATELINES(DATOS_MAQ.N_LINES,REELS);
		TINTE_TORNEO.color=DATOS_MAQ.COLOR_TORNEO;
		// Five-reel machines get music track -1; all others get track 0.
		if (DATOS_MAQ.N_REELS == 5) {
			SONIDO.CHANGE_MUSIC (-1);

		} else {
			SONIDO.CHANGE_MUSIC (0);
		}
        // "JACKPOT" machines get two PFJACKPOT instances under the paylines object, each with its
        // own position and scale.
        if (DATOS_MAQ.TIPO_FREESPIN == "JACKPOT")
        {
            GameObject FONDO = (GameObject)Instantiate(PFJACKPOT);
            FONDO.transform.parent = CREATE_LINESPAY.gameObject.transform;
            FONDO.transform.localPosition = new Vector3(5.45f, 3.44f, -0.226f);
           
            FONDO.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
             FONDO = (GameObject)Instantiate(PFJACKPOT);
            FONDO.transform.parent = CREATE_LINESPAY.gameObject.transform;
            FONDO.transform.localPosition = new Vector3(2.06f,11.26f, -0.226f);
            FONDO.transform.localScale = new Vector3(1.45f, 1.45f, 1.45f);
        }
		DENOM.DENOM_GET_TRAMOS (DATOS_MAQ.MI_DENOM);

	}

	/// <summary>
	/// Loads the machine and sizes the per-spin result arrays. It yields only at the end, so
	/// callers see everything prepared synchronously.
	/// </summary>
	IEnumerator CARGAR_MECANISMO()
	{
        // Starting one second ahead makes Update wait at least one TIMEAPP second before the first
        // idle button glow.
        segundos_local=TIMEAPP.SEGUNDOS+1;
		MIREELS=ObscuredPrefs.GetInt("REELS");
		CARGAR_DATOS_MACHINE();
		HUECO=DATOS_MAQ.HUECO;
		// With a change of 0, CARGAR_NEW_DENOM keeps the saved denomination if it is enabled,
		// otherwise it searches downward.
		CARGAR_NEW_DENOM (0);
		CARGARSIMBOLOS ("ALL");
		Debug.Log ("LINES"+DATOS_MAQ.N_LINES);
		LINES = DATOS_MAQ.N_LINES;
		// Sized LINES+1 because paylines are numbered from 1.
		LINES_PREMIADA = new float[LINES+1];
        SYMBOL_PREMIADA = new int[DATOS_MAQ.N_SYMBOL];
		TX_WIN.MI_SetText ("SCOREWIN", "0");
		// Shared by both scoring modes: indexed by payline in line mode and by symbol in 243 mode.
		LINES_CONTINUA =new int[LINES+1];
		yield return new WaitForSeconds (0.1f);
	}


    /// <summary>
    /// Builds the cumulative weight tables and loads each reel's strip. Example for reel 0 with
    /// weights 5, 3 and 2 for symbols 0, 1 and 2: RATE[0,*] becomes 5, 8, 10 and FRECUENCIA[0]
    /// becomes 10. A draw of 0–4 picks symbol 0, 5–7 picks symbol 1 and 8–9 picks symbol 2. Any
    /// modo other than "ALL" leaves RATE null.
    /// </summary>
    void CARGARSIMBOLOS(string modo)
	{
		RATE = null;
		if (modo == "ALL")
		{
			RATE = new int[5,DATOS_MAQ.SYMBOLOS.Length];
			FRECUENCIA [0] = 0;
			FRECUENCIA [1] = 0;
			FRECUENCIA [2] = 0;
			FRECUENCIA [3] = 0;
			FRECUENCIA [4] = 0;
			EMPEZAR [0] = 0;
			EMPEZAR [1] = 0;
			EMPEZAR [2] = 0;
			EMPEZAR [3] = 0;
			EMPEZAR [4] = 0;
			N_SYMBOL [0] = 0;
			N_SYMBOL [1] = 0;
			N_SYMBOL [2] = 0;
			N_SYMBOL [3] = 0;
			N_SYMBOL [4] = 0;

			// For reels 0 to 2, entries are stored at the symbol's own index. A symbol that does
			// not appear keeps 0 there and can never be drawn, because no draw is below 0.
			for (int id = 0; id < DATOS_MAQ.SYMBOLOS.Length; id++) {
				// SET NUMBERS SYMBOL FOR REEL 0
				if (DATOS_MAQ.SYMBOLOS [id].APARECE [0] == true) {
					N_SYMBOL [0]++;
					FRECUENCIA [0] += DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [0];
					RATE [0, id] = FRECUENCIA [0];
									}
				if (DATOS_MAQ.SYMBOLOS [id].APARECE [1] == true) {
					N_SYMBOL [1]++;
					FRECUENCIA [1] += DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [1];
					RATE [1, id] = FRECUENCIA [1];
									}
				if (DATOS_MAQ.SYMBOLOS [id].APARECE [2] == true) {
					N_SYMBOL [2]++;
					FRECUENCIA [2] += DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [2];
					RATE [2, id] = FRECUENCIA [2];
									}
				// For reels 3 and 4, entries are packed in appearance order using N_SYMBOL before
				// it is incremented. RATE[3,k] is therefore the k-th symbol shown on that reel,
				// which IMPONER_MULTI turns into symbol k+6.
				if (MIREELS == 4) {
					if (DATOS_MAQ.SYMBOLOS [id].APARECE [3] == true) {
						FRECUENCIA [3] += DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [3];
						RATE [3, N_SYMBOL [3]] = FRECUENCIA [3];
						N_SYMBOL [3]++;

					}
				}
                if (MIREELS == 5) {
                    if (DATOS_MAQ.SYMBOLOS [id].APARECE [3] == true) {
                        FRECUENCIA [3] += DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [3];
                        RATE [3, N_SYMBOL [3]] = FRECUENCIA [3];
                        N_SYMBOL [3]++;

                    }
                    if (DATOS_MAQ.SYMBOLOS [id].APARECE [4] == true) {
                        FRECUENCIA [4] += DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [4];
                        RATE [4, N_SYMBOL [4]] = FRECUENCIA [4];
                        N_SYMBOL [4]++;

                    }
                }
            // Five-reel machines pass each symbol's ID field to LOAD. The other layouts pass the
            // array index for reels 0 to 2 and the ID for reel 3.
            if (MIREELS == 5) {
                REELS [0].LOAD (DATOS_MAQ.SYMBOLOS [id].ID, DATOS_MAQ.SYMBOLOS [id].MT_SYMBOL, DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [0], DATOS_MAQ.SYMBOLOS [id].APARECE [0]);
                REELS [1].LOAD (DATOS_MAQ.SYMBOLOS [id].ID, DATOS_MAQ.SYMBOLOS [id].MT_SYMBOL, DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [1], DATOS_MAQ.SYMBOLOS [id].APARECE [1]);
                REELS [2].LOAD (DATOS_MAQ.SYMBOLOS [id].ID, DATOS_MAQ.SYMBOLOS [id].MT_SYMBOL, DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [2], DATOS_MAQ.SYMBOLOS [id].APARECE [2]);
                REELS [3].LOAD (DATOS_MAQ.SYMBOLOS [id].ID, DATOS_MAQ.SYMBOLOS [id].MT_SYMBOL, DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [3], DATOS_MAQ.SYMBOLOS [id].APARECE [3]);
                REELS [4].LOAD (DATOS_MAQ.SYMBOLOS [id].ID, DATOS_MAQ.SYMBOLOS [id].MT_SYMBOL, DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [4], DATOS_MAQ.SYMBOLOS [id].APARECE [4]);
            } else {
                REELS [0].LOAD (id, DATOS_MAQ.SYMBOLOS [id].MT_SYMBOL, DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [0], DATOS_MAQ.SYMBOLOS [id].APARECE [0]);
                REELS [1].LOAD (id, DATOS_MAQ.SYMBOLOS [id].MT_SYMBOL, DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [1], DATOS_MAQ.SYMBOLOS [id].APARECE [1]);
                REELS [2].LOAD (id, DATOS_MAQ.SYMBOLOS [id].MT_SYMBOL, DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [2], DATOS_MAQ.SYMBOLOS [id].APARECE [2]);
                if (MIREELS == 4) {
                    REELS [3].LOAD (DATOS_MAQ.SYMBOLOS [id].ID, DATOS_MAQ.SYMBOLOS [id].MT_SYMBOL, DATOS_MAQ.SYMBOLOS [id].FRECUENCIA [3], DATOS_MAQ.SYMBOLOS [id].APARECE [3]);

                }
                        }

			}
            // Sets the idle symbols each reel shows. SIMBOLOS_DEFINIDOS is split on '-' into one
            // integer per reel, so it needs at least MIREELS numeric parts or Parse or the index
            // throws.
            if (MIREELS == 5) {
                REELS [0].CARGARPREVIASYMBOL(-1);
                REELS [1].CARGARPREVIASYMBOL(-1);
                REELS [2].CARGARPREVIASYMBOL(-1);
                REELS [3].CARGARPREVIASYMBOL(-1);
                REELS [4].CARGARPREVIASYMBOL(-1);
            } else {
                string[] secuencia = DATOS_MAQ.SIMBOLOS_DEFINIDOS.Split ('-');
                REELS [0].CARGARPREVIASYMBOL(int.Parse(secuencia[0]));
                REELS [1].CARGARPREVIASYMBOL(int.Parse(secuencia[1]));
                REELS [2].CARGARPREVIASYMBOL(int.Parse(secuencia[2]));
                if (MIREELS == 4) {
                    REELS [3].CARGARPREVIASYMBOL(int.Parse(secuencia[3]));
                }
            }

		}

	}
    /// <summary>
    /// Idle glow: lights button 0, then button 4 after half a second. GIRANDO is checked before
    /// each one, so a spin started during the pause suppresses the rest.
    /// </summary>
    private IEnumerator ANIMAR_LUZ_BOTONES_REPOSO()
    {
        float lapsus = 0.5f;
        yield return new WaitForSeconds(lapsus);
        if (!GIRANDO)
        {
            StartCoroutine(ENCENDER(BOTONES_LUZ[0]));
            yield return new WaitForSeconds(lapsus);
        }
        if (!GIRANDO)
        {
            StartCoroutine(ENCENDER(BOTONES_LUZ[4]));
        }
    }

    /// <summary>
    /// Lights all five buttons at once after a big or mega win.
    /// </summary>
    private void ANIMAR_LUZ_BOTONES_WIN()
    {
        StartCoroutine(ENCENDER(BOTONES_LUZ[4]));
        StartCoroutine(ENCENDER(BOTONES_LUZ[3]));
        StartCoroutine(ENCENDER(BOTONES_LUZ[2]));
        StartCoroutine(ENCENDER(BOTONES_LUZ[1]));
        StartCoroutine(ENCENDER(BOTONES_LUZ[0]));
    }

    void Update(){

        // Fires once per TIMEAPP second, and only starts the idle glow when no spin is running.
        if(TIMEAPP.SEGUNDOS>segundos_local)
        {
            segundos_local=TIMEAPP.SEGUNDOS;
             if(!GIRANDO)
            {
                StartCoroutine(ANIMAR_LUZ_BOTONES_REPOSO());
            }
        }

		// Press timing. A release within 0.2 seconds is "SHORT" and a later release is "LONG".
		// Holding for 0.3 seconds fires "LONG2" once and zeroes temps, so the eventual release
		// also counts as "LONG". Example: press at 10.0, "LONG2" at 10.3, release at 10.5 gives
		// 10.5 − 0 ≥ 0.2, so "LONG".
		if (Input.GetMouseButtonDown(0)) {
			PULSADO = true;
            PULSADO2=true;
			PULSAR_DOWN ();
		}

		if(PULSADO){
			if(Input.GetMouseButtonUp (0) && Time.time - temps < 0.2f){
				PULSADO = false;
                PULSADO2=false;
				PULSAR_UP("SHORT");
			}
            if (Input.GetMouseButtonUp (0) && Time.time - temps >= 0.2f) {
				PULSADO = false;
                PULSADO2=false;
				PULSAR_UP("LONG");
			} 
            if(PULSADO2 && Time.time-temps>=0.3f)
            {
                PULSADO2=false;
                PULSAR_UP("LONG2");
                temps=0f;
            }
		}
	}

    /// <summary>
    /// Picks the denomination (bet) id in 0 to 21. A change of 0 reloads the saved one, 1 and -1
    /// step, and 99 starts from DENOM.DENOM_GETMAX(). Disabled ids (MI_DENOM true) are skipped with
    /// wraparound, so at least one MI_DENOM entry must be false or the search loops never end.
    /// </summary>
    void CARGAR_NEW_DENOM(int cambio)//CAMBIO 0 CARGAR PRIMERO 1,-1 CAMBIAR 99 POR EL MAXIMO
	{
        // On "PROGRES" machines, a live streak is parked with the denomination it belongs to
        // before switching, and COMBINACIONES_SEGUIDAS drops to 0 for the new bet.
        if (DATOS_MAQ.TIPO_FREESPIN == "PROGRES" && COMBINACIONES_SEGUIDAS!=0 )
        {
            PROGRES_DENOM = ObscuredPrefs.GetInt("DENOM");
            PROGRES_CONTINUA= COMBINACIONES_SEGUIDAS;
            COMBINACIONES_SEGUIDAS = 0;
            StartCoroutine(DATOS_MAQ.CS_BONUS_10.MOSTRAR15(COMBINACIONES_SEGUIDAS));
            if (COMBINACIONES_SEGUIDAS>=4)
            {
                
                StartCoroutine(REELS[0].EMOCIONAR());
                StartCoroutine(REELS[1].EMOCIONAR());
                StartCoroutine(REELS[2].EMOCIONAR());
            }
            else
            {
                REELS[0].NO_EMOCIONAR();
                REELS[1].NO_EMOCIONAR();
                REELS[2].NO_EMOCIONAR();
            }
        }
		int temp;
		// The max search walks downward from DENOM_GETMAX(), wrapping from 0 to 21, until it
		// reaches an enabled id. DENOM_GETMAX() must return a value in 0 to 21, since it indexes
		// MI_DENOM before any wrap.
		if (cambio == 99)
        {
            temp=DENOM.DENOM_GETMAX();
			while(DATOS_MAQ.MI_DENOM[temp])
			{
				temp=temp-1;
				if(temp<0){temp=21;}
				if(temp>21){temp=0;}
			}
		}
        else
        {
            
            REELS[0].NO_EMOCIONAR();
            REELS[1].NO_EMOCIONAR();
            REELS[2].NO_EMOCIONAR();
            // A change of 0 is searched as -1, so an invalid saved id moves to the next lower
            // enabled one. Example: saved 21 with cambio 1 wraps to 0; if 0 is disabled, the
            // search steps on to 1, 2 and so on.
            temp = ObscuredPrefs.GetInt("DENOM")+cambio;
            if(cambio==0){cambio=-1;}
			if(temp<0){temp=21;}
			if(temp>21){temp=0;}
			while(DATOS_MAQ.MI_DENOM[temp])
			{
				temp=temp+cambio;
				if(temp<0){temp=21;}
				if(temp>21){temp=0;}
			}
		}
		ObscuredPrefs.SetInt("DENOM",temp);
		CARTELES_HUB.CARGAR_FREEPLAY ();

		TX_DENOM.MI_SetText ("SCOREBET", DENOM.DENOM_string ());
        // Returning to the parked denomination restores its streak. Example: a streak of 3 at id
        // 5; pressing + parks (5, 3), and pressing − back to 5 makes COMBINACIONES_SEGUIDAS 3
        // again.
        if(PROGRES_CONTINUA!=0 && PROGRES_DENOM==temp)
        {
            COMBINACIONES_SEGUIDAS=PROGRES_CONTINUA;
            PROGRES_DENOM=0;
            PROGRES_CONTINUA=0;
            StartCoroutine(DATOS_MAQ.CS_BONUS_10.MOSTRAR15(COMBINACIONES_SEGUIDAS));
            if (COMBINACIONES_SEGUIDAS>=4)
            {
                
                StartCoroutine(REELS[0].EMOCIONAR());
                StartCoroutine(REELS[1].EMOCIONAR());
                StartCoroutine(REELS[2].EMOCIONAR());
            }
            else
            {
                REELS[0].NO_EMOCIONAR();
                REELS[1].NO_EMOCIONAR();
                REELS[2].NO_EMOCIONAR();
            }
        }

	}

    /// <summary>
    /// Turns autoplay off and restores the spin button's up sprite.
    /// </summary>
    public void AUTOPLAY_M()
    {
        if(AUTOPLAY)
        {
            AUTOPLAY=false;
            BOTONES_PRES[0].enabled=true;
        }
    }
	/// <summary>
	/// Any press cancels autoplay and hides the pressed button's up sprite. BOTONES_PRES is ordered
	/// spin, max, plus, minus, info. PULSADO3 records that DESPRESIONAR_BOTON must restore it.
	/// </summary>
	void PRESIONAR_BOTON(string boton)
	{

		 PULSADO3=true;
        AUTOPLAY=false;

		switch(boton)
		{
		case "SPIN":
			SONIDO.SONAR(15);
			BOTONES_PRES[0].enabled=false;
			break;
		case "MAX":
			SONIDO.SONAR(15);
			BOTONES_PRES[1].enabled=false;
			break;
		case "MAS":
			SONIDO.SONAR(15);
			BOTONES_PRES[2].enabled=false;
			break;
		case "MENOS":
			SONIDO.SONAR(15);
			BOTONES_PRES[3].enabled=false;
			break;
		case "INFO":
			SONIDO.SONAR(15);
			BOTONES_PRES[4].enabled=false;
			break;
		}
	}

	/// <summary>
	/// Skipped while a debug run is active, so the buttons keep their pressed look during debug
	/// spins.
	/// </summary>
	void DESPRESIONAR_BOTON()
	{
		if(!DEBUG_SLOT.endebug)
		{
	    PULSADO3=false;
		SONIDO.SONAR(16);
		 BOTONES_PRES[0].enabled=true;
		 BOTONES_PRES[1].enabled=true;
		 BOTONES_PRES[2].enabled=true;
		 BOTONES_PRES[3].enabled=true;
		 BOTONES_PRES[4].enabled=true;
		}
	}

	/// <summary>
	/// Records the press time for Update's timing. A 2D raycast with a zero direction tests only
	/// the colliders under the pointer, and the button is matched by GameObject name.
	/// </summary>
	void PULSAR_DOWN()
	{

		temps = Time.time;
		RaycastHit2D hit = Physics2D.Raycast (C_SLOT.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
		if(hit.collider != null)
		{

			switch(hit.collider.gameObject.name)
			{
			case "SLOT_BET_SPIN":  
				PRESIONAR_BOTON("SPIN");
				break;
			case "SLOT_BET_MAS":  
				 PRESIONAR_BOTON("MAS");
				break;
			case "SLOT_BET_MENOS":  
				PRESIONAR_BOTON("MENOS");
				break;
			case "SLOT_BET_MAX":  
				PRESIONAR_BOTON("MAX");
				break;
			case "SLOT_INFO":  
				PRESIONAR_BOTON("INFO");
				break;
			}
		}
	}
	/// <summary>
	/// Adds a win in credits to the global and per-machine "L_WIN" totals and to achievements.
	/// Debug spins also add it to the debug earnings.
	/// </summary>
	public void SPINLOG_WIN(float CREDITOS) 
	{ 

		if (GIRO_DEBUG) DEBUG_SLOT.ganancias += CREDITOS;
		ObscuredPrefs.SetFloat("L_WIN",ObscuredPrefs.GetFloat("L_WIN")+CREDITOS);
		ObscuredPrefs.SetFloat("L_WIN_"+DATOS_MAQ.ID,ObscuredPrefs.GetFloat("L_WIN_"+DATOS_MAQ.ID)+CREDITOS);
		LOGROS.ADDCREDITOS(CREDITOS);
	}
	/// <summary>
	/// Counts one spin in the global and per-machine "L_SPIN" totals and in achievements.
	/// </summary>
	public void SPINLOG() { 

		ObscuredPrefs.SetInt("L_SPIN",ObscuredPrefs.GetInt("L_SPIN")+1);
		ObscuredPrefs.SetInt("L_SPIN_"+DATOS_MAQ.ID,ObscuredPrefs.GetInt("L_SPIN_"+DATOS_MAQ.ID)+1);
		LOGROS.ADDSPIN();
	}


	/// <summary>
	/// Starts a spin when the machine is idle, choosing freeplay or a paid bet. If a spin is
	/// running, it calls spin() again, which takes the early-stop branch. When a free-spin round or
	/// respin is in progress and no spin is running, nothing happens here, because SPIN_FREE drives
	/// those spins.
	/// </summary>
	IEnumerator PLAY_METODO()
	{    
        yield return new WaitForSeconds(0.001f);
		if (!GIRANDO ) {
			GIRO_DEBUG=false;
			if (GIROSFREE == -1 && !MODOFREE) {
            // Freeplay is used only when spins remain, the current bet equals the freeplay
            // denomination and no bonus blocks spinning. It consumes one freeplay spin and charges
            // no balance.
            if(ObscuredPrefs.GetInt ("FREEPLAY_SPIN")>0 && DENOM.DENOM_int()==DENOM.DENOM_int_id(ObscuredPrefs.GetInt("FREEPLAY_DENOM")) && !BLOCK_SPIN)
            {
									
                ObscuredPrefs.SetInt ("FREEPLAY_SPIN", ObscuredPrefs.GetInt ("FREEPLAY_SPIN") -1 );
                ObscuredPrefs.SetInt ("FREEPLAY_PLAY", ObscuredPrefs.GetInt ("FREEPLAY_PLAY") + 1);

                // "SPIN" events count spins whose bet is at least EVENT_PARAM1_L.
                if(ObscuredPrefs.GetString ("EVENT_TIPO")=="SPIN")
                {
                    int temp_coin_1=DENOM.DENOM_int();
                    if(long.Parse(temp_coin_1.ToString())>=ObscuredPrefs.GetLong ("EVENT_PARAM1_L"))
                    {
                        ObscuredPrefs.SetLong ("EVENT_ACTUAL", ObscuredPrefs.GetLong ("EVENT_ACTUAL") + 1);
                    }
                }
                RECUENTO_COIN = 0;
				RECUENTO_FREE=0;
				n_line_pre = 0;
				GIROSFREE=-1;
				ObscuredPrefs.SetLong ("EXP", ObscuredPrefs.GetLong ("EXP") + DENOM.ADDEXP());
				CARTELES_HUB.UPD_EXP();
				SPINLOG();
				ObscuredPrefs.SetLong("CERDITO",ObscuredPrefs.GetLong ("CERDITO")+DENOM.ADDCERDITO());
				ANI_MONEDAS.ANIMAR_CERDIDTO();
				CARTELES_HUB.CARGAR_FREEPLAY();
				SONIDO.SONAR(9);
				StartCoroutine (spin ());
			} 
            else if (!BLOCK_SPIN) {

                // A paid spin needs balance for one bet. The bet is deducted through
                // VALUES.CHANGE_BALANCE as a negative change before the reels start.
                if (DENOM.DENOM_int() <= ObscuredPrefs.GetLong ("BALANCE"))
                 {



                    if (!DEBUG_SLOT.endebug) {
						SONIDO.SONAR (9);

                                if(ObscuredPrefs.GetString ("EVENT_TIPO")=="SPIN")
                                {
                                    int temp_coin_1=DENOM.DENOM_int();
                                    if(long.Parse(temp_coin_1.ToString())>=ObscuredPrefs.GetLong ("EVENT_PARAM1_L"))
                                    {
                                        ObscuredPrefs.SetLong ("EVENT_ACTUAL", ObscuredPrefs.GetLong ("EVENT_ACTUAL") + 1);
                                    }
                        
                                }
					}
                    RECUENTO_COIN = 0;
					RECUENTO_FREE=0;
					n_line_pre = 0;
					SPINLOG ();
					ObscuredPrefs.SetLong ("EXP", ObscuredPrefs.GetLong ("EXP") + DENOM.ADDEXP());
					CARTELES_HUB.UPD_EXP();
					         
					ObscuredPrefs.SetLong("CERDITO",ObscuredPrefs.GetLong ("CERDITO")+DENOM.ADDCERDITO());
					ANI_MONEDAS.ANIMAR_CERDIDTO();
					VALUES.CHANGE_BALANCE ( long.Parse (((DENOM.DENOM_int ()) * -1).ToString ()));
					GIROSFREE=-1;
					StartCoroutine (spin ());
				} else {
					
                    // When the bet cannot be paid: with a balance of at least 100 the bet is
                    // re-chosen from the max; otherwise the machine switches to the freeplay
                    // denomination if freeplay spins remain; otherwise the HUB "SALE" screen
                    // opens.
                    if (!GIRANDO && GIROSFREE == -1) 
                    {
                        if(ObscuredPrefs.GetLong ("BALANCE") >= 100)
                        {
                            SONIDO.SONAR(8);
                            CARGAR_NEW_DENOM (99);
                            
                        }
                        else if(ObscuredPrefs.GetInt ("FREEPLAY_SPIN")>0)
                        {
                            ObscuredPrefs.SetInt ("DENOM",DENOM.DENOM_int_id(ObscuredPrefs.GetInt("FREEPLAY_DENOM")));
                            CARGAR_NEW_DENOM (0);
                        }
                        else
                        {
                            StartCoroutine(HUB.CARGAR_FULL("SALE",true));
                        }


					}
					DESPRESIONAR_BOTON ();
				}

			}
			}
		} else {
			StartCoroutine (spin ());
		}
	}

    /// <summary>
    /// Handles a release at the pointer position. "LONG2" and "LONG" on the spin button turn
    /// autoplay on and start a spin only if none is running. A short press calls PLAY_METODO even
    /// mid-spin, which stops the reels early. Bet changes need an idle machine outside free spins
    /// with no bonus block.
    /// </summary>
    void PULSAR_UP(string MODO)
	{
		RaycastHit2D hit = Physics2D.Raycast (C_SLOT.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
        if(MODO=="LONG2")
        {
            if(hit.collider != null)
		    {
			    if (hit.collider.gameObject.name == "SLOT_BET_SPIN")
			    {  
                    // The hold event clears PULSADO3, so the later release does not restore the
                    // buttons and the spin sprite stays pressed as the autoplay indicator until
                    // AUTOPLAY_M.
                    PULSADO3=false;
                    AUTOPLAY=true;
				    BOTONES_PRES[0].enabled=false;

                    if (!GIRANDO)
			        {
				        StartCoroutine (PLAY_METODO ());
			        }
			    }
		    }
        }
        else
        {
		    if(hit.collider != null)
		    {
			    switch(hit.collider.gameObject.name)
			    {
                    case "SLOT_BET_SPIN":  
                    if (MODO == "LONG") 
                        {
                            AUTOPLAY=true;
                            BOTONES_PRES[0].enabled=false;
                            if (!GIRANDO)
                            {
                                StartCoroutine (PLAY_METODO ());
                            }
                        } else {

                            Debug.Log("\t\tGIRANDO"+GIRANDO);

                            StartCoroutine (PLAY_METODO ());
                        }


                    break;
				    case "SLOT_BET_MAS":  
					    if(!GIRANDO  && GIROSFREE==-1 && !BLOCK_SPIN){
						    SONIDO.SONAR (6);
						    CARGAR_NEW_DENOM(1);
					    }
				    break;
				    case "SLOT_BET_MAX":  
					    if(!GIRANDO  && GIROSFREE==-1 && !BLOCK_SPIN){
						    SONIDO.SONAR (8);
						    CARGAR_NEW_DENOM(99);
					    }
				    break;
				    case "SLOT_BET_MENOS":  
					    if(!GIRANDO  && GIROSFREE==-1 && !BLOCK_SPIN){
						    SONIDO.SONAR (7);
						    CARGAR_NEW_DENOM(-1);
					    }
				    break;
                    // Both info targets toggle the pay table through MOSTRARPAYLINE(true);
                    // free-spin mode ignores them.
                    case "SLOT_INFO":  
                        if (!MODOFREE)
                        {
                            StartCoroutine(MOSTRARPAYLINE (true));
                        }
                    break;
                    case "SLOT_INFO_EXIT":  
                        if (!MODOFREE)
                        {
                            StartCoroutine(MOSTRARPAYLINE (true));
                        }
                    break;
				    case "DEBUG_PLAY":
					    if(!GIRANDO){
                            Debug_SLOT(true);
                        }
				    break;
				    case "DEBUG_STOP":  
					    // Stopping debug clears all debug statistics before turning debug mode
					    // off.
					    DEBUG_SLOT.jugadas=0;
					    DEBUG_SLOT.ganancias=0;
					    DEBUG_SLOT.SINPREMIOS=0;
					    DEBUG_SLOT.MAJOR=0;
                        DEBUG_SLOT.FREESPIN=0;
                        DEBUG_SLOT.RETIGGER=0;
                        Debug_SLOT(false);
				    break;
			    }
		    }
        }
        // A hold event leaves the buttons pressed because the finger is still down; every other
        // release restores them if a press was registered.
        if(MODO != "LONG2")
		{
			 if(PULSADO3)
		    {
			    DESPRESIONAR_BOTON();
		    }


		}
	}

    /// <summary>
    /// Slides the whole machine 9.18 units down to reveal the pay table, or back up. ENMOVE blocks
    /// overlapping slides. With mostrar false it only acts when the table is open, which is how the
    /// bonus routines close it.
    /// </summary>
    IEnumerator MOSTRARPAYLINE(bool mostrar)
    {
        Debug.Log("EN_PAYOUT"+EN_PAYOUT);
        if(!ENMOVE && (mostrar || EN_PAYOUT))
        {
            ENMOVE=true;

            if(!EN_PAYOUT)
            {
                EN_PAYOUT=true;
                
                float  a= 0;
                while(a < 1f)
                {
                    // The step scales with TIMEAPP.multidelta while the wait shrinks by it. At 1,
                    // the slide takes 50 steps of 0.01 seconds.
                    a+=0.02f*TIMEAPP.multidelta;
                    yield return new WaitForSeconds(0.01f/TIMEAPP.multidelta);
                    gameObject.transform.localPosition=new Vector3(0f, Mathf.Lerp(0f, -9.18f, CURVA_CARTEL.Evaluate(a)), 15f);
                }
            }
            else
            {
                EN_PAYOUT=false;
                
                float  a= 1f;
                while(a > 0)
                {
                    a-=0.02f*TIMEAPP.multidelta;
                    yield return new WaitForSeconds(0.01f/TIMEAPP.multidelta);
                    gameObject.transform.localPosition=new Vector3(0f, Mathf.Lerp(0f, -9.18f, CURVA_CARTEL.Evaluate(a)), 15f);
                }
            }   
            ENMOVE=false;     
        }
    }

    /// <summary>
    /// Syncs the debug flag and, when it is on, starts a spin in debug mode. That mode skips reel
    /// animation and settles through REPARTIR_PREMIOSDEGUB.
    /// </summary>
    void Debug_SLOT(bool debug)
    {


        if(debug!=DEBUG_SLOT.endebug)
        {
            DEBUG_SLOT.endebug=debug;
        }

        if (DEBUG_SLOT.endebug)
        {
            GIRO_DEBUG=true;
            StartCoroutine(spin());
        }
    }

    /// <summary>
    /// Draws one symbol for a 1-based reel from RATE. During free spins the draw starts at
    /// RATE_FREE, excluding symbols whose range lies below it. Example: RATE 5, 8, 10 with
    /// RATE_FREE 5 draws 5–9, so only symbols 1 and 2 can come up.
    /// </summary>
    int IMPONER_SYMBOLO(int reel)
	{

		int  temp;
        if (GIROSFREE <= 0)
        {
            temp = Random.Range(0, FRECUENCIA[reel - 1]);
        }
        else
        {
            temp = Random.Range(DATOS_MAQ.RATE_FREE[reel-1], FRECUENCIA[reel - 1]);
        }
		for (int a = 0; a < DATOS_MAQ.SYMBOLOS.Length; a++)  
		{
			if (temp < RATE[reel-1, a])
            {
                // A symbol limited to one per reel is redrawn by recursion when APARECER_MAX is
                // already set. The reel's weights must allow some other symbol, or the recursion
                // does not end.
                if(DATOS_MAQ.SYMBOLOS[a].APARECE_ONE_FOR_REEL)
                {
                    if(APARECER_MAX)
                    {
                        return IMPONER_SYMBOLO(reel);
                    }
                    else
                    {
                        APARECER_MAX=true;
                    }
                }
                return a;
            }
		}
		// Reached only when the draw is not below any RATE entry. The caller receives -1, which
		// the rest of the code treats as an empty cell.
		Debug.Log("ERROR IMPONER "+ temp+ " // "+FRECUENCIA[reel-1]+" //reel "+reel);
		return -1;
	}

    /// <summary>
    /// Weighted pick for the packed reel tables. Position k is returned as symbol k+6, so that
    /// reel's symbols are expected to sit in order from index 6.
    /// </summary>
    int IMPONER_MULTI(int reel)
    {

        int temp = Random.Range(0, FRECUENCIA[reel - 1]);
        for (int a = 0; a < N_SYMBOL[reel - 1]; a++)
        {
            if (temp < RATE[reel - 1, a])
                return a + 6;
        }
        return -1;
    }

    /// <summary>
    /// Forced bonus result: top and bottom rows empty, and the middle row holds the last symbol
    /// index, DATOS_MAQ.N_SYMBOL−1.
    /// </summary>
    int[] DEFINIR_ID_MULTI_FORZADO(int reel)
	{
		int[] VALOR = new int[3];

        VALOR [0] = -1;
        VALOR [1] = DATOS_MAQ.N_SYMBOL-1;
        VALOR [2] = -1;

		return VALOR;
	}
	/// <summary>
	/// Returns a reel's three cells. The layout rule depends on the machine: the reel type,
	/// "INCOGNITA" free spins, 5-line machines, and otherwise gap patterns driven by CAEHUECO and
	/// MODOHUECO.
	/// </summary>
	int[] DEFINIR_ID_MULTI(int reel)
	{       
        APARECER_MAX=false;

		int[] VALOR = new int[3];
        // For TIPO_REEL 2, reels not named in RANDOM_MOSTRAR may pre-set APARECER_MAX with chance
        // (GIROSFREE+JUGADOSFREE)/LIMITFREESPIN, which bars one-per-reel symbols from that reel.
        // The chance grows as the free-spin round goes on.
        if(REELS[0].TIPO_REEL==2)
        {
            if(RANDOM_MOSTRAR[0]==reel || RANDOM_MOSTRAR[1]==reel)
            {
                VALOR[0]=IMPONER_SYMBOLO(reel);
                VALOR[1]=IMPONER_SYMBOLO(reel);
                VALOR[2]=IMPONER_SYMBOLO(reel);
            }
            else
            {
                if(Random.Range(0,DATOS_MAQ.LIMITFREESPIN)<GIROSFREE+JUGADOSFREE)
                {
                    APARECER_MAX=true;
                } 
                VALOR[0]=IMPONER_SYMBOLO(reel);
                VALOR[1]=IMPONER_SYMBOLO(reel);
                VALOR[2]=IMPONER_SYMBOLO(reel);
            }
        }
        else if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA" && GIROSFREE>-1)
        {
            VALOR [0] = IMPONER_SYMBOLO(reel);
            VALOR [1] = IMPONER_SYMBOLO(reel);
            VALOR [2] = IMPONER_SYMBOLO(reel);
            // On "INCOGNITA" free spins, reel 3's middle cell is steered. The final spin
            // (GIROSFREE 1) forces symbol 7 and resets the multiplier index. Otherwise, from 3
            // spins left, symbol 6 appears when a draw in [1, (2+m)·m) is at most 1: m=1 gives 1
            // in 2, m=2 gives 1 in 7, m=4 gives 1 in 23. With more than 3 spins left, random stays
            // 99 and the middle is redrawn normally.
            if(reel==3)
            {
                if(GIROSFREE==1)
                {
                    VALOR [1]=7;
                    MULTIPLICADOR_INCO=0;
                }
                else
                {
                    int random=99;
                    if(GIROSFREE<=3)
                    {
                        random=Random.Range(1, (2+MULTIPLICADOR_INCO) *MULTIPLICADOR_INCO);
                    }
                    
                    if(MULTIPLICADOR_INCO<5)
                    {
                        if (random<=1)
                        {
                            VALOR[1] = 6;
                        }
                        else
                        {
                            VALOR [1] = IMPONER_SYMBOLO(reel);
                            if(MULTIPLICADOR_INCO==5 && VALOR [1] ==6)
                            {
                                
                            Debug.Log("desquitando");
                                VALOR[1] = 0;                                
                            }
                        }
                    }
                    else
                    {
                        // At the top multiplier index (5), a drawn 6 in the middle is replaced by
                        // symbol 0.
                        if(MULTIPLICADOR_INCO==5 && VALOR [1] ==6)
                        {
                            Debug.Log("desquitando");
                            VALOR[1] = 0;                                
                        }
                    }
                }
            }
        }
        else if(DATOS_MAQ.N_LINES==5)
        {
            // Five-line machines fill either the middle row alone or the top and bottom rows, with
            // even odds.
            if(Random.Range(0,2)==1)
            {
                VALOR[0] = -1;
                 VALOR [1] = IMPONER_SYMBOLO(reel);
                VALOR[2] = -1;
            }
            else
            {
                VALOR [0] = IMPONER_SYMBOLO(reel);
                VALOR[1] = -1;
                 VALOR [2] = IMPONER_SYMBOLO(reel);
            }
        }
        else
        {
            // The key joins the reel number and MODOHUECO. Example: reel 2 with MODOHUECO 3 gives
            // "23": top and bottom rows filled when CAEHUECO is false, middle only when it is
            // true. Reel numbers outside 1 to 3 match no key and keep VALOR's zero defaults.
            string randoms = reel.ToString()+""+MODOHUECO;
            if (reel == 4)
            {
                VALOR[0] = -1;
                VALOR[1] = IMPONER_MULTI(reel);
                VALOR[2] = -1;
            }
            else if (CAEHUECO)
            {
                if (randoms == "11" || randoms == "14" || randoms == "21" || randoms == "22" || randoms == "32" || randoms == "33")
                {
                    VALOR[0] = IMPONER_SYMBOLO(reel);
                    VALOR[1] = -1;
                    VALOR[2] = IMPONER_SYMBOLO(reel);
                }
                if (randoms == "12" || randoms == "13" || randoms == "23" || randoms == "24" || randoms == "31" || randoms == "34")
                {
                    VALOR[0] = -1;
                    VALOR[1] = IMPONER_SYMBOLO(reel);
                    VALOR[2] = -1;
                }
            }
            else {
                if (randoms == "11" || randoms == "13" || randoms == "21" || randoms == "24" || randoms == "31" || randoms == "33")
                {
                    VALOR[0] = -1;
                    VALOR[1] = IMPONER_SYMBOLO(reel);
                    VALOR[2] = -1;
                }
                if (randoms == "12" || randoms == "14" || randoms == "22" || randoms == "23" || randoms == "32" || randoms == "34")
                {
                    VALOR[0] = IMPONER_SYMBOLO(reel);
                    VALOR[1] = -1;
                    VALOR[2] = IMPONER_SYMBOLO(reel);
                }
            }
        }
        return VALOR;
	}

	/// <summary>
	/// Picks a single cell. Reel 4 uses the packed table plus 6. One-line machines return a gap
	/// with HUECO percent chance (draws 0–99 below HUECO), otherwise a weighted symbol. Every other
	/// case returns -1.
	/// </summary>
	int DEFINIR_ID(int reel)
	{
        int temp;
		if (reel == 4)
		{
            temp = Random.Range(0, FRECUENCIA[reel - 1]);
			for (int a = 0; a < N_SYMBOL[reel - 1]; a++)
			{
				if (temp < RATE[reel - 1, a])
					return a + 6;
			}
			return -1;
		}
		else if (LINES == 1)
		{
            int temp2 = Random.Range(0, 100);
			Debug.Log("\t\thueco random 2 " + temp2);
			if (temp2 < HUECO)
			{
				return -1;
			}
			else
			{
                temp = Random.Range(0, FRECUENCIA[reel - 1]);
				for (int a = 0; a < N_SYMBOL[reel - 1]; a++)
				{
					if (temp < RATE[reel - 1, a])
						return a;
				}
				return -1;
			}
		}

		return -1;
	}

	/// <summary>
	/// Builds suspense as the reels settle. Case 0 counts tension symbols on reel 1 (all rows when
	/// BONUS_for_3, otherwise the middle). Case 1 runs only with exactly one such symbol: each
	/// tension symbol on reel 2 lengthens reel 3 by 70 per ENTENSION. Example: one hit gives
	/// TENSION(70) and ENTENSION 2; a second hit in the same reel gives 140.
	/// </summary>
	public void TENSIONAR2(int reels)
	{
		Debug.Log ("TENSIONAR2 ids "+reels);
		switch (reels)
        {
		case 0: 
                if (DATOS_MAQ.BONUS_for_3)
                {
                    for (int a = 0; a < 3; a++)
                    {
                        Debug.Log ("TENSIONAR ids1 "+RELS_1[a]);
                        if (RELS_1 [a] != -1 && DATOS_MAQ.SYMBOLOS [(RELS_1 [a])].TENSION)
                        {
                            Debug.Log ("en tension");
                            ENTENSION++;
                        }
                    }
                    
                }
                else
                {
                    if (RELS_1[1] != -1 && DATOS_MAQ.SYMBOLOS [(RELS_1 [1])].TENSION)
                    {
                        Debug.Log ("en tension");
                        ENTENSION++;
                    }
                }
			break;
		
		case 1: if (ENTENSION == 1) {
                if (DATOS_MAQ.BONUS_for_3)
                {
                    for (int a = 0; a < 3; a++)
                    {
                        if (RELS_2 [a] != -1 )
                        {
                            Debug.Log("TENSIONAR ids2 "+RELS_2 [a]);
                            if (DATOS_MAQ.SYMBOLOS [(RELS_2 [a])].TENSION)
                            { 
                                SONIDO.EMOCIONAR();
                                StartCoroutine(REELS[2].EMOCIONAR());
                                REELS[2].TENSION (70 * (ENTENSION));
                                if (MIREELS == 4)
                                {
                                    REELS[3].TENSION (70 * (ENTENSION));
                                }
                                ENTENSION++;
                            }
                        }

                    }
                }
                else
                {
                     if (RELS_2 [1] != -1  )
                    {
                        Debug.Log("TENSIONAR ids2 "+RELS_2 [1]);
                        if (DATOS_MAQ.SYMBOLOS [(RELS_2 [1])].TENSION)
                        {
                            SONIDO.EMOCIONAR();
                            StartCoroutine(REELS[2].EMOCIONAR());
                            REELS[2].TENSION (70 * (ENTENSION));
                            if (MIREELS == 4)
                            {
                                REELS[3].TENSION (70 * (ENTENSION));
                            }
                            ENTENSION++;
                        }
                    }
                }
				} 
                // No hit on reel 2: outside free spins and below a streak of 4, the reel glow is
                // switched off.
                if(ENTENSION==1 && !MODOFREE && COMBINACIONES_SEGUIDAS<4)
                {
                    REELS[0].NO_EMOCIONAR();
                    REELS[1].NO_EMOCIONAR();
                    REELS[2].NO_EMOCIONAR();
                    if (MIREELS == 4)
                    {
                        REELS[3].NO_EMOCIONAR();
                    }
                }

			break;

		case 2: if (!MODOFREE && COMBINACIONES_SEGUIDAS<4)
			{
				REELS[0].NO_EMOCIONAR();
	        	REELS[1].NO_EMOCIONAR();
	         	REELS[2].NO_EMOCIONAR();
	        	if (MIREELS == 4)
				{
	        		REELS[3].NO_EMOCIONAR();
				}
				
			}
			break;
		}
	}

    /// <summary>
    /// Debug counterpart of SPIN_FREE, with no banners or waits. It applies the same multiplier and
    /// retrigger rules to GANADOBONUS so that debug statistics match real play.
    /// </summary>
    void SPIN_FREEDEGUB(int GIfree , float ganado)
    {
        if (GIfree > 0)
        {
            Debug.Log("FREESPIN :"+GIfree+" ganado."+ganado);
            DEBUG_SLOT.FREESPIN++;
        }
        if (DATOS_MAQ.TIPO_FREESPIN=="RESPIN")
        {
            MODOFREE=true;
             StartCoroutine (spin ());
            MODOFREE=false;
            GIROSFREE=-1;
        }
        else
        {
            MOSTRANDO_CARTEL=true;
            long ganas=DENOM.DENOM_LONG_CREDIT(ganado);
            
            if(DATOS_MAQ.TIPO_FREESPIN=="INCREMENTO")
            {
                if(GIROSFREE==-1)
                {
                    GANADOBONUS_CREDITOS=ganado;
                }
                else
                {
                    // "INCREMENTO" multiplies each free-spin win by the spins already played; the
                    // triggering spin counts at x1.
                    ganas=ganas*JUGADOSFREE;
                    GANADOBONUS_CREDITOS+=(ganado*JUGADOSFREE);
                }
            }
            else if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
            {
                Debug.Log("MULTIPLICADOR_INCO"+MULTIPLICADOR_INCO);
                ganas=ganas*ARRAY_INCO[MULTIPLICADOR_INCO];
                GANADOBONUS_CREDITOS+=(ganado*ARRAY_INCO[MULTIPLICADOR_INCO]);
            }
            else
            {
                GANADOBONUS_CREDITOS+=ganado;
            }
            GANADOBONUS +=  ganas;
            // Trigger: "INCOGNITA" starts with 4 or 5 spins (the upper bound of Random.Range is
            // exclusive) and a fresh multiplier index. Other types take the awarded count.
            if (GIROSFREE == -1)
            {
                    if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
                    {
                        GIROSFREE=Random.Range(4,6);
                        Debug.Log("REINICIO 2 MULTIPLICADOR_INCO");
                        MULTIPLICADOR_INCO=0;
                    }
                    else
                    {
                        GIROSFREE =GIfree;
                    }
                    if (!MODOFREE)
                    {
						MODOFREE = true;
                    }
            }
            else
            {
                // Retrigger: spins are added unless the type is "MANTENER". "INCOGNITA" adds 2–3
                // spins while the index is below 3 and 3–4 after, and steps the multiplier up.
                if(DATOS_MAQ.TIPO_FREESPIN!="MANTENER" && GIfree!=0)
                {
                    if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
                    {
                        if(MULTIPLICADOR_INCO<3)
                        {
                            GIROSFREE +=Random.Range(2,4);
                        }
                        else
                        {                            
                            GIROSFREE +=Random.Range(3,5);
                        }
                        MULTIPLICADOR_INCO++;
                    }
                    else
                    {
                        GIROSFREE += GIfree;
                    }
                }
            }


            JUGADOSFREE++;
            // An empty count closes the round: the total is logged to stats, free mode ends and a
            // new spin is requested.
            if (GIROSFREE == 0)
            {

                GIROSFREE = -1;
            	JUGADOSFREE = 0;
                SUBIENDO=true;
                Debug.Log("FIN :"+GIfree+" ganado TOTAL"+GANADOBONUS_CREDITOS);
                SPINLOG_WIN(GANADOBONUS_CREDITOS);
                if (GIROSFREE == -1)
                {
                    
                    if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
                    {
                        Debug.Log("REINICIO 1 MULTIPLICADOR_INCO");
                        MULTIPLICADOR_INCO=0;
                    }
					MODOFREE = false;
					StartCoroutine (PLAY_METODO ());
                }

            }
            if (GIROSFREE > 0)
            {
                Debug.Log("FREESPIN ["+GIROSFREE+"]");

				GIROSFREE--;
    			StartCoroutine (spin ());
    		}else{


                    if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
                    {
                        Debug.Log("REINICIO 1 MULTIPLICADOR_INCO");
                        MULTIPLICADOR_INCO=0;
                    }

				MOSTRANDO_CARTEL = false;

				GANADOBONUS_CREDITOS = 0;
					GANADOBONUS = 0; 
				MODOFREE = false;
            }
        }

       
    }

  /// <summary>
  /// Settles one spin of a respin or free-spin round and queues the next. REPARTIR_PREMIOS starts
  /// this without waiting, so spin() clears GIRANDO in the same frame. Because the waits here come
  /// before the next spin() call, that spin passes its idle check.
  /// </summary>
  IEnumerator SPIN_FREE(int GIfree , float ganado)
	{ 
        // A respin is one extra spin. GANAS has set GIROSFREE to 1, which spin() reads before its
        // first yield to turn only the flagged reel, so GIROSFREE and MODOFREE can be reset right
        // after starting it.
        if (DATOS_MAQ.TIPO_FREESPIN=="RESPIN")
        {
            yield return StartCoroutine(CARTEL_INGAME.M_RESPIN());
            StartCoroutine(REELS[0].EMOCIONAR());
            StartCoroutine(REELS[1].EMOCIONAR());
            StartCoroutine(REELS[2].EMOCIONAR());
            MODOFREE=true;
                Debug.Log("\t\t\tvar ganado"+ganado);
                Debug.Log("\t\t\tvar GIfree"+GIfree);
                Debug.Log("\t\t\tvar GIROSFREE"+GIROSFREE);

            StartCoroutine (spin ());
            MODOFREE=false;
            GIROSFREE=-1;
        }
        else
        {
        Debug.Log("SPIN_FREE");
         MOSTRANDO_CARTEL=true;
        Debug.Log("\t\t\tvar ganado"+ganado);
        Debug.Log("\t\t\tvar GIfree"+GIfree);
        Debug.Log("\t\t\tvar GIROSFREE"+GIROSFREE);
        // This spin's win in coins. The multipliers below are applied to both the coin and credit
        // totals.
        long ganas=DENOM.DENOM_LONG_CREDIT(ganado);

            if(DATOS_MAQ.TIPO_FREESPIN=="INCREMENTO")
            {
                if(GIROSFREE==-1)
                {
                    GANADOBONUS_CREDITOS=ganado;
                }
                else
                {
                    ganas=ganas*JUGADOSFREE;
                    GANADOBONUS_CREDITOS+=(ganado*JUGADOSFREE);
                }
            }
            else if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
            {
                
                ganas=ganas*ARRAY_INCO[MULTIPLICADOR_INCO];
                GANADOBONUS_CREDITOS+=(ganado*ARRAY_INCO[MULTIPLICADOR_INCO]);
            }
            else
            {
                GANADOBONUS_CREDITOS+=ganado;
            }

        StartCoroutine (MOSTRARLINEASPREMIADAS());
            if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
            {
                // Round counter shows played/total. At the trigger with 10 awarded and nothing
                // played, it reads "0/10". "INCOGNITA" hides the total as "??" and shows the
                // current multiplier instead.
                CARTEL_HUB_CARTEL[0].MI_SetText("SCOREBET",JUGADOSFREE.ToString()+"/??");
                CARTEL_HUB_CARTEL[2].MI_SetText("SCOREBET","x"+ARRAY_INCO[MULTIPLICADOR_INCO]);
            }
            else
            {
                if(GIROSFREE==-1)
                {
                    CARTEL_HUB_CARTEL[0].MI_SetText("SCOREBET",JUGADOSFREE.ToString()+"/"+(JUGADOSFREE+GIfree));

                }
                else
                {
                    CARTEL_HUB_CARTEL[0].MI_SetText("SCOREBET",JUGADOSFREE.ToString()+"/"+(JUGADOSFREE+GIROSFREE));

                }
                if(DATOS_MAQ.TIPO_FREESPIN=="INCREMENTO")
                {
                    if(GIROSFREE==-1)
                    {
                        CARTEL_HUB_CARTEL[2].MI_SetText("SCOREBET","x1");
                    }
                    else
                    {
                        CARTEL_HUB_CARTEL[2].MI_SetText("SCOREBET","x"+(JUGADOSFREE));
                    }
                }
                else
                {
                     CARTEL_HUB_CARTEL[2].MI_SetText("SCOREBET","x1");
                }
            }
            // The round total is displayed before this spin's coins are added on the next line.
            CARTEL_HUB_CARTEL[3].MI_SetText("SCOREWIN",GANADOBONUS.ToString("N0"));
            CARTEL_HUB_CARTEL[4].MI_SetText("SCOREWIN",ganas.ToString("N0"));

            GANADOBONUS +=  ganas;
            if(ganas>0)
            {
                SONIDO.SONAR (13);
            }
        if (GIROSFREE == -1)
        {
                if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
                {
                    GIROSFREE=Random.Range(4,6);
                    MULTIPLICADOR_INCO=0;
                }
                else
                {
                    GIROSFREE =GIfree;
                }
            // Entering free mode closes the pay table if it is open, plays the start banner,
            // lights the reels and swaps to the free-spin HUB. Non-"MANTENER" types pause another
            // 2.5 seconds.
            if (!MODOFREE)
            {
                MODOFREE = true;
                    if(EN_PAYOUT)
                    {
                        StartCoroutine(MOSTRARPAYLINE (true));
                    }
                StartCoroutine(CARTEL_INGAME.M_FREESPIN_COMP(DATOS_MAQ.ID,"INICIO",0));
                yield return new WaitForSeconds(1f);
                StartCoroutine(REELS[0].EMOCIONAR());
                StartCoroutine(REELS[1].EMOCIONAR());
                StartCoroutine(REELS[2].EMOCIONAR());

                HUB_FREE.SetActive(true);
                HUB_NORMAL.SetActive(false);
                if(DATOS_MAQ.TIPO_FREESPIN!="MANTENER")
                {
                    yield return new WaitForSeconds(2.5f);
                }


            }
        }
        else
        {
            if(DATOS_MAQ.TIPO_FREESPIN!="MANTENER" && GIfree!=0)
            {
                if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
                {
                    if(MULTIPLICADOR_INCO<3)
                    {
                        GIROSFREE +=Random.Range(2,4);
                    }
                    else
                    {                            
                        GIROSFREE +=Random.Range(3,5);
                    }
                    
                    MULTIPLICADOR_INCO++;
                }
                else
                {
                    GIROSFREE += GIfree;
                }
                StartCoroutine(CARTEL_INGAME.M_FREESPIN_COMP(DATOS_MAQ.ID,"RE",0));
            	yield return new WaitForSeconds(2.5f);
                if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
                {
                     yield return new WaitForSeconds(1f);
                }
            }
        }


        // Counts this spin, including the trigger. Example: 10 awarded, so JUGADOSFREE becomes 1;
        // the next spin decrements GIROSFREE to 9 and the counter shows "1/10".
        JUGADOSFREE++;
        // Round over: the finish banner, then a return to the normal HUB, "SLOT_CREDIT" event
        // progress, the count-up, and crediting of the balance and stats with the whole round.
        if (GIROSFREE == 0)
        {
            StartCoroutine(CARTEL_INGAME.M_FREESPIN_COMP(DATOS_MAQ.ID,"FIN",GANADOBONUS));
            CARTEL_TX.MI_SetText("SCOREBET",GANADOBONUS.ToString("N0"));
            if(DATOS_MAQ.TIPO_FREESPIN!="MANTENER")
            {
                yield return new WaitForSeconds(1f);
            }
            GIROSFREE = -1;
            JUGADOSFREE = 0;
            HUB_FREE.SetActive(false);
            HUB_NORMAL.SetActive(true);
            REELS[0].NO_EMOCIONAR();
            REELS[1].NO_EMOCIONAR();
            REELS[2].NO_EMOCIONAR();
                    yield return new WaitForSeconds(0.5f);
            if(DATOS_MAQ.TIPO_FREESPIN!="MANTENER")
            {
                    yield return new WaitForSeconds(2f);
            }
            if(ObscuredPrefs.GetString ("EVENT_TIPO")=="SLOT_CREDIT")
            {
                ObscuredPrefs.SetLong ("EVENT_ACTUAL", ObscuredPrefs.GetLong ("EVENT_ACTUAL") + GANADOBONUS);
            }
			SUBIENDO=true;
			StartCoroutine(MARCADOR_INC(GANADOBONUS));
            VALUES.CHANGE_BALANCE(GANADOBONUS);
            VALUES.MAJOR_COIN(GANADOBONUS);
            SPINLOG_WIN(GANADOBONUS_CREDITOS);

            if(AUTOPLAY && GIROSFREE==-1)
            {
                Debug.Log("JUEGO");
                yield return new WaitForSeconds(0.2f);
                if(DATOS_MAQ.TIPO_FREESPIN !="MANTENER")
                {
                    yield return new WaitForSeconds(1.5f);
                }
                MODOFREE=false;
            }
        }
        Debug.Log("INICIAR JUEGO FREE"+GIROSFREE);
        // Bigger wins linger longer before the next spin: more than 5 credits adds one second, and
        // more than 25 adds another.
        if(DATOS_MAQ.TIPO_FREESPIN!="MANTENER")
        {
         if(ganado>5)
            {
                yield return new WaitForSeconds(1f);
            }
            if(ganado>25)
            {
                yield return new WaitForSeconds(1f);
            }
        }
        // spin() reads GIROSFREE before its first yield, so it still sees the count before this
        // decrement and uses free-spin weights. With 1 left, the spin runs in free mode and the
        // count becomes 0; the next settle sees 0 and closes the round.
        if (GIROSFREE > 0)
        {
                yield return new WaitForSeconds(0.5f);
            	StartCoroutine (spin ());
            GIROSFREE--;

            if(DATOS_MAQ.TIPO_FREESPIN=="INCOGNITA")
            {
                CARTEL_HUB_CARTEL[0].MI_SetText("SCOREBET",JUGADOSFREE.ToString()+"/??");
                CARTEL_HUB_CARTEL[2].MI_SetText("SCOREBET","x"+ARRAY_INCO[MULTIPLICADOR_INCO]);
            }
            else
            {
                CARTEL_HUB_CARTEL[0].MI_SetText("SCOREBET",JUGADOSFREE.ToString()+"/"+(JUGADOSFREE+GIROSFREE));
                    if(DATOS_MAQ.TIPO_FREESPIN=="INCREMENTO")
                    {
                        CARTEL_HUB_CARTEL[2].MI_SetText("SCOREBET","x"+(JUGADOSFREE));
                    }
                    else
                    {
                        CARTEL_HUB_CARTEL[2].MI_SetText("SCOREBET","x1");
                    }
            }
            CARTEL_HUB_CARTEL[3].MI_SetText("SCOREWIN",GANADOBONUS.ToString("N0"));
            CARTEL_HUB_CARTEL[4].MI_SetText("SCOREWIN","0");
    	}
    	else
    	{
                Debug.Log("GANADOBONUS_CREDITOS "+GANADOBONUS_CREDITOS);
                // Round-end banner chosen from the credit total: 15 or more is mega, 5 or more is
                // big. Smaller non-zero totals only play a sound.
                if(GANADOBONUS_CREDITOS>=15)
                {
                    ANIMAR_LUZ_BOTONES_WIN();
                    yield return StartCoroutine(CARTEL_INGAME.M_MEGAWIN(GANADOBONUS,true));
                    
                }
                else if(GANADOBONUS_CREDITOS>=5)
                {
                    ANIMAR_LUZ_BOTONES_WIN();
                    yield return StartCoroutine(CARTEL_INGAME.M_BIGWIN(GANADOBONUS,true));
                }
                else
                {
                    if (GANADOBONUS_CREDITOS != 0)
                    {
                        SONIDO.SONAR(13);
                    }
                    yield return new WaitForSeconds(0.5f);
                    if(DATOS_MAQ.TIPO_FREESPIN!="MANTENER")
                    {
                        yield return new WaitForSeconds(2.5f);
                    }
                }

		MOSTRANDO_CARTEL = false;
			GANADOBONUS_CREDITOS = 0;
			GANADOBONUS = 0; 
		MODOFREE = false;
		if(AUTOPLAY) StartCoroutine (PLAY_METODO());
        }


        }

	}

	/// <summary>
	/// Counts the win display up in 20 steps of 0.05 of the value, 0.02 seconds apart. A new spin
	/// clears SUBIENDO to cut it short. The exact value is written at the end either way.
	/// </summary>
	IEnumerator MARCADOR_INC(long GANADOBONUS)
	{
        Debug.Log("MARCADOR_INC INICIO");
		float time=0;
			while(SUBIENDO)
			{
				time+=0.05f;
				 TX_WIN.MI_SetText ("SCOREWIN", (GANADOBONUS *time).ToString ("N0"));
				 yield return new WaitForSeconds (0.02f);
				 if(time >= 1){SUBIENDO = false;}
			}
        Debug.Log("MARCADOR_INC FIN");
		TX_WIN.MI_SetText ("SCOREWIN", GANADOBONUS.ToString ("N0"));
	}





    /// <summary>
    /// Runs one spin, or, when a spin is already running, stops the reels early. A new spin draws
    /// the result first, starts the reels, polls them to a stop in order, scores every payline or
    /// way, pays through REPARTIR_PREMIOS, and finally frees the machine or chains the next
    /// autoplay spin.
    /// </summary>
    IEnumerator spin()
    {
        Debug.Log("spin["+DEBUG_SLOT.jugadas+ "]");
        Debug.Log("RESPIN_BOOL["+RESPIN_BOOL+ "]");
        Debug.Log("MODOFREE["+MODOFREE+ "]");
        SUBIENDO=false;
        
        CREATE_LINESPAY.OCULTARLINES(DATOS_MAQ.N_LINES);
        
        // Clears the last spin's line or symbol results so the display and payout never mix spins.
        if (LINES != 243) 
        {
		    for(int a=1 ;a <LINES_PREMIADA.Length;a++)
		    {      		
                LINES_PREMIADA [a] = 0;
                LINES_CONTINUA [a] = 0;		
		    }
        }
        else
        {
            for (int a = 0; a < DATOS_MAQ.N_SYMBOL; a++)
            {

                SYMBOL_PREMIADA[a] = 0;
                LINES_CONTINUA[a] = 0;
            }
        }

            
		if (!GIRANDO) {

            GIRANDO = true;
            BLOCK_MAQ=true;

			// CAEHUECO is true when the draw (0–99) is at most HUECO. With HUECO 30, that is 31 of
			// 100 values.
			int temphueco = Random.Range (0, 100);


			if (LINES > 1)
			{
				MODOHUECO = Random.Range (1,4);
                             
				if (temphueco > HUECO)
				{
					CAEHUECO = false;
				}
				else
				{
					CAEHUECO = true;
				}
			}
			else if(temphueco > HUECO)
			{
				CAEHUECO = false;
				MODOHUECO = 1;
			}
			else
			{
				MODOHUECO = Random.Range (1,4);
				CAEHUECO = true;
			}

			bool BONUSFORZADO = false;

            // "JACKPOT" machines force the bonus layout on a 1-in-99999 draw
            // (Random.Range(1,100000) gives 1–99999).
            if(DATOS_MAQ.TIPO_FREESPIN=="JACKPOT")
            {
                if (Random.Range(1,100000)==1)
                {
                    DEBUG_SLOT.RETIGGER++;
					CAEHUECO = false;
                    BONUSFORZADO = true;
				}
            }

            // BONUS_PORCENTAJE is scaled to a 0–999 draw. A value of 2 forces the bonus layout on
            // 20 of 1000 spins, 2%.
            int tempBONUS=Random.Range(0,1000);
            if(tempBONUS<DATOS_MAQ.BONUS_PORCENTAJE*10)
			{
				BONUSFORZADO = true;
				CAEHUECO = false;
			}

            RANDOM_MOSTRAR[0]=Random.Range(0,2);
            RANDOM_MOSTRAR[1]=Random.Range(2,4);

			// A pending respin takes precedence over a forced bonus.
			if (BONUSFORZADO&&!RESPIN_BOOL)
			{
				Debug.Log("BONUSFORZADO");
				RELS_1 = DEFINIR_ID_MULTI_FORZADO (1);
				RELS_2 = DEFINIR_ID_MULTI_FORZADO (2);
				RELS_3 = DEFINIR_ID_MULTI_FORZADO (3);
			}
			else
			{

                Debug.Log("MODOFREE2 "+MODOFREE);
                // On a respin, only the flagged reel is redrawn. The others keep their cells, so
                // the matching pair that granted it stays in place.
                if (DATOS_MAQ.TIPO_FREESPIN == "RESPIN" && RESPIN_BOOL)
                {
                    Debug.Log("RESPIN [0]"+RESPIN [0]);
                    if (RESPIN [0])
                    {
					    RELS_1 = DEFINIR_ID_MULTI (1);
                    }
                    Debug.Log("RESPIN [1]"+RESPIN [1]);
                    if (RESPIN [1])
                    {
					        RELS_2 = DEFINIR_ID_MULTI (2);
                    }
                    Debug.Log("RESPIN [2]"+RESPIN [2]);
                    if (RESPIN [2])
				    {
					    RELS_3 = DEFINIR_ID_MULTI (3);
				    }
                }
                else
                {
                    RELS_1 = DEFINIR_ID_MULTI (1);
                    // On "MANTENER" machines, reel 2 keeps its cells during free spins, and
                    // REELS[1] is not spun below.
                    if (DATOS_MAQ.TIPO_FREESPIN == "MANTENER")
                    {
                        if (GIROSFREE > 0)
                        {
                            
                        }
                        else
                        {
					        RELS_2 = DEFINIR_ID_MULTI (2);
                        }
                    }
                    else
                    {
					    RELS_2 = DEFINIR_ID_MULTI (2);
                    }
                    RELS_3 = DEFINIR_ID_MULTI (3);
                }

                

                if (MIREELS == 4) 
                {
                    RELS_4 = DEFINIR_ID_MULTI (4);
                }
                if (MIREELS == 5) 
                {
                    RELS_4 = DEFINIR_ID_MULTI (4);
                    RELS_5 = DEFINIR_ID_MULTI (5);
                }

			}

        	



			string DEBUG_TEMP = "[";

            if (RELS_1[1] == -1)
            {
                DEBUG_TEMP += "NADA" ;
            }
			else
			{
                DEBUG_TEMP += DATOS_MAQ.SYMBOLOS[(RELS_1 [1])].NOMBRE;
			}

			DEBUG_TEMP += "-";

            if (RELS_2[1] == -1)
            {
                DEBUG_TEMP += "NADA" ;
            }
            else
            {
                DEBUG_TEMP += DATOS_MAQ.SYMBOLOS[(RELS_2 [1])].NOMBRE;
            }


			DEBUG_TEMP +="-";

            if (RELS_3[1] == -1)
            {
                DEBUG_TEMP += "NADA" ;
            }
            else
            {
                DEBUG_TEMP += DATOS_MAQ.SYMBOLOS[(RELS_3 [1])].NOMBRE;
            }


			DEBUG_TEMP +="]";

			Debug.Log ("\t\tCOM "+DEBUG_TEMP);

            // Per-spin totals are cleared here, after the result is fixed and before any scoring
            // adds to them.
            SCATTER_GLOBAL = 0;
            ID_SCATTER_GLOBAL = -1;
			RECUENTO_COIN = 0;
			RECUENTO_FREE=0;
			TOTAL_BONUS=0;



			KING=false;
			ENTENSION=0;
            START_SPIN=true;
			if (!DEBUG_SLOT.endebug) {

                if(MIREELS!=5)
                {
                    if(DATOS_MAQ.TIPO_FREESPIN=="PROGRES")
                     {
                         SONIDO.SPINER_15(true, DATOS_MAQ.SONIDOS_SPIN,COMBINACIONES_SEGUIDAS);
                     }
                     else
                     {
                         SONIDO.SPINER (true, DATOS_MAQ.SONIDOS_SPIN);
                     }
                }
                else
                {
                    SONIDO.SPINER_5(true, DATOS_MAQ.SONIDOS_SPIN,GIROSFREE);
                }



			}
            DETENERATOPE=false;
            if (!DEBUG_SLOT.endebug) 
            {
                // Outside free spins the reels turn with offset 0; in free spins each reel gets
                // its RATE_FREE offset.
                if (GIROSFREE <= 0)
				{
					
                        REELS[0].GIRAR_MULTI(RELS_1, 0);
                        REELS[1].GIRAR_MULTI(RELS_2, 0);
                        REELS[2].GIRAR_MULTI(RELS_3, 0);
                        if (MIREELS == 4)
                        {
                            REELS[3].GIRAR_MULTI(RELS_4, 0);
                        }
                        if (MIREELS == 5)
                        {
                            REELS[3].GIRAR_MULTI(RELS_4, 0);
                            REELS[4].GIRAR_MULTI(RELS_5, 0);
                        }
				}
				else if(DATOS_MAQ.TIPO_FREESPIN=="RESPIN")
				{
                        if (RESPIN [0])
                        {
                            REELS[0].GIRAR_MULTI_RESPIN(RELS_1, DATOS_MAQ.RATE_FREE[0]);
                        }
                        if (RESPIN [1])
                        {
                            REELS[1].GIRAR_MULTI_RESPIN(RELS_2, DATOS_MAQ.RATE_FREE[1]);
                        }
                        if (RESPIN [2])
                        {
                            REELS[2].GIRAR_MULTI_RESPIN(RELS_3, DATOS_MAQ.RATE_FREE[2]);
                        }
				}
                else
                {
                    REELS[0].GIRAR_MULTI(RELS_1, DATOS_MAQ.RATE_FREE[0]);
                    if(DATOS_MAQ.TIPO_FREESPIN!="MANTENER")
                 {
                        REELS[1].GIRAR_MULTI(RELS_2, DATOS_MAQ.RATE_FREE[1]);
                    }
                        REELS[2].GIRAR_MULTI(RELS_3, DATOS_MAQ.RATE_FREE[2]);

                        if (MIREELS == 4)
                        {
                            REELS[3].GIRAR_MULTI(RELS_4, DATOS_MAQ.RATE_FREE[3]);
                        }
                        if (MIREELS == 5)
                        {
                            REELS[3].GIRAR_MULTI(RELS_4, DATOS_MAQ.RATE_FREE[3]);
                            REELS[4].GIRAR_MULTI(RELS_5, DATOS_MAQ.RATE_FREE[4]);
                        }
				}

                yield return new WaitForSeconds(0.5f);
                START_SPIN=false;

                TX_WIN.MI_SetNumber ("SCOREWIN", 0);

				// Respin: only the one flagged reel is polled, every 0.05 seconds, until it
				// reports stopped. GANAS flags exactly one reel, so the last matching flag is that
				// reel.
				if (DATOS_MAQ.TIPO_FREESPIN == "RESPIN" && RESPIN_BOOL)
				{
					RESPIN_BOOL = false;
					int ruedaspin = 0;
					if (RESPIN [0])
					{
						ruedaspin = 0;		
					}
					if (RESPIN [1])
					{
						ruedaspin = 1;		
					}
					if (RESPIN [2])
					{
					ruedaspin = 2;		
					}

					for (int STOP = ruedaspin; STOP <= (ruedaspin); )
					{
				        yield return new WaitForSeconds(0.05f);
						if (REELS [ruedaspin].B_PARADO() && STOP == (ruedaspin))
						{
								STOP = ruedaspin + 1; 

							if (!DETENERATOPE)
							{
								SONIDO.VIBRATE ();
								SONIDO.SONAR (4);
							}
						}
					}
				 } else {

					// STOP advances only in reel order, so the stop sounds play left to right even
					// if a later reel settles first. The loop ends when STOP reaches MIREELS.
					for (int STOP=0; STOP<MIREELS; ) 
                    {
				    yield return new WaitForSeconds(0.05f);
                    if (REELS[0].B_PARADO() && STOP == 0) 
                    {
                        STOP = 1; 

                        if (!DETENERATOPE)
                        {
						    SONIDO.VIBRATE ();
						    SONIDO.SONAR (4);
                        }
                    }
				    if (REELS [1].B_PARADO() && STOP == 1) {
					    STOP = 2; 
			            if(DATOS_MAQ.TIPO_FREESPIN=="MANTENER" && GIROSFREE>0)
                        {

                        }
                        else
                        {
                            if (!DETENERATOPE)
                            {
					            SONIDO.VIBRATE ();
					            SONIDO.SONAR (4);
                            }
                        }
    				}
				    if (REELS [2].B_PARADO() && STOP == 2) {
					    STOP = 3; 
					    SONIDO.VIBRATE ();
					    SONIDO.SONAR (4);
				    }


                    if (MIREELS == 4 && REELS [3].B_PARADO() && STOP == 3) {
                        STOP = 4; 
                        if (!DETENERATOPE)
                        {
						    SONIDO.VIBRATE ();
					        SONIDO.SONAR (4);
                        }
				    }
                    if (MIREELS == 5)
                    {
                        if (REELS [3].B_PARADO() && STOP == 3) {
                            STOP = 4; 
                            if (!DETENERATOPE)
                            {
						        SONIDO.VIBRATE ();
						        SONIDO.SONAR (4);
                            }
				        }
                        if (REELS [4].B_PARADO() && STOP == 4) {
                            STOP = 5;
                            if (!DETENERATOPE)
                            {
						        SONIDO.VIBRATE ();
						        SONIDO.SONAR (4);
                            }
				        }
                    }
				    }


				 }


                    if (MIREELS != 5)
                    {

					    SONIDO.SPINER (false, DATOS_MAQ.SONIDOS_SPIN);

                    }
                    else
                    {
                        SONIDO.SPINER_5 (false, DATOS_MAQ.SONIDOS_SPIN,GIROSFREE);
                    }
                    EFECT.ELIMINAR_EFECTO(99);
				    yield return new WaitForSeconds(0.2f);
                    
            }
            if (LINES == 243 )
            {
             
                REVISAR_REEL_VERTICAL();
                
            }
            else 
            {
                int LINE = 1;
                while (LINE <= LINES)
                {
                    // Each LINES_CODE entry gives one row index per reel, separated by '-'.
                    // PREMIAR returns 0 on every path, so each payline costs one yielded frame.
                    string[] code = CREATE_LINESPAY.LINES_CODE[LINE].Split(new string[] { "-" }, System.StringSplitOptions.None);

                    if (LINE == 1) 
                    {
                        if (MIREELS == 4)
                        {
                            // On four-reel machines only payline 1 includes the fourth reel, read
                            // at the row given for reel 2. Other paylines pass -1 for it.
                            yield return new WaitForSeconds(PREMIAR(LINE, RELS_1[int.Parse(code[0])], RELS_2[int.Parse(code[1])], RELS_3[int.Parse(code[2])], RELS_4[int.Parse(code[1])],-1));
                        }else if (MIREELS == 5)
                        {
                            yield return new WaitForSeconds(PREMIAR(LINE, RELS_1[int.Parse(code[0])], RELS_2[int.Parse(code[1])], RELS_3[int.Parse(code[2])], RELS_4[int.Parse(code[3])], RELS_5[int.Parse(code[4])]));
                        } 
                        else
                        {
				            yield return new WaitForSeconds(PREMIAR(LINE, RELS_1[int.Parse(code[0])], RELS_2[int.Parse(code[1])], RELS_3[int.Parse(code[2])],-1,-1));
                        }
                    }
                    else
                    {
                        if (MIREELS == 5)
                        {
                            yield return new WaitForSeconds(PREMIAR(LINE, RELS_1[int.Parse(code[0])], RELS_2[int.Parse(code[1])], RELS_3[int.Parse(code[2])], RELS_4[int.Parse(code[3])], RELS_5[int.Parse(code[4])]));
                        } 
                        else
                        {
				            yield return new WaitForSeconds(PREMIAR(LINE, RELS_1[int.Parse(code[0])], RELS_2[int.Parse(code[1])], RELS_3[int.Parse(code[2])],-1,-1));
                        }
                    }

                    
				    LINE++;
			    }
                // One-line bonus machines also count BONUS symbols in the rows given by the first
                // part of LINES_CODE entries 2 and 3, for each of the three reels. Exactly three
                // in total, including those PREMIAR counted on payline 1, triggers the bonus.
                if (DATOS_MAQ.BONUS_for_3)
                {
                    if (LINES == 1)
                    {
						string[] code_1 = CREATE_LINESPAY.LINES_CODE[2].Split(new string[] { "-" }, System.StringSplitOptions.None);
                        if (RELS_1[int.Parse(code_1[0])]!=-1)
                        {
                            if(DATOS_MAQ.SYMBOLOS[RELS_1[int.Parse(code_1[0])]].MODO=="BONUS")
                            {
                                TOTAL_BONUS+=1;
                            }
                        }
                        if (RELS_2[int.Parse(code_1[0])]!=-1)
                        {
                            if(DATOS_MAQ.SYMBOLOS[RELS_2[int.Parse(code_1[0])]].MODO=="BONUS")
                            {
                                TOTAL_BONUS+=1;
                            }
                        }
                        if (RELS_3[int.Parse(code_1[0])]!=-1)
                        {
                            if(DATOS_MAQ.SYMBOLOS[RELS_3[int.Parse(code_1[0])]].MODO=="BONUS")
                            {
                                TOTAL_BONUS+=1;
                            }
                        }
				        
						code_1 = CREATE_LINESPAY.LINES_CODE[3].Split(new string[] { "-" }, System.StringSplitOptions.None);

                        if (RELS_1[int.Parse(code_1[0])]!=-1)
                        {
                            if(DATOS_MAQ.SYMBOLOS[RELS_1[int.Parse(code_1[0])]].MODO=="BONUS")
                            {
                                TOTAL_BONUS+=1;
                            }
                        }
                        if (RELS_2[int.Parse(code_1[0])]!=-1)
                        {
                            if(DATOS_MAQ.SYMBOLOS[RELS_2[int.Parse(code_1[0])]].MODO=="BONUS")
                            {
                                TOTAL_BONUS+=1;
                            }
                        }
                        if (RELS_3[int.Parse(code_1[0])]!=-1)
                        {
                            if(DATOS_MAQ.SYMBOLOS[RELS_3[int.Parse(code_1[0])]].MODO=="BONUS")
                            {
                                TOTAL_BONUS+=1;
                            }
                        }
				    }
                    if (TOTAL_BONUS == 3)
                    {

                        GANAS(1, "BONUS", 1.00f, ID_BONUS);
                        Debug.Log("bonus 11 iniciado en scatter");
                    }
                }


            }

			// The real payout runs as a nested enumerator, so this spin waits for banners and the
			// count-up before clearing GIRANDO or chaining autoplay.
			if (GIRO_DEBUG) { DEBUG_SLOT.jugadas++; REPARTIR_PREMIOSDEGUB(); } else yield return REPARTIR_PREMIOS();
        Debug.Log("REPARTIR_PREMIOS 2");

         if(AUTOPLAY&&GIROSFREE==-1)
         {
             yield return new WaitForSeconds(0.5f);
             GIRANDO = false;
             StartCoroutine (PLAY_METODO());
         }
         else
		 {
             // During a free-spin round BLOCK_MAQ stays set; it is released once GIROSFREE is 0 or
             // less.
             if(GIROSFREE<=0)
             {
                 Debug.Log("REPARTIR_PREMIOS BLOCK_MAQ");
				BLOCK_MAQ=false;
             }
             Debug.Log ("\t\t A FALSE GIRANDO");
			GIRANDO = false;
         }

        }
        else
		{
            // Early stop, except in debug or autoplay. After 0.1 seconds it flags DETENERATOPE
            // and, unless the last reel is already stopping, turns off the glow and tells each
            // reel to stop at once.
            if (!DEBUG_SLOT.endebug && !AUTOPLAY)
            {
				yield return new WaitForSeconds(0.1f);
				DETENERATOPE = true;
				Debug.Log("DETENIDO" + REELS[0].PARANDODETENER);
				if (!REELS[MIREELS - 1].PARANDODETENER)
				{

					if (!MODOFREE && COMBINACIONES_SEGUIDAS < 4)
					{


						REELS[0].NO_EMOCIONAR();
						REELS[1].NO_EMOCIONAR();
						REELS[2].NO_EMOCIONAR();
						if (MIREELS == 4)
						{
							REELS[3].NO_EMOCIONAR();
						}
					}

					REELS[0].V_DETENER();
					REELS[1].V_DETENER();
					REELS[2].V_DETENER();
					if (MIREELS == 4)
					{
						REELS[3].V_DETENER();
						REELS[3].NO_EMOCIONAR();
                        

					}
					if (MIREELS == 5)
					{
						REELS[3].V_DETENER();
						REELS[4].V_DETENER();
					}



				}
			}
		}
	}

    /// <summary>
    /// Scores 243-ways. For each symbol it finds how many reels in a row from the left contain it
    /// or a WILD; runs of 3 or more pay. Every RELS cell indexes SYMBOLOS, so this mode needs no -1
    /// gaps, and all five RELS arrays must be filled.
    /// </summary>
    void REVISAR_REEL_VERTICAL()
    {
        N_SYMBOL_243_CORRELATIVO = new bool[DATOS_MAQ.SYMBOLOS.Length];

        N_SYMBOL_243 = new int[DATOS_MAQ.SYMBOLOS.Length];

        N_SYMBOL_243_CORRELATIVO_REEL = new int[DATOS_MAQ.SYMBOLOS.Length];

        for (int SYMBOLOS = 0; SYMBOLOS < DATOS_MAQ.SYMBOLOS.Length; SYMBOLOS++ ) 
        {
            N_SYMBOL_243_CORRELATIVO[SYMBOLOS] = false;
            N_SYMBOL_243[SYMBOLOS] = 0;
            N_SYMBOL_243_CORRELATIVO_REEL[SYMBOLOS] = 0;
            // Chains start alive for every symbol except global scatters, which are counted
            // anywhere instead.
            if (DATOS_MAQ.SYMBOLOS[SYMBOLOS].MODO.ToString() != "SCATTER_GLOBAL")
            {
                N_SYMBOL_243_CORRELATIVO[SYMBOLOS] = true;
            }
        }
        for (int REEL = 1; REEL <= REELS.Length; REEL++)
        {
            int[] TEMP_REEL;
            switch (REEL)
            {
                case 1:
                    TEMP_REEL = RELS_1;
                    break;
                case 2:
                    TEMP_REEL = RELS_2;
                    break;
                case 3:
                    TEMP_REEL = RELS_3;
                    break;
                case 4:
                    TEMP_REEL = RELS_4;
                    break;
                case 5:
                    TEMP_REEL = RELS_5;
                    break;

                default:
                    Debug.Log("SE LIO");
                    TEMP_REEL = RELS_1;
                    break;
            }
            for (int SYMBOLOS = 0; SYMBOLOS < DATOS_MAQ.SYMBOLOS.Length; SYMBOLOS++)
            {
                bool SCATTER_EN_EL_REEL = false;

                if (DATOS_MAQ.SYMBOLOS[(TEMP_REEL[0])].MODO.ToString() == "SCATTER_GLOBAL" && TEMP_REEL[0] == SYMBOLOS)
                {
                    Debug.Log("\t APARECE UN SACATTER["+REEL+"-0]");
                    N_SYMBOL_243[SYMBOLOS]++;   
                    SCATTER_EN_EL_REEL=true;
                }
                if (DATOS_MAQ.SYMBOLOS[(TEMP_REEL[1])].MODO.ToString() == "SCATTER_GLOBAL" && TEMP_REEL[1] == SYMBOLOS)
                {
                    Debug.Log("\t APARECE UN SACATTER["+REEL+"-1]");
                    N_SYMBOL_243[SYMBOLOS]++;   
                    SCATTER_EN_EL_REEL=true;
                }
                if (DATOS_MAQ.SYMBOLOS[(TEMP_REEL[2])].MODO.ToString() == "SCATTER_GLOBAL" && TEMP_REEL[2] == SYMBOLOS)
                {
                    Debug.Log("\t APARECE UN SACATTER["+REEL+"-2]");
                    N_SYMBOL_243[SYMBOLOS]++;   
                    SCATTER_EN_EL_REEL=true;
                }

                // A live chain survives a reel only if the symbol or a WILD shows in one of its
                // three rows. The reel number is then stored as the chain's length. Example: a
                // symbol on reels 1, 2 and 3 but not 4 ends with length 3.
                if (!SCATTER_EN_EL_REEL && N_SYMBOL_243_CORRELATIVO[SYMBOLOS])
                {
                    N_SYMBOL_243_CORRELATIVO[SYMBOLOS] = false;
                    if (TEMP_REEL[0] == SYMBOLOS)
                    {
                        N_SYMBOL_243[SYMBOLOS]++;   
                        N_SYMBOL_243_CORRELATIVO[SYMBOLOS] = true;
                    }
                    if (TEMP_REEL[1] == SYMBOLOS)
                    {
                        N_SYMBOL_243[SYMBOLOS]++;   
                        N_SYMBOL_243_CORRELATIVO[SYMBOLOS] = true;
                    }
                    if (TEMP_REEL[2] == SYMBOLOS)
                    {
                        N_SYMBOL_243[SYMBOLOS]++;   
                        N_SYMBOL_243_CORRELATIVO[SYMBOLOS] = true;
                    }

                    if (DATOS_MAQ.SYMBOLOS[(TEMP_REEL[0])].MODO.ToString() == "WILD")
                    {
                        N_SYMBOL_243[SYMBOLOS]++;
                        N_SYMBOL_243_CORRELATIVO[SYMBOLOS] = true;
                    }
                    if (DATOS_MAQ.SYMBOLOS[(TEMP_REEL[1])].MODO.ToString() == "WILD")
                    {
                        N_SYMBOL_243[SYMBOLOS]++;
                        N_SYMBOL_243_CORRELATIVO[SYMBOLOS] = true;
                    }
                    if (DATOS_MAQ.SYMBOLOS[(TEMP_REEL[2])].MODO.ToString() == "WILD")
                    {
                        N_SYMBOL_243[SYMBOLOS]++;
                        N_SYMBOL_243_CORRELATIVO[SYMBOLOS] = true;
                    }

                    if (N_SYMBOL_243_CORRELATIVO[SYMBOLOS])
                    {
                        N_SYMBOL_243_CORRELATIVO_REEL[SYMBOLOS] = REEL;
                    }
                }
            }
        }
        for (int i = 0; i < DATOS_MAQ.SYMBOLOS.Length; i++)
        {
            if (DATOS_MAQ.SYMBOLOS[(i)].MODO.ToString() == "SCATTER_GLOBAL")
            {
                // Three or more global scatters anywhere pay PREMIOS at that count (not count−1)
                // and award 10 free spins.
                if (N_SYMBOL_243[i] >= 3)
                {
                    Debug.Log("N_SYMBOL_243  "+N_SYMBOL_243[i]);
					Debug.Log("\tFREESPIN "+DATOS_MAQ.SYMBOLOS[i].PREMIOS[N_SYMBOL_243[i]]);
                    GANAS243(DATOS_MAQ.SYMBOLOS[i].ID, "COINS", DATOS_MAQ.SYMBOLOS[i].PREMIOS[N_SYMBOL_243[i]], N_SYMBOL_243_CORRELATIVO_REEL[i]);
                    GANAS243(DATOS_MAQ.SYMBOLOS[i].ID, "FREESPIN", 10, 99);
                }
            }
            else
            {
                if (N_SYMBOL_243_CORRELATIVO_REEL[i] >= 3)
                {

                    // The pay is multiplied by the matching cells per reel across the chain. Reel
                    // 1 counts only the exact symbol; later reels also count index 12. Example: 1
                    // on reel 1, 2 on reel 2 (one of them 12) and 1 on reel 3 gives 2 ways. A reel
                    // that matched only through another WILD counts as 1 through the zero guard.
                    int VECES_REEL1 = 1;
                    int VECES_REEL2 = 0;


                    Debug.Log(" DATOS_MAQ.SYMBOLOS[SYMBOLOS].ID " + DATOS_MAQ.SYMBOLOS[(i)].ID);
                    Debug.Log(" RELS_1 [0] " + RELS_1[(0)]);
                    Debug.Log(" RELS_1 [1] " + RELS_1[(1)]);
                    Debug.Log(" RELS_1 [2] " + RELS_1[(2)]);
                    if (RELS_1[(0)] == DATOS_MAQ.SYMBOLOS[(i)].ID)
                    {
                        VECES_REEL2++;
                    }
                    if (RELS_1[(1)] == DATOS_MAQ.SYMBOLOS[(i)].ID)
                    {
                        VECES_REEL2++;
                    }
                    if (RELS_1[(2)] == DATOS_MAQ.SYMBOLOS[(i)].ID)
                    {
                        VECES_REEL2++;
                    }
                    Debug.Log("COL 1:" + VECES_REEL2);
                    if (VECES_REEL2 != 0)
                    {
                        VECES_REEL1 *= VECES_REEL2;
                    }





                    VECES_REEL2 = 0;

					Debug.Log(" DATOS_MAQ.SYMBOLOS[SYMBOLOS].ID " + DATOS_MAQ.SYMBOLOS[(i)].ID);
					Debug.Log(" RELS_2 [0] " + RELS_2[(0)]);
					Debug.Log(" RELS_2 [1] " + RELS_2[(1)]);
					Debug.Log(" RELS_2 [2] " + RELS_2[(2)]);
					if (RELS_2[(0)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_2[(0)]==12)
                    {
                        VECES_REEL2++;
                    }
                    if (RELS_2[(1)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_2[(1)]==12)
                    {
                        VECES_REEL2++;
                    }
                    if (RELS_2[(2)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_2[(2)]==12)
                    {
                        VECES_REEL2++;
                    }
                    Debug.Log("COL 2:" + VECES_REEL2);
                    if (VECES_REEL2 != 0)
                    {
                        VECES_REEL1 *= VECES_REEL2;
                    }






                    VECES_REEL2 = 0;
					Debug.Log(" DATOS_MAQ.SYMBOLOS[SYMBOLOS].ID " + DATOS_MAQ.SYMBOLOS[(i)].ID);
					Debug.Log(" RELS_3 [0] " + RELS_3[(0)]);
					Debug.Log(" RELS_3 [1] " + RELS_3[(1)]);
					Debug.Log(" RELS_3 [2] " + RELS_3[(2)]);
					if (RELS_3[(0)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_3[(0)]==12)
                    {
                        VECES_REEL2++;
                    }
                    if (RELS_3[(1)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_3[(1)]==12)
                    {
                        VECES_REEL2++;
                    }
                    if (RELS_3[(2)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_3[(2)]==12)
                    {
                        VECES_REEL2++;
                    }
					Debug.Log("COL 3:" + VECES_REEL2);
					if (VECES_REEL2 != 0)
                    {
                        VECES_REEL1 *= VECES_REEL2;
                    }

                    if (N_SYMBOL_243_CORRELATIVO_REEL[i] > 3)
                    {
                        VECES_REEL2 = 0;
						if (RELS_4[(0)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_4[(0)]==12)
						{
							VECES_REEL2++;
						}
						if (RELS_4[(1)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_4[(1)]==12)
						{
							VECES_REEL2++;
						}
						if (RELS_4[(2)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_4[(2)]==12)
						{
							VECES_REEL2++;
						}
						Debug.Log("COL 4:" + VECES_REEL2);
                        if (VECES_REEL2 != 0)
                        {
                            VECES_REEL1 *= VECES_REEL2;
                        }
                    }
                    if (N_SYMBOL_243_CORRELATIVO_REEL[i] > 4)
                    {
                        VECES_REEL2 = 0;
						if (RELS_5[(0)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_5[(0)]==12)
						{
							VECES_REEL2++;
						}
						if (RELS_5[(1)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_5[(1)]==12)
						{
							VECES_REEL2++;
						}
						if (RELS_5[(2)] == DATOS_MAQ.SYMBOLOS[(i)].ID || RELS_5[(2)]==12)
						{
							VECES_REEL2++;
						}
						Debug.Log("COL 5:" + VECES_REEL2);
                        if (VECES_REEL2 != 0)
                        {
                            VECES_REEL1 *= VECES_REEL2;
                        }
                        VECES_REEL2 = 0;
                    }


                    float MULTIPLICADORES_APLICADOS = VECES_REEL1;


                    Debug.Log("\tPREMIAR "+DATOS_MAQ.SYMBOLOS[(i)].NOMBRE);
                    Debug.Log("\tREEL DONDE SALE "+N_SYMBOL_243_CORRELATIVO_REEL[(i)]);
                    Debug.Log("\tVECES QUE SALE "+N_SYMBOL_243[(i)]);
					Debug.Log("\tMULTIPLICADO POR "+MULTIPLICADORES_APLICADOS);
					Debug.Log("\tPREMIAR CON"+(DATOS_MAQ.SYMBOLOS[(i)].PREMIOS[(N_SYMBOL_243_CORRELATIVO_REEL[(i)] - 1)] * MULTIPLICADORES_APLICADOS));

                    // A chain across all five reels raises KING.
                    if (N_SYMBOL_243_CORRELATIVO_REEL[(i)] == 5)
                    {
                        KING = true;
                    }


                    GANAS243(DATOS_MAQ.SYMBOLOS[(i)].ID, "COINS", DATOS_MAQ.SYMBOLOS[(i)].PREMIOS[(N_SYMBOL_243_CORRELATIVO_REEL[(i)] - 1)] * MULTIPLICADORES_APLICADOS, N_SYMBOL_243_CORRELATIVO_REEL[(i)]);

                }
            }
        }
    }

	/// <summary>
	/// Advances the scoring state of the current payline by one cell, left to right. Example on
	/// five reels: W A A, with W a wild and A a normal symbol. W counts as a leading wild (WILD 1,
	/// WILD_CORRELATIVO_N 1). The first A sets ID_NORMAL and ends the wild run. The second A makes
	/// NORMAL 2. PREMIAR then pays A's entry for 3.
	/// </summary>
	void REVISAR_REEL(int LINE, int ID_SYMBOL)
	{

        if (ID_SYMBOL != -1)
		{

            if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MODO.ToString() == "BONUS")
			{
				BONUS += 1;
				ID_BONUS = ID_SYMBOL;
			}



			// Global scatters are tallied only on paylines 1 to 3. PREMIAR pays the total while
			// scoring payline 3.
			if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MODO.ToString() == "SCATTER_GLOBAL")
			{
                    // On five-reel machines, scatters, free-spin symbols and gaps break every
                    // running combination.
                    if (DATOS_MAQ.N_REELS == 5)
                    {
                        NORMAL_CORRELATIVO = false;
                        WILD_CORRELATIVO = false;
                        GROUP_1NORMAL_CORRELATIVO = false;
                        GROUP_1_CORRELATIVO = false;
                    }
                   
                        if (LINE <= 3)
                        {
                            SCATTER_GLOBAL += 1;
                            ID_SCATTER_GLOBAL = ID_SYMBOL;
                        }
				
			}
            if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MODO.ToString() == "SCATTER")
            {
                SCATTER += 1;
                ID_SCATTER = ID_SYMBOL;
                if (DATOS_MAQ.N_REELS == 5)
                {
                    NORMAL_CORRELATIVO = false;
                    GROUP_1NORMAL_CORRELATIVO = false;
                    GROUP_1_CORRELATIVO = false;
                    WILD_CORRELATIVO = false;
                }
            }

            if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MODO.ToString() == "WILD")
            {

                // A WILD counts only while a normal or group run could still use it. Fixed
                // multipliers replace MULTI_WILD and the others stack. Example: wild multipliers 2
                // and 3 stack to x6.
                if (NORMAL_CORRELATIVO || GROUP_1NORMAL_CORRELATIVO || GROUP_1_CORRELATIVO)
                {
                    if (WILD_CORRELATIVO)
                    {
                        
                        WILD_CORRELATIVO_ID = ID_SYMBOL;
                        WILD_CORRELATIVO_N++;
                    }
                        WILD += 1;

                        if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MULTIPLICADOR_FIJO)
                        {
                            MULTI_WILD = DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MULTIPLICADOR;
                        }
                        else
                        {
                            MULTI_WILD *= DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MULTIPLICADOR;
                        }
                    
                }
            }


            if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MODO.ToString() == "FREESPIN")
            {
                FREESPIN += 1;

                ID_FREESPIN = ID_SYMBOL;
                if(DATOS_MAQ.N_REELS==5)
                {
                    NORMAL_CORRELATIVO = false;
                    GROUP_1NORMAL_CORRELATIVO = false;
                    GROUP_1_CORRELATIVO = false;
                    WILD_CORRELATIVO = false;
                }
            }
			if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MODO.ToString() == "FREESPIN_WILD")
            {

                if (NORMAL_CORRELATIVO || GROUP_1NORMAL_CORRELATIVO || GROUP_1_CORRELATIVO)
                {
                    if (WILD_CORRELATIVO)
                    {
                        
                        WILD_CORRELATIVO_ID = ID_SYMBOL;
                        WILD_CORRELATIVO_N++;
                    }
                        WILD += 1;

                        if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MULTIPLICADOR_FIJO)
                        {
                            MULTI_WILD = DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MULTIPLICADOR;
                        }
                        else
                        {
                            MULTI_WILD *= DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MULTIPLICADOR;
                        }
                    
                }
                FREESPIN += 1;

                ID_FREESPIN = ID_SYMBOL;
            }
            	// The first NORMAL symbol sets the run's id, and later ones must match it to
            	// extend the run. Any NORMAL symbol ends the leading-wild run and applies its own
            	// multiplier.
            	if (ID_NORMAL == -1)
				{
				if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MODO.ToString() == "NORMAL")
				{
                        if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MULTIPLICADOR!= 0)
                        {
                            MULTI_NORMAL *= DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MULTIPLICADOR;
                        }
                        WILD_CORRELATIVO = false;
                        if (NORMAL_CORRELATIVO)
                        {
                            NORMAL_CORRELATIVO_N += 1;
                            NORMAL += 1;
                            ID_NORMAL = (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].ID);
                        }
					    if (DATOS_MAQ.N_REELS==5)
                        {
                            GROUP_1NORMAL_CORRELATIVO = false;
                            GROUP_1_CORRELATIVO = false;
                        }
				}
				
                
		    }
            else
            {
				if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MODO.ToString() == "NORMAL")
				{
                        if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MULTIPLICADOR!= 0)
                        {
                            MULTI_NORMAL *= DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MULTIPLICADOR;
                        }
                        WILD_CORRELATIVO = false;
					if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].ID == ID_NORMAL)
					{

                            if (NORMAL_CORRELATIVO)
                            {
                                NORMAL_CORRELATIVO_N += 1;
                                NORMAL += 1;
                            }
						    
					}
					else
					{
							NORMAL_CORRELATIVO = false;
						
					}
				
                
				}

            }

			//GROUP 1
            if (ID_GROUP_1 == -1)
            {
                if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MODO.ToString() == "GROUP_1")
                {
                    WILD_CORRELATIVO = false;
					if (GROUP_1_CORRELATIVO)
					{
						GROUP_1 += 1;
						ID_GROUP_1 = ID_SYMBOL;
						GROUP_1_BOOL = true;
						if (GROUP_1NORMAL_CORRELATIVO)
						{

							GROUP_1NORMAL_CORRELATIVO_ID = ID_SYMBOL;
							GROUP_1NORMAL_CORRELATIVO_N++;
						}
					}
                }
            }
            else
            {
                // Mixed GROUP_1 symbols still count toward the group run, but GROUP_1_BOOL drops
                // to false. The same-symbol subrun is tracked separately through
                // GROUP_1NORMAL_CORRELATIVO.
                if (DATOS_MAQ.SYMBOLOS[(ID_SYMBOL)].MODO.ToString() == "GROUP_1")
                {
                    WILD_CORRELATIVO = false;
					if (GROUP_1_CORRELATIVO)
					{

						if (GROUP_1NORMAL_CORRELATIVO)
						{
							if (GROUP_1NORMAL_CORRELATIVO_ID == ID_SYMBOL)
							{
								GROUP_1NORMAL_CORRELATIVO_N++;
							} else {
								GROUP_1NORMAL_CORRELATIVO = false;
							}
						}


						if (ID_SYMBOL == ID_GROUP_1)
						{
							GROUP_1 += 1;
						}
						else
						{
							GROUP_1 += 1;

							GROUP_1_BOOL = false;

						}
					}
                }
            }
		}
        else
        {
            if (DATOS_MAQ.N_REELS == 5)
            {
                NORMAL_CORRELATIVO = false;
                GROUP_1NORMAL_CORRELATIVO = false;
                GROUP_1_CORRELATIVO = false;
                WILD_CORRELATIVO = false;
            }
        }
	}

    /// <summary>
    /// Scores one payline from its cells S1 to S5 (-1 is a gap). The line's candidates are: colour
    /// or any-combination rules, bonus, scatter, free spins, wild runs, the normal run, the group
    /// run. A candidate is stored when it beats the one held so far, and the result is recorded
    /// through GANAS. It returns 0 on every path; spin() uses the value only as a wait.
    /// </summary>
    float PREMIAR(int line, int S1,int S2,int S3,int S4, int S5)
	{

		int MODO = 0;
		SCATTER = 0;
		ID_SCATTER = -1;
		WILD = 0;
        MULTI_WILD=1;
		BONUS = 0;
		ID_BONUS = -1;
		FREESPIN = 0;
		ID_FREESPIN = -1;
        MULTI_NORMAL=1;
		NORMAL = 0;
		ID_NORMAL = -1;
        WILD_CORRELATIVO = true;

		NORMAL_CORRELATIVO = true;
		NORMAL_CORRELATIVO_N = 0;
        
        GROUP_1 = 0;
        ID_GROUP_1=-1;
        GROUP_1_BOOL=false;
        GROUP_1_CORRELATIVO=true;
        
        WILD_CORRELATIVO = true;
        WILD_CORRELATIVO_N = 0;
        WILD_CORRELATIVO_ID = -1;

		GROUP_1NORMAL_CORRELATIVO = true;
		GROUP_1NORMAL_CORRELATIVO_ID = -1;
        GROUP_1NORMAL_CORRELATIVO_N=0;
		REVISAR_REEL(line,S1);
		REVISAR_REEL(line,S2);
		REVISAR_REEL(line,S3);
        if (MIREELS == 5)
        {
            REVISAR_REEL(line,S4);
            REVISAR_REEL(line,S5);
        }
        // On four-reel machines the fourth reel multiplies the wild pay instead of forming part of
        // the line.
        if(MIREELS==4 && S4!=-1)
        {
            MULTI_WILD *= DATOS_MAQ.SYMBOLOS[(S4)].MULTIPLICADOR;
        }
        float PENDIENTE_GANAR=0;
        if(DATOS_MAQ.BONUS_for_3 && line<=3)
        {
            if (S1!=-1)
            {
                if(DATOS_MAQ.SYMBOLOS[S1].MODO=="BONUS")
                {
                    TOTAL_BONUS+=1;
                }
            }
            if (S2!=-1)
            {
                if(DATOS_MAQ.SYMBOLOS[S2].MODO=="BONUS")
                {
                    TOTAL_BONUS+=1;
                }
            }
            if (S3!=-1)
            {
                if(DATOS_MAQ.SYMBOLOS[S3].MODO=="BONUS")
                {
                    TOTAL_BONUS+=1;
                }
            }
        }
        

        // "COLOR" machines: colours 1-2-3 in order pay 4 and mark EXTRA; three of one colour pay
        // 2. Association 0 pays 1, or 12 with EXTRA; association 1 pays 16, or 200 with EXTRA.
        // Later matches overwrite earlier ones.
        if(DATOS_MAQ.TIPO_FREESPIN=="COLOR")
        {
            bool EXTRA=false;
            if(S1!=-1 && S2!=-1 && S3!=-1)
            {
                if(DATOS_MAQ.SYMBOLOS[S1].COLOR==1 && DATOS_MAQ.SYMBOLOS[S2].COLOR==2 && DATOS_MAQ.SYMBOLOS[S3].COLOR==3 )
                {
                    PENDIENTE_GANAR=4;
                    MODO = 2;
                    EXTRA=true;
                }
                
                if(DATOS_MAQ.SYMBOLOS[S1].COLOR==1 && DATOS_MAQ.SYMBOLOS[S2].COLOR==1 && DATOS_MAQ.SYMBOLOS[S3].COLOR==1 )
                {
                    PENDIENTE_GANAR=2;
                    MODO = 2;
                }

                if(DATOS_MAQ.SYMBOLOS[S1].COLOR==2 && DATOS_MAQ.SYMBOLOS[S2].COLOR==2 && DATOS_MAQ.SYMBOLOS[S3].COLOR==2 )
                {
                    PENDIENTE_GANAR=2;
                    MODO = 2;
                }
                
                if(DATOS_MAQ.SYMBOLOS[S1].COLOR==3 && DATOS_MAQ.SYMBOLOS[S2].COLOR==3 && DATOS_MAQ.SYMBOLOS[S3].COLOR==3 )
                {
                    PENDIENTE_GANAR=2;
                    MODO = 2;
                }

                if(DATOS_MAQ.SYMBOLOS[S1].ASOCIACION[0] && DATOS_MAQ.SYMBOLOS[S2].ASOCIACION[0] && DATOS_MAQ.SYMBOLOS[S3].ASOCIACION[0] )
                {
                    if(EXTRA)
                    {
                        PENDIENTE_GANAR = 12;
                    }
                    else
                    {
                        PENDIENTE_GANAR = 1;
                    }
                    MODO = 2;
                }
                if(DATOS_MAQ.SYMBOLOS[S1].ASOCIACION[1] && DATOS_MAQ.SYMBOLOS[S2].ASOCIACION[1] && DATOS_MAQ.SYMBOLOS[S3].ASOCIACION[1] )
                {
                    if(EXTRA)
                    {
                        PENDIENTE_GANAR = 200;
                    }
                    else
                    {
                        PENDIENTE_GANAR = 16;
                    }
                    MODO = 2;
                }

            }
        }
        // Any line of three symbols pays ANY_COM_WIN times both multipliers, raised to
        // WIN_ASOCIACION when all three share an association. For machine 14, that raise is
        // skipped when MULTI_WILD is 27 or 8.
        if(DATOS_MAQ.ANY_COM_WIN!=0 )
        {
            if(S1!=-1 && S2!=-1 && S3!=-1)
            {
                PENDIENTE_GANAR=DATOS_MAQ.ANY_COM_WIN* (MULTI_NORMAL*MULTI_WILD);
                MODO = 2;
                if(DATOS_MAQ.SYMBOLOS[S1].ASOCIACION[0] && DATOS_MAQ.SYMBOLOS[S2].ASOCIACION[0] && DATOS_MAQ.SYMBOLOS[S3].ASOCIACION[0] )
                {
                    if(DATOS_MAQ.ID==14)
                    {
                        if(MULTI_WILD == 27 || MULTI_WILD == 8 )
                        {

                        }
                        else
                        {
                            PENDIENTE_GANAR = DATOS_MAQ.WIN_ASOCIACION[0]* (MULTI_NORMAL*MULTI_WILD);
                        }
                    }
                    else
                    {
                        PENDIENTE_GANAR = DATOS_MAQ.WIN_ASOCIACION[0]* (MULTI_NORMAL*MULTI_WILD);
                    }
                    MODO = 2;
                }

                if(DATOS_MAQ.SYMBOLOS[S1].ASOCIACION[1] && DATOS_MAQ.SYMBOLOS[S2].ASOCIACION[1] && DATOS_MAQ.SYMBOLOS[S3].ASOCIACION[1] )
                {
                    if(DATOS_MAQ.ID==14)
                    {
                        if(MULTI_WILD == 27 || MULTI_WILD == 8 )
                        {

                        }
                        else
                        {
                            PENDIENTE_GANAR = DATOS_MAQ.WIN_ASOCIACION[1]* (MULTI_NORMAL*MULTI_WILD);
                        }
                    }
                    else
                    {
                        PENDIENTE_GANAR = DATOS_MAQ.WIN_ASOCIACION[1]* (MULTI_NORMAL*MULTI_WILD);
                    }
                    MODO = 2;
                }
            }
        }
        if (BONUS > 0 && !DATOS_MAQ.BONUS_for_3)
        {
            Debug.Log("\tID_BONUS\t"+ID_BONUS);
            Debug.Log("\tBONUS\t"+BONUS);
            if (DATOS_MAQ.SYMBOLOS[ID_BONUS].PREMIOS[BONUS - 1] != 0)
            {
                GANAS(line, "BONUS",1.00f, ID_BONUS);
            }
        }
		// Global scatters pay once, on payline 3, using PREMIOS at the scatter count. Zero entries
		// are skipped. Three or more also award the symbol's MULTIPLICADOR as free spins. Payline
		// 99 means no line is highlighted.
		if (line == 3 && SCATTER_GLOBAL > 0 )
		{
			for (int a = 0; a < DATOS_MAQ.SYMBOLOS[ID_SCATTER_GLOBAL].PREMIOS.Length; a++)
			{
				if (a == SCATTER_GLOBAL)
				{
					if (DATOS_MAQ.SYMBOLOS[ID_SCATTER_GLOBAL].PREMIOS[a] == 0)
					{
						continue;
					}
                    GANAS(99, "COINS", (DATOS_MAQ.SYMBOLOS[ID_SCATTER_GLOBAL].PREMIOS[a]),ID_SCATTER_GLOBAL);
                    if(SCATTER_GLOBAL>=3)
                    {
                        GANAS(99, "FREESPIN", (DATOS_MAQ.SYMBOLOS[ID_SCATTER_GLOBAL].MULTIPLICADOR),ID_SCATTER_GLOBAL);
                    }
                    

				}
			}
		}
        if (SCATTER > 0 )
        {
            for (int a = 0; a < DATOS_MAQ.SYMBOLOS[ID_SCATTER].PREMIOS.Length; a++)
            {
                if ((a + 1) == (SCATTER+WILD) && DATOS_MAQ.SYMBOLOS[ID_SCATTER].PREMIOS[a]>0)
                {
                    if (DEBUG_SLOT.endebug)
                    {
                        if(DEBUG_SLOT.symbolos_nombre.Contains(DATOS_MAQ.SYMBOLOS[ID_SCATTER].NOMBRE+"("+(SCATTER + WILD)+")"))
                        {
                            DEBUG_SLOT.symbolos_veces[DEBUG_SLOT.symbolos_nombre.IndexOf(DATOS_MAQ.SYMBOLOS[ID_SCATTER].NOMBRE+"("+(SCATTER + WILD)+")")]++;
                        }
                        else
                        {
                            DEBUG_SLOT.symbolos_nombre.Add(DATOS_MAQ.SYMBOLOS[ID_SCATTER].NOMBRE+"("+(SCATTER + WILD)+")");
                            DEBUG_SLOT.symbolos_veces.Add(1);
                        }
                    }
                    // Streak multiplier: 2 to the power of the streak, capped at 32. A streak of 0
                    // pays x1, 3 pays x8, 5 or more pays x32; the streak then grows by one.
                    if(DATOS_MAQ.TIPO_FREESPIN=="PROGRES")
                    {
                        float multi=Mathf.Pow(2, COMBINACIONES_SEGUIDAS);
                        if(multi>32)
                        {
                            multi=32f;
                        }
                        COMBINACIONES_SEGUIDAS++;
                        GANAS(line, "COINS", (DATOS_MAQ.SYMBOLOS[ID_SCATTER].PREMIOS[a] )*multi , (ID_SCATTER));
                    }
                    else
                    {
                        GANAS(line, "COINS", (DATOS_MAQ.SYMBOLOS[ID_SCATTER].PREMIOS[a] )* MULTI_WILD , (ID_SCATTER));
                    }
                }
            }
        }

        if (FREESPIN > 0)
        {

            for (int a = 0; a < DATOS_MAQ.SYMBOLOS[ID_FREESPIN].PREMIOS.Length; a++)
            {
                if ((a + 1) == FREESPIN)
                {
					// A non-zero SINPREMIO replaces the pay table's free-spin count.
					if (DATOS_MAQ.SYMBOLOS[ID_FREESPIN].SINPREMIO != 0)
					{
						GANAS(line, "FREESPIN", DATOS_MAQ.SYMBOLOS[ID_FREESPIN].SINPREMIO , (ID_FREESPIN));
					}
                    else if (DATOS_MAQ.SYMBOLOS[ID_FREESPIN].PREMIOS[a] > 0)
                    {
                        GANAS(line, "FREESPIN", DATOS_MAQ.SYMBOLOS[ID_FREESPIN].PREMIOS[a], (ID_FREESPIN));
                    }
					

                }
            }
        }

        if (WILD > 0 && WILD_CORRELATIVO_ID!=-1)
        {
            if (DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].PREMIOS[WILD_CORRELATIVO_N - 1] != 0)
            {
            if (!DEBUG_SLOT.endebug)
		    {
                Debug.Log("COMBINACION DE[" + WILD + "] DE [" + DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].NOMBRE + "] NORMAL:[" + NORMAL + "] WILD:[" + WILD + "] MULTI:[X" + MULTI_WILD + "]");            
                Debug.Log(line + "\t\t\t\tGANAS" + DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].PREMIOS[WILD - 1]);
			}
			    if(DEBUG_SLOT.endebug)
			    {
                    if(DEBUG_SLOT.symbolos_nombre.Contains(DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].NOMBRE+"("+(WILD)+")"))
                    {
                        DEBUG_SLOT.symbolos_veces[DEBUG_SLOT.symbolos_nombre.IndexOf(DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].NOMBRE+"("+(WILD)+")")]++;
                    }
                    else
                    {
                        DEBUG_SLOT.symbolos_nombre.Add(DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].NOMBRE+"("+(WILD)+")");
                        DEBUG_SLOT.symbolos_veces.Add(1);
                    }
			    }

            // Three identical wilds on a "JACKPOT" machine pay the progressive jackpot:
            // JACKPOT_1_BASE plus the whole seconds from JACKPOT_1_TIME to HOY_TIME, times
            // JACKPOT_1_INC. Example: base 1000, increment 2, 60 seconds gives 1120. Denomination
            // ids 12, 15, 18 and 21 pay it x1, x10, x100 and x1000 plus 500 tournament credits,
            // and end scoring at once; other ids fall back to the wild pay.
            if(S1==S2 && S1==S3)
            {
                
                    Debug.Log("WILD IGUALES");
                if(DATOS_MAQ.TIPO_FREESPIN=="JACKPOT")
                {
                    Debug.Log("GANAS JACKPOT");
                    System.TimeSpan difference = System.DateTime.Parse(ObscuredPrefs.GetString("JACKPOT_1_TIME"))-System.DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"));
                    double segundos = difference.TotalSeconds;
                    // long.Parse on the seconds text needs a whole number, so the two stored times
                    // must differ by whole seconds.
                    long resta=long.Parse(segundos.ToString())*-1;
                    long ganado_jackpot=ObscuredPrefs.GetLong("JACKPOT_1_BASE")+(resta*ObscuredPrefs.GetLong("JACKPOT_1_INC"));
                    
                    switch(ObscuredPrefs.GetInt("DENOM"))
                    {
                        case 12:
                        PUNTOS_TORNEO+=SUMARPUNTOSTORNEO(500);
                        HUB.GANAR_JACKPOT(ganado_jackpot);
                        return 0;
                        case 15:
                        PUNTOS_TORNEO+=SUMARPUNTOSTORNEO(500);
                        HUB.GANAR_JACKPOT(ganado_jackpot*10);
                        return 0;
                        case 18:
                        HUB.GANAR_JACKPOT(ganado_jackpot*100);
                        PUNTOS_TORNEO+=SUMARPUNTOSTORNEO(500);
                        return 0;
                        case 21:
                        HUB.GANAR_JACKPOT(ganado_jackpot*1000);
                        PUNTOS_TORNEO+=SUMARPUNTOSTORNEO(500);
                        return 0;
                    }



                    PENDIENTE_GANAR=DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].PREMIOS[WILD - 1];
                }
                else if(DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].LINEAPREMIOS.Length!=0)
                {
                    Debug.Log("PASE 2");
                    if(DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].LINEAPREMIOS[line-1]>PENDIENTE_GANAR)
                    {
                        Debug.Log("PASE 3");
                        Debug.Log("\t\t\t\tGANAS 3 DE WILD PAGANDO LA LINEA "+line+" : "+DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].LINEAPREMIOS[line-1]);
                        PENDIENTE_GANAR=DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].LINEAPREMIOS[line-1];
                        MODO = (WILD-1);
                    }
                }
                else
                {
                    Debug.Log("PASE 4");
                    Debug.Log("PASE PENDIENTE_GANAR:" + PENDIENTE_GANAR);
                    Debug.Log("DATOS_MAQ.SYMBOLOS [WILD_CORRELATIVO_ID].PREMIOS [(WILD) - 1]" + DATOS_MAQ.SYMBOLOS [(WILD_CORRELATIVO_ID)].PREMIOS [(WILD) - 1]);
                    if (DATOS_MAQ.SYMBOLOS [(WILD_CORRELATIVO_ID)].PREMIOS [(WILD) - 1] > PENDIENTE_GANAR)
                    {
                        PENDIENTE_GANAR = DATOS_MAQ.SYMBOLOS [(WILD_CORRELATIVO_ID)].PREMIOS [(WILD) - 1];
                        Debug.Log("PASE 5 " + DATOS_MAQ.ID);
                        Debug.Log("PASE 6 " + PENDIENTE_GANAR);
                        // Machine 2 multiplies the three-wild pay by the wild multipliers.
                        if (DATOS_MAQ.ID == 2)
                        {
                            PENDIENTE_GANAR *= MULTI_WILD;
                            Debug.Log("PASE 7 " + PENDIENTE_GANAR);
                        }
                        MODO = (WILD-1);
                    }
                }
            }
            else if(DATOS_MAQ.N_REELS == 3)
            {
                if (WILD == 3)
                {
                    Debug.Log("\t\t\t\tGANAS 3 ANYWILD PAGANDO LA LINEA "+line+" :100 ");
                    PENDIENTE_GANAR = 100;
                    MODO = (WILD - 1);
                    WILD_CORRELATIVO_N=0;
                }
            }
            else if(DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].LINEAPREMIOS.Length!=0)
            {
                if(DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].LINEAPREMIOS[line-1]>PENDIENTE_GANAR)
                {
                    Debug.Log("\t\t\t\t  5 GANAS 3 DE WILD PAGANDO LA LINEA "+line+" : "+DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].LINEAPREMIOS[line-1]);
                    PENDIENTE_GANAR=DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].LINEAPREMIOS[line-1];
                    MODO = (WILD-1);
                }
            }
            else 
            {
                if (DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].PREMIOS[WILD - 1] > PENDIENTE_GANAR)
                {
                    PENDIENTE_GANAR = DATOS_MAQ.SYMBOLOS [(WILD_CORRELATIVO_ID)].PREMIOS [(WILD) - 1];
                    MODO = (WILD-1);
                }
            }
            
		    
            }
        }


        



        if (NORMAL > 0)
        {
			// "DOBLE" machines double the normal id on three of a kind. When that gives 8 and
			// MULTI_NORMAL is 8, the line pays the three-symbol prize of symbol 9.
			if(DATOS_MAQ.TIPO_FREESPIN=="DOBLE" && NORMAL==3)
            {
                Debug.Log("ID_NORMAL : "+ID_NORMAL);
                ID_NORMAL=ID_NORMAL*2;
                if(ID_NORMAL==8 && MULTI_NORMAL==8)
                {
                    PENDIENTE_GANAR=DATOS_MAQ.SYMBOLOS[ID_NORMAL+1].PREMIOS[2];
                    MODO = (NORMAL+WILD-1);
                }
            }
            if (DATOS_MAQ.SYMBOLOS[ID_NORMAL].PREMIOS[(NORMAL + WILD - 1)] != 0)
            {


        if (!DEBUG_SLOT.endebug)
		{
            Debug.Log("COMBINACION DE[" + (NORMAL+WILD) + "] DE [" + DATOS_MAQ.SYMBOLOS[ID_NORMAL].NOMBRE + "] NORMAL:[" + NORMAL + "] WILD:[" + WILD + "] MULTI:[X" + MULTI_WILD + "]  MULTI_NORMAL["+MULTI_NORMAL+"]");            
           Debug.Log(line+"\t\t\t\tGANAS" + (DATOS_MAQ.SYMBOLOS[ID_NORMAL].PREMIOS[(NORMAL + WILD - 1)]*MULTI_WILD));
        }
                     if(DEBUG_SLOT.endebug)
                     {
                        if(DEBUG_SLOT.symbolos_nombre.Contains(DATOS_MAQ.SYMBOLOS[ID_NORMAL].NOMBRE+"("+(NORMAL+WILD)+")"))
                        {
                            DEBUG_SLOT.symbolos_veces[DEBUG_SLOT.symbolos_nombre.IndexOf(DATOS_MAQ.SYMBOLOS[ID_NORMAL].NOMBRE+"("+(NORMAL+WILD)+")")]++;
                        }
                        else
                        {
                            DEBUG_SLOT.symbolos_nombre.Add(DATOS_MAQ.SYMBOLOS[ID_NORMAL].NOMBRE+"("+(NORMAL+WILD)+")");
                            DEBUG_SLOT.symbolos_veces.Add(1);
                        }
                     }
            if (NORMAL+WILD==5)
            {
                KING = true;
            }
                    // Normal pay is PREMIOS[NORMAL+WILD−1] × MULTI_WILD, stored times
                    // MULTI_NORMAL. Example: 2 normals and 1 wild with PREMIOS[2] 10 and
                    // MULTI_WILD 2 gives 20, MODO 2.
                    if(DATOS_MAQ.SYMBOLOS[ID_NORMAL].PREMIOS[(NORMAL + WILD - 1)]*MULTI_WILD > PENDIENTE_GANAR)
                    {
                        PENDIENTE_GANAR = (DATOS_MAQ.SYMBOLOS[ID_NORMAL].PREMIOS[(NORMAL + WILD - 1)]*MULTI_WILD)*MULTI_NORMAL;
                         MODO = (NORMAL+WILD-1);
                    }
            }

        }

        if (GROUP_1NORMAL_CORRELATIVO_N > 0 )
        {
            if (DATOS_MAQ.SYMBOLOS[(GROUP_1NORMAL_CORRELATIVO_ID)].PREMIOS[GROUP_1NORMAL_CORRELATIVO_N + WILD - 1] != 0)
            {
				if (!DEBUG_SLOT.endebug)
				{
                Debug.Log("COMBINACION DE[" + (GROUP_1NORMAL_CORRELATIVO_N + WILD) + "] DE [" + DATOS_MAQ.SYMBOLOS[GROUP_1NORMAL_CORRELATIVO_ID].NOMBRE + "] NORMAL:[" + GROUP_1NORMAL_CORRELATIVO_N + "] WILD:[" + WILD + "] MULTI:[X" + MULTI_WILD + "]");                
                Debug.Log(line+"\t\t\t\tGANAS" + (DATOS_MAQ.SYMBOLOS[GROUP_1NORMAL_CORRELATIVO_ID].PREMIOS[GROUP_1NORMAL_CORRELATIVO_N + WILD - 1]*MULTI_WILD));
				}
                if(DEBUG_SLOT.endebug)
                {
                    if(DEBUG_SLOT.symbolos_nombre.Contains(DATOS_MAQ.SYMBOLOS[GROUP_1NORMAL_CORRELATIVO_ID].NOMBRE+"("+(GROUP_1NORMAL_CORRELATIVO_N+WILD)+")"))
                    {
                        DEBUG_SLOT.symbolos_veces[DEBUG_SLOT.symbolos_nombre.IndexOf(DATOS_MAQ.SYMBOLOS[GROUP_1NORMAL_CORRELATIVO_ID].NOMBRE+"("+(GROUP_1NORMAL_CORRELATIVO_N+WILD)+")")]++;
                    }
                    else
                    {
                        DEBUG_SLOT.symbolos_nombre.Add(DATOS_MAQ.SYMBOLOS[GROUP_1NORMAL_CORRELATIVO_ID].NOMBRE+"("+(GROUP_1NORMAL_CORRELATIVO_N+WILD)+")");
                        DEBUG_SLOT.symbolos_veces.Add(1);
                    }
                }
                    if(DATOS_MAQ.SYMBOLOS[GROUP_1NORMAL_CORRELATIVO_ID].PREMIOS[GROUP_1NORMAL_CORRELATIVO_N + WILD - 1]*MULTI_WILD > PENDIENTE_GANAR)
                    {
                        PENDIENTE_GANAR = DATOS_MAQ.SYMBOLOS[GROUP_1NORMAL_CORRELATIVO_ID].PREMIOS[GROUP_1NORMAL_CORRELATIVO_N + WILD - 1]*MULTI_WILD;
                         MODO = (GROUP_1NORMAL_CORRELATIVO_N+WILD-1);

                }
            }

        }
        if (WILD_CORRELATIVO_N > 0)
        {
            if (DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].PREMIOS[WILD_CORRELATIVO_N-1]!=0)
            {
                if(DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].PREMIOS[WILD_CORRELATIVO_N-1]>PENDIENTE_GANAR)
                {
                    PENDIENTE_GANAR=DATOS_MAQ.SYMBOLOS[WILD_CORRELATIVO_ID].PREMIOS[WILD_CORRELATIVO_N-1];
                    MODO = (WILD_CORRELATIVO_N-1);
                }
                
            }
		}






		// Group wins use GRUPOS[0]'s table, indexed by group symbols plus wilds minus one.
		if (GROUP_1 > 0 )
		{
			if (DATOS_MAQ.GRUPOS[0].PREMIOS [(GROUP_1 + WILD - 1)] != 0) 
			{
                if(DEBUG_SLOT.endebug)
                {
                    if(DEBUG_SLOT.symbolos_nombre.Contains(DATOS_MAQ.GRUPOS[0].NOMBRE+"("+(GROUP_1+WILD)+")"))
                    {
                        DEBUG_SLOT.symbolos_veces[DEBUG_SLOT.symbolos_nombre.IndexOf(DATOS_MAQ.GRUPOS[0].NOMBRE+"("+(GROUP_1+WILD)+")")]++;
                    }
                    else
                    {
                        DEBUG_SLOT.symbolos_nombre.Add(DATOS_MAQ.GRUPOS[0].NOMBRE+"("+(GROUP_1+WILD)+")");
                        DEBUG_SLOT.symbolos_veces.Add(1);
                    }
                }
				if (DATOS_MAQ.GRUPOS [0].PREMIOS [(GROUP_1 + WILD - 1)]* MULTI_WILD > PENDIENTE_GANAR)
				{
					PENDIENTE_GANAR = DATOS_MAQ.GRUPOS[0].PREMIOS [(GROUP_1 + WILD - 1)]*MULTI_WILD;

					MODO = GROUP_1 + WILD - 1;
					if (!DEBUG_SLOT.endebug)
					{
                    Debug.Log("\tPENDIENTE_GANAR" + PENDIENTE_GANAR);
					}
				}

			}
		}

        


        if (PENDIENTE_GANAR > 0)
        {

            if(DATOS_MAQ.TIPO_FREESPIN=="PROGRES")
            {
                float multi=Mathf.Pow(2, COMBINACIONES_SEGUIDAS);
                if(multi>32)
                {
                    multi=32f;
                }
                COMBINACIONES_SEGUIDAS++;
                C_RESPIN=1;
                GANAS(line, "COINS", PENDIENTE_GANAR*multi, 99);
            }
            else
            {
                C_RESPIN = 1;
                if(DATOS_MAQ.TIPO_FREESPIN=="RESPIN")
                {                
                    REELS[0].NO_EMOCIONAR();
                    REELS[1].NO_EMOCIONAR();
                    REELS[2].NO_EMOCIONAR();
                }
                // Five-reel machines pass MODO so the line display lights count−1 cells; the other
                // layouts pass 99.
                if(DATOS_MAQ.N_REELS == 5)
                {
                    GANAS(line, "COINS", PENDIENTE_GANAR, MODO);
                }
                else
                {
                    GANAS(line, "COINS", PENDIENTE_GANAR, 99);
                }
            }
        }
		else
		{
            // A losing line ends the streak unless it held a scatter.
            if (SCATTER==0)
            {
                COMBINACIONES_SEGUIDAS = 0;
            }
			if (C_RESPIN != 0)
			{

				if (DATOS_MAQ.TIPO_FREESPIN == "RESPIN")
				{
					// Two matching cells and one odd cell grant a respin of the odd reel. Example:
					// S1 equals S2 and differs from S3, so reel index 2 respins.
					if (S1 == S2 && S1 != S3 && S1 != -1)
					{
                        GANAS(2, "RESPIN", 0, 0);
                        C_RESPIN = 0;
					}
					if (S1 == S3 && S1 != S2 && S1 != -1)
					{

                        GANAS(1, "RESPIN", 0, 0);
                        C_RESPIN = 0;
					}
					if (S2 == S3 && S1 != S2 && S2 != -1)
					{

                        GANAS(0, "RESPIN", 0, 0);
                        C_RESPIN = 0;
					}
				}
			}
			else
			{
                Debug.Log("4C_RESPIN"+C_RESPIN);
                REELS[0].NO_EMOCIONAR();
                REELS[1].NO_EMOCIONAR();
                REELS[2].NO_EMOCIONAR();
				C_RESPIN = 1;
			}
		}
        // Refreshes the streak display and lights the reels from a streak of 4.
        if (DATOS_MAQ.TIPO_FREESPIN == "PROGRES")
        {
            StartCoroutine(DATOS_MAQ.CS_BONUS_10.MOSTRAR15(COMBINACIONES_SEGUIDAS));
            if (COMBINACIONES_SEGUIDAS>=4)
            {
                
                StartCoroutine(REELS[0].EMOCIONAR());
                StartCoroutine(REELS[1].EMOCIONAR());
                StartCoroutine(REELS[2].EMOCIONAR());
            }
            else
            {
                REELS[0].NO_EMOCIONAR();
                REELS[1].NO_EMOCIONAR();
                REELS[2].NO_EMOCIONAR();
            }
        }
     
		return 0;
	}




	/// <summary>
	/// Pays the spin. The KING banner comes first. New free spins, or a running round, go to
	/// SPIN_FREE. A plain win is animated and paid before the lines are shown. A spin with no win
	/// and no free spins does nothing here.
	/// </summary>
	IEnumerator REPARTIR_PREMIOS()
	{
        Debug.Log("\tREPARTIR_PREMIOS   KING:"+KING);
        if (KING)
        {
            MOSTRANDO_CARTEL=true;
            yield return StartCoroutine(CARTEL_INGAME.M_5OFKING());
            MOSTRANDO_CARTEL=false;
        }

        if (RECUENTO_FREE != 0)
        {
            StartCoroutine(SPIN_FREE(Mathf.RoundToInt(RECUENTO_FREE), RECUENTO_COIN));
        }
		else if (GIROSFREE >= 0)
		{
            StartCoroutine(SPIN_FREE(Mathf.RoundToInt(0), RECUENTO_COIN));
		}
		else if (RECUENTO_COIN != 0)
		{
				yield return StartCoroutine(ANIMARMARCADOR_REAL (RECUENTO_COIN));
            StartCoroutine(MOSTRARLINEASPREMIADAS());
		}
    }

    /// <summary>
    /// Debug payout: it only updates statistics. MAJOR keeps the largest single win and SINPREMIOS
    /// counts spins without any prize.
    /// </summary>
    void REPARTIR_PREMIOSDEGUB()
    {
        if (RECUENTO_FREE != 0)
        {
            SPIN_FREEDEGUB(Mathf.RoundToInt(RECUENTO_FREE), RECUENTO_COIN);
        }
        else if (GIROSFREE > 0)
        {
            SPIN_FREEDEGUB(Mathf.RoundToInt(0), RECUENTO_COIN);
        }
        else if (RECUENTO_COIN != 0)
        {
            SPINLOG_WIN(RECUENTO_COIN);
            if(RECUENTO_COIN>DEBUG_SLOT.MAJOR)
            {
                DEBUG_SLOT.MAJOR=RECUENTO_COIN;
            }
                }
        else
        {
            DEBUG_SLOT.SINPREMIOS+=1;
        }
    }


	/// <summary>
	/// Returns 1 when cell symbol id is symbol a or a WILD and the reel lies within a's winning
	/// run. Example: a run of 3 returns 0 for a matching cell on reel 4.
	/// </summary>
	int iluminaremos(int a, int id,int reel)
	{
		
		if (id == a || DATOS_MAQ.SYMBOLOS[id].MODO =="WILD") 
		{
            if(LINES_CONTINUA[a]>=reel)
            {
                return 1;
            }
            return 0;
			
		} 
		return 0;
	}

    /// <summary>
    /// Plays middle-row symbol sounds as reels stop, only while consecutive from reel 0. Reel 1's
    /// sound plays only if reel 0's did, and so on.
    /// </summary>
    public void SONAR_SIMBOLOS_3(int REEL)
    {
        switch (REEL)
        {
            case 0:
                SONAR_CONTINUO=0;
                if(RELS_1[1] != -1 && DATOS_MAQ.SYMBOLOS[(RELS_1[1])].SONIDO>0)
                {
                    SONAR_CONTINUO++;
                    SONIDO.SONAR (DATOS_MAQ.SYMBOLOS[(RELS_1[1])].SONIDO);
                }
                break;
            case 1:
                if(RELS_2[1] != -1 && DATOS_MAQ.SYMBOLOS[(RELS_2[1])].SONIDO>0 && SONAR_CONTINUO==1)
                {
                    SONAR_CONTINUO++;
                    SONIDO.SONAR (DATOS_MAQ.SYMBOLOS[(RELS_2[1])].SONIDO);
                }
                break;
            case 2:
                if(RELS_3[1] != -1 && DATOS_MAQ.SYMBOLOS[(RELS_3[1])].SONIDO >0 && SONAR_CONTINUO==2)
                {
                    SONAR_CONTINUO++;
                    SONIDO.SONAR (DATOS_MAQ.SYMBOLOS[(RELS_3[1])].SONIDO);
                }
                break;
        }
    }
    /// <summary>
    /// Plays the sound of every row on the given reel. It indexes SYMBOLOS with each cell, so the
    /// reel must hold no -1 gaps.
    /// </summary>
    public void SONAR_SIMBOLOS(int REEL )
    {
        switch (REEL)
        {
            case 0:
                for (int a = 0; a < 3; a++)
                {
                   
                    if(DATOS_MAQ.SYMBOLOS[(RELS_1[a])].SONIDO!=0)
                    {
                        SONIDO.SONAR (DATOS_MAQ.SYMBOLOS[(RELS_1[a])].SONIDO);
                    }

                }

                break;
            case 1:
                for (int a = 0; a < 3; a++)
                {


                    if(DATOS_MAQ.SYMBOLOS[(RELS_2[a])].SONIDO!=0)
                    {
                        SONIDO.SONAR (DATOS_MAQ.SYMBOLOS[(RELS_2[a])].SONIDO);
                    }

                }
                break;
            case 2:
                for (int a = 0; a < 3; a++)
                {
                    if(DATOS_MAQ.SYMBOLOS[(RELS_3[a])].SONIDO!=0)
                    {
                        SONIDO.SONAR (DATOS_MAQ.SYMBOLOS[(RELS_3[a])].SONIDO);
                    }

                }
                break;
            case 3:
                for (int a = 0; a < 3; a++)
                {
                    if(DATOS_MAQ.SYMBOLOS[(RELS_4[a])].SONIDO!=0)
                    {
                        SONIDO.SONAR (DATOS_MAQ.SYMBOLOS[(RELS_4[a])].SONIDO);
                    }

                }
                break;
            case 4:
                for (int a = 0; a < 3; a++)
                {
                    if(DATOS_MAQ.SYMBOLOS[(RELS_5[a])].SONIDO!=0)
                    {
                        SONIDO.SONAR (DATOS_MAQ.SYMBOLOS[(RELS_5[a])].SONIDO);
                    }

                }
                break;
        }
    }

	IEnumerator MOSTRARLINEASPREMIADAS()
	{
        Debug.Log("MOSTRARLINEASPREMIADAS");
        // In 243 mode, each winning symbol gets 15 flags joined by '_', reel by reel from top row
        // to bottom, which CREATE_LINESPAY.MOSTRARLINES243 uses to light cells. It reads all five
        // reels.
        if (DATOS_MAQ.N_LINES == 243)
        {
            Debug.Log("SYMBOL_PREMIADA.Length"+SYMBOL_PREMIADA.Length);
            string[] NUMEROS_REEL = new string[SYMBOL_PREMIADA.Length];
            for (int a = 0; a < SYMBOL_PREMIADA.Length; a++)
            {
                Debug.Log("SYMBOL_PREMIADA [a]"+SYMBOL_PREMIADA[a]);
                if (SYMBOL_PREMIADA [a] == 1)
                {
                    NUMEROS_REEL[a] =
                        iluminaremos(a, RELS_1[0],1) + "_" + iluminaremos(a, RELS_1[1],1) + "_" + iluminaremos(a, RELS_1[2],1) + "_" +
                        iluminaremos(a, RELS_2[0],2) + "_" + iluminaremos(a, RELS_2[1],2) + "_" + iluminaremos(a, RELS_2[2],2) + "_" +
                        iluminaremos(a, RELS_3[0],3) + "_" + iluminaremos(a, RELS_3[1],3) + "_" + iluminaremos(a, RELS_3[2],3) + "_" +
                        iluminaremos(a, RELS_4[0],4) + "_" + iluminaremos(a, RELS_4[1],4) + "_" + iluminaremos(a, RELS_4[2],4) + "_" +
                        iluminaremos(a, RELS_5[0],5) + "_" + iluminaremos(a, RELS_5[1],5) + "_" + iluminaremos(a, RELS_5[2],5);
                    Debug.Log(DATOS_MAQ.SYMBOLOS[a].NOMBRE+" APARECE EN"+NUMEROS_REEL[a]+" durante "+LINES_CONTINUA[a]+" reel");
                    
                }
            }
            StartCoroutine( CREATE_LINESPAY.MOSTRARLINES243(SYMBOL_PREMIADA,REELS,NUMEROS_REEL));
        }
        else
        {
            StartCoroutine( CREATE_LINESPAY.MOSTRARLINES(LINES_PREMIADA,REELS,LINES_CONTINUA));


        }
        yield return new WaitForSeconds(0.01f);

	}
    /// <summary>
    /// Lights one 243 win. It clears all highlights, waits 0.1 seconds, lights matching cells on
    /// the reels within the run, then holds until iluminado is cleared. A later call clears it,
    /// which can let this call's loop end and switch the lights off. The WILD test checks the
    /// highlighted symbol, not each cell.
    /// </summary>
    IEnumerator ILUMINAR243(int SYMBOLO)
    {
        iluminado = false;
        for (int b = 0; b < REELS.Length; b++)
		{
			for (int d = 0; d <= 2; d++)
			{
                    REELS[b].APAGAR("" + d);
			}
		}
        yield return new WaitForSeconds(0.1f);
        iluminado=true;
        for (int a = 1; a <= REELS.Length; a++)
        {
            if(N_SYMBOL_243_CORRELATIVO_REEL[SYMBOLO]>=a)
            {
                int[] TEMP_REEL;
                switch (a)
                {
                    case 1:
                        TEMP_REEL = RELS_1;
                        break;
                    case 2:
                        TEMP_REEL = RELS_2;
                        break;
                    case 3:
                        TEMP_REEL = RELS_3;
                        break;
                    case 4:
                        TEMP_REEL = RELS_4;
                        break;
                    case 5:
                        TEMP_REEL = RELS_5;
                        break;

                    default:
                        Debug.Log("SE LIO");
                        TEMP_REEL = RELS_1;
                        break;
                }
                if (SYMBOLO == (TEMP_REEL[0]) || DATOS_MAQ.SYMBOLOS[SYMBOLO].MODO.ToString() == "WILD")
                {
                    REELS[a-1].ENCENDER("0");
                }
                if (SYMBOLO == (TEMP_REEL[1]) || DATOS_MAQ.SYMBOLOS[SYMBOLO].MODO.ToString() == "WILD")
                {
                    REELS[a-1].ENCENDER("1");
                }
                if (SYMBOLO == (TEMP_REEL[2]) || DATOS_MAQ.SYMBOLOS[SYMBOLO].MODO.ToString() == "WILD")
                {
                    REELS[a-1].ENCENDER("2");
                }
            }
            
        }
        
        while (iluminado)
        {
            yield return new WaitForSeconds(0.1f);
        }
        for (int b = 0; b < REELS.Length; b++)
		{
			for (int d = 0; d <= 2; d++)
			{
                    REELS[b].APAGAR("" + d);
			}
		}
    }
    /// <summary>
    /// 243-mode counterpart of GANAS. line is a symbol index here; coin wins flag that symbol and
    /// store its run length, and 99 skips flagging. Tournament points are added even in debug.
    /// </summary>
    void GANAS243(int line, string TIPO, float CREDITOS, int CONTINUA)
    {
        Debug.Log("GANAS symbol:" +line+" TIPO:"+TIPO+" creditos"+CREDITOS);
        if (TIPO == "COINS")
        {
            RECUENTO_COIN += CREDITOS;
            if(line!=99)
            {
                SYMBOL_PREMIADA[line] = 1;
                LINES_CONTINUA [line] = CONTINUA;
            }
            PUNTOS_TORNEO+=SUMARPUNTOSTORNEO(CREDITOS);
        }
        if (TIPO == "FREESPIN")
        {
            RECUENTO_FREE += CREDITOS;
        }
        if (TIPO == "BONUS" && DATOS_MAQ.ID==10)
        {
            StartCoroutine(IR_BONUS_10());
        }

	}
    /// <summary>
    /// Routes one award. Coins add to the spin total and record per payline unless line is 99. A
    /// respin clears all flags and marks reel index line, and sets one free spin so
    /// REPARTIR_PREMIOS sends it to SPIN_FREE. Bonuses start the scene matching the machine id.
    /// </summary>
    void GANAS(int line, string TIPO, float CREDITOS, int CONTINUA)
	{
		if (TIPO == "COINS")
		{
			RECUENTO_COIN += CREDITOS;
            if(line!=99)
            {
                LINES_PREMIADA [line] = CREDITOS;
            LINES_CONTINUA [line] = CONTINUA;
            }
			if (!DEBUG_SLOT.endebug)
			{
                PUNTOS_TORNEO+=SUMARPUNTOSTORNEO(CREDITOS);
			}

		}

		if (TIPO == "RESPIN")
		{
			RESPIN_BOOL = true;
            Debug.Log("GANAS RESPIN_BOOL "+RESPIN_BOOL);

			RESPIN [0] = false;
			RESPIN [1] = false;
			RESPIN [2] = false;

			GIROSFREE = 1;
            RECUENTO_FREE=1;
			RESPIN [line] = true;
		}
		if (TIPO == "FREESPIN")
		{
			RECUENTO_FREE += CREDITOS;
		}

		if (TIPO == "BONUS")
		{
            if (DATOS_MAQ.ID == 10)
            {
                if(line!=99)
                {
                LINES_PREMIADA [line] = CREDITOS;
                LINES_CONTINUA [line] = CONTINUA;
                }
                StartCoroutine (MOSTRARLINEASPREMIADAS ());
                StartCoroutine(IR_BONUS_10());
            }
            if (DATOS_MAQ.ID == 11)
            {
                StartCoroutine(IR_BONUS_11());
            }
            if (DATOS_MAQ.ID == 13)
            {
                StartCoroutine(IR_BONUS_12());
            }
        
		}
	}


    /// <summary>
    /// Converts credits to tournament points with the factor of the current denomination id, which
    /// must be 0 to 21.
    /// </summary>
    public float SUMARPUNTOSTORNEO(float CREDITOS)
    {
        return CREDITOS*CONVERSOR[ObscuredPrefs.GetInt ("DENOM")]; 
    }

    /// <summary>
    /// Runs a bonus scene. It blocks spins and bets, shows the bonus, and after a second slides the
    /// pay table open. It then starts the bonus, polls ENBONUS every half second, closes the table,
    /// hides the bonus and unblocks. Debug runs only record a fixed credit value.
    /// </summary>
    IEnumerator IR_BONUS_12()
    {
        if (!DEBUG_SLOT.endebug)
        {
            Debug.Log("IR_BONUS_12");
            BLOCK_SPIN=true;
            BLOCK_MAQ=true;
            DATOS_MAQ.CS_BONUS_10.MOSTRAR(true);
            yield return new WaitForSeconds(1f);
            SONIDO.SONAR (74);
            if(!EN_PAYOUT)
                    {
                        StartCoroutine(MOSTRARPAYLINE (true));
                    }

            StartCoroutine(DATOS_MAQ.CS_BONUS_10.EMPEZAR_12(DENOM.DENOM_int()));
            yield return new WaitForSeconds(0.5f);
            while (DATOS_MAQ.CS_BONUS_10.ENBONUS)
            {
                yield return new WaitForSeconds(0.5f);
            }
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(MOSTRARPAYLINE (false));
            yield return new WaitForSeconds(1f);
            DATOS_MAQ.CS_BONUS_10.MOSTRAR(false);
            BLOCK_SPIN=false;
            BLOCK_MAQ=false;
        }
        else
        {
            DEBUG_SLOT.RETIGGER+=1;
            SPINLOG_WIN(18f);
        }
    }
    IEnumerator IR_BONUS_11()
    {
        if (!DEBUG_SLOT.endebug)
        {
            Debug.Log("IR_BONUS_11");
            BLOCK_SPIN=true;
            BLOCK_MAQ=true;


            SONIDO.SONAR (67);
            DATOS_MAQ.CS_BONUS_10.MOSTRAR(true);
            yield return new WaitForSeconds(1f);
            if(!EN_PAYOUT)
                    {
                        StartCoroutine(MOSTRARPAYLINE (true));
                    }
            StartCoroutine(DATOS_MAQ.CS_BONUS_10.EMPEZAR_11(DENOM.DENOM_int()));
            yield return new WaitForSeconds(0.5f);
            while (DATOS_MAQ.CS_BONUS_10.ENBONUS)
            {
                yield return new WaitForSeconds(0.5f);
            }
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(MOSTRARPAYLINE (false));
            yield return new WaitForSeconds(1f);
            DATOS_MAQ.CS_BONUS_10.MOSTRAR(false);

            BLOCK_SPIN=false;
            BLOCK_MAQ=false;
        }
        else
        {
            DEBUG_SLOT.FREESPIN+=1;
            SPINLOG_WIN(11f);
        }
    }
    IEnumerator IR_BONUS_10()
    {
        if (!DEBUG_SLOT.endebug)
        {

            BLOCK_SPIN=true;
            BLOCK_MAQ=true;

            SONIDO.SONAR (33);
            DATOS_MAQ.CS_BONUS_10.MOSTRAR(true);
            yield return new WaitForSeconds(1f);
            if(!EN_PAYOUT)
                    {
                        StartCoroutine(MOSTRARPAYLINE (true));
                    }
            StartCoroutine(DATOS_MAQ.CS_BONUS_10.ANIMAR_BONUS_PASO_1(DENOM.DENOM_int()));
            yield return new WaitForSeconds(0.5f);
            while (DATOS_MAQ.CS_BONUS_10.ENBONUS)
            {
                yield return new WaitForSeconds(0.5f);
            }
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(MOSTRARPAYLINE (false));
            yield return new WaitForSeconds(1f);
            DATOS_MAQ.CS_BONUS_10.MOSTRAR(false);

            BLOCK_SPIN=false;
            BLOCK_MAQ=false;
        }
        else
        {
            DEBUG_SLOT.FREESPIN+=1;
            SPINLOG_WIN(17.5f);
        }
    }

    /// <summary>
    /// Shows a silhouette highlight on one cell and blinks it. Only reel 0 bumps PASO_LINE, so each
    /// new line's first cell ends all earlier blinks.
    /// </summary>
    public void ENCENDER_FOCO(int REEL,int SIMBOLO,int SILUETA)
	{
        REELS[REEL].SYMBOL_LUZ_SR [SIMBOLO].sprite=SILUETAS_LUZ[SILUETA];
        REELS[REEL].SYMBOL_LUZ [SIMBOLO].SetActive (true);
        if(REEL==0)
        {
            PASO_LINE++;
        }
        StartCoroutine(INTERMITENTE(REELS[REEL].SYMBOL_LUZ_SR [SIMBOLO]));
    }
    /// <summary>
    /// Blink phase advances 0.07 every 0.01 seconds and wraps after passing 1, so one cycle is
    /// about 15 ticks. The colour comes from curva_luz_2 and the alpha from curva_luz.
    /// </summary>
    IEnumerator INTERMITENTE(SpriteRenderer SR)
    {
        int tempi=PASO_LINE;
        float it=0;
        while (PASO_LINE==tempi)
        {
        yield return new WaitForSeconds(0.01f);
            it+=0.07f;
            if (it>1)
            {
                it=0;
            }
            SR.color=new Color (curva_luz_2.Evaluate (it), curva_luz_2.Evaluate (it), curva_luz_2.Evaluate (it), curva_luz.Evaluate (it));
        }

    }

	void ENCENDER_SY(bool s1, bool s2, bool s3)
	{
	}





	/// <summary>
	/// Shows and pays an ordinary win. Credits become coins, event progress is updated, and a
	/// banner plays by size: 15 credits or more is mega, 5 or more is big, smaller wins only play a
	/// sound. The balance, stats and count-up are applied after the banner.
	/// </summary>
	public IEnumerator ANIMARMARCADOR_REAL (float CREDITOS)
    {

        Debug.Log("ANIMARMARCADOR:"+CREDITOS);
		long ganas= DENOM.DENOM_LONG_CREDIT (CREDITOS);
        // Event progress: "WINMIN" counts wins of at least EVENT_PARAM1_L coins, "SLOT_CREDIT"
        // adds the coins, and "10WIN" and "25WIN" count wins of at least 10 and 25 credits.
        if(ObscuredPrefs.GetString ("EVENT_TIPO")=="WINMIN")
        {
            if(ganas>=ObscuredPrefs.GetLong ("EVENT_PARAM1_L"))
            {
                ObscuredPrefs.SetLong ("EVENT_ACTUAL", ObscuredPrefs.GetLong ("EVENT_ACTUAL") + 1);
            }
        }
        if(ObscuredPrefs.GetString ("EVENT_TIPO")=="SLOT_CREDIT")
        {
            ObscuredPrefs.SetLong ("EVENT_ACTUAL", ObscuredPrefs.GetLong ("EVENT_ACTUAL") + ganas);
        }
        if(CREDITOS>=10 && ObscuredPrefs.GetString ("EVENT_TIPO")=="10WIN")
        {
            ObscuredPrefs.SetLong ("EVENT_ACTUAL", ObscuredPrefs.GetLong ("EVENT_ACTUAL") + 1);
        }
        if(CREDITOS>=25 && ObscuredPrefs.GetString ("EVENT_TIPO")=="25WIN")
        {
            ObscuredPrefs.SetLong ("EVENT_ACTUAL", ObscuredPrefs.GetLong ("EVENT_ACTUAL") + 1);
        }
        if(CREDITOS>=15)
        {
            MOSTRANDO_CARTEL=true;
            yield return StartCoroutine(CARTEL_INGAME.M_MEGAWIN(ganas,true));
            ANIMAR_LUZ_BOTONES_WIN();
            Debug.Log("REPARTIR_PREMIOS M_MEGAWIN");
            // The first mega win after loading can open the rating screen, when the "RATE" pref is
            // still false.
            if(!ObscuredPrefs.GetBool ("RATE") && !static_rate)
            {
                static_rate=true;
                yield return StartCoroutine(HUB.CARGAR_FULL("RATE",true));
            }
            MOSTRANDO_CARTEL=false;
        }
        else if(CREDITOS>=5)
        {
            MOSTRANDO_CARTEL=true;
            yield return StartCoroutine(CARTEL_INGAME.M_BIGWIN(ganas,true));
            ANIMAR_LUZ_BOTONES_WIN();
            Debug.Log("REPARTIR_PREMIOS M_BIGWIN");
            LOGROS.ADDBIGWIN();
            MOSTRANDO_CARTEL=false;
        }
        else
        {
            SONIDO.SONAR (13);
        }
			VALUES.CHANGE_BALANCE (ganas);
			VALUES.MAJOR_COIN (ganas);
                        
        SPINLOG_WIN(CREDITOS);
		SUBIENDO=true;
		StartCoroutine( MARCADOR_INC (ganas));
		yield return new WaitForSeconds (0.01f);
	}
}
