/*
 * Runs a tournament ranking panel that shows a countdown, a prize pool, a payout table and a
 * four-row leaderboard window around the local player. The other scripts' tournament data feeds
 * the VAR_ fields, and the rest happens in a fixed order: ESTADO switches between LOADING, START,
 * RANKING and OFFLINE screens, and CARGARRANK redraws whichever screen is active. The prize pool
 * is derived from the player count, and PREMIADOS picks a row of the TIER_T percentage table.
 * RANGO_USER_PREMIO maps a leaderboard position to a column of that row. Update ticks once per
 * second to count down and to switch to OFFLINE when TIEMPO_REFRESCO has not been refreshed for
 * more than 15 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class TOURNAMENT : MonoBehaviour {

	/// <summary>
	/// Compared with Time.time in Update, so it must hold a Time.time value; if more than 15
	/// seconds have passed since it was set, the panel goes OFFLINE.
	/// </summary>
	public float TIEMPO_REFRESCO;
    public NEXTTOURNAMENT NEXTTOURNAMENT;
    public TIMEAPP TIMEAPP;
    public SONIDO SONIDO;
    public HUB HUB;
    public Animator TORNEOX2;
    public Facebook_mio Facebook_mio;
    public AnimationCurve curva_fade;
    public AnimationCurve curva_PRIZE;
    public AnimationCurve curva_rank;
    public AnimationCurve curva_zoom;
    public AnimationCurve curva_sombra;

    public int myposition=3;
    public int player=4;
    public int VAR_TIME = 0;
    public int VAR_PLAYER = 0;
	public int VAR_YO_POS = 0;
    public int VAR_MULTI = 0;
    public string VAR_NAME="";
	public float VAR_YO_PUNTOS = 0f;
	public float PUNTOS_START = 0f;
	public int oldposicion=0;
	public CatlikeCoding.TextBox.TextBox[] TX_INFO;
	public CatlikeCoding.TextBox.TextBox[] TX_START;
    public SpriteCollection ATLAS_GENERAL;

    public string[] OTRO_NAME;
    public string[] OTRO_FB;
    public float[] OTRO_PUNTOS;
    public long[] OTRO_AVATAR;
    public long[] OTRO_MARCO;
    public long[] OLD_AVATAR;
	public CatlikeCoding.TextBox.TextBox TX_POOL;
    public CatlikeCoding.TextBox.TextBox[] TX_POSITION;
    public CatlikeCoding.TextBox.TextBox[] TX_PRIZE;
    public CatlikeCoding.TextBox.TextBox TX_VIP;
	public bool PRIZE_PANTALLA;
	public bool PRIZE_ANIMADO;

    public CatlikeCoding.TextBox.TextBox[] TX_NAME;
    public CatlikeCoding.TextBox.TextBox[] TX_PUNTOS;
    public SpriteRenderer[] SR_AVATAR;
    public SpriteRenderer[] SR_MARCO;

    public GameObject GO_CELDA_MIA;
	public GameObject GO_PRIZE;
    public int OLD_ID_RANGO=0;



    public GameObject GO_ESTADO_RANKING;
    public GameObject GO_ESTADO_START;
    public GameObject GO_ESTADO_LOADING;
    public GameObject GO_ESTADO_OFFLINE;
    public GameObject INFO;
    public GameObject GO_CELDA_MIA_SOMBRA;
    public GameObject Anima_veloz;
    public SpriteRenderer material_veloz_fondo;
    public Material material_veloz;

    /// <summary>
    /// Payout percentages: the row is ID_RANGO (player-count bracket from PREMIADOS) and the column
    /// is the position bracket from RANGO_USER_PREMIO.
    /// </summary>
    float[,] TIER_T;

    /// <summary>
    /// Leaderboard row (1 to 4) where the player's own cell sits; oldaparezco is the row it was
    /// last drawn at, and -1 means it has not been placed yet, so the next RANKING pass snaps it
    /// into place instead of animating.
    /// </summary>
    public int aparezco = 0;
    public int oldaparezco=-1;
    public int cambio = 0;

    /// <summary>
    /// Number of payout lines ALLPREMIOS prints, set by PREMIADOS together with ID_RANGO.
    /// </summary>
    public int TIER_PREMIADOS;
    /// <summary>
    /// Labels indexed from 1; index 0 is never printed because ALLPREMIOS reads i + 1.
    /// </summary>
    public string[] RANGO_PREMIADOS;
    public long PREMIO_POOL;
    public int ID_RANGO;
    public bool OFFLINE;
    public string MI_STATE = "LOADING";
    public float secondsCounter;


    public GameObject GO_TORRE;
    public Material MA_TORRE;

    public ParticleSystem X2_PARTICLE;
    public GameObject X2_GO;

    public List<Sprite> SPRITES_FACEBOOK = new List<Sprite>();
    public List<long> LONG_FACEBOOK = new List<long>();

    /// <summary>
    /// Starts at 1 so the very first Update already performs a one-second tick.
    /// </summary>
    float FRACCION = 1f;


    public GameObject G_PRIZES;
    public GameObject G_NEXT;
    public CatlikeCoding.TextBox.TextBox[] TX_NEXT_TORNEO;


    /// <summary>
    /// One-time setup, run from OnEnable while ATLAS_GENERAL is still null; the four-slot arrays
    /// hold the players shown in leaderboard rows 1 to 4 (index = row - 1).
    /// </summary>
    void CARGADATOS()
    {
        ATLAS_GENERAL = new SpriteCollection("ATLAS/usuario");
        OLD_AVATAR = new long[4];
        OTRO_AVATAR = new long[4];
        OTRO_MARCO = new long[4];
        OTRO_FB = new string[4];
        OTRO_NAME = new string[4];
        OTRO_PUNTOS = new float[4];
        OTRO_AVATAR[0] = 0;
        OTRO_AVATAR[1] = 0;
        OTRO_AVATAR[2] = 0;
        OTRO_AVATAR[3] = 0;
        OLD_AVATAR[0] = 0;
        OLD_AVATAR[1] = 0;
        OLD_AVATAR[2] = 0;
        OLD_AVATAR[3] = 0;
        OTRO_NAME[0] = "loading0";
        OTRO_NAME[1] = "loading1";
        OTRO_NAME[2] = "loading2";
        OTRO_NAME[3] = "loading3";

        //{ TIER1%,TIER2%, TIER3%, TIER4%, TIER5%, TIER6%, TIER7%, TIER8%, TIER9%, TIER10%, NADA%}

        TIER_T = new float[9, 11];
        //   #1 #2  #3#4#5#6-10#11-25#26-50#51-100 #101-200      #201-250
        TIER_T[0, 0] = 50f; TIER_T[0, 1] = 25f; TIER_T[0, 2] = 20f; TIER_T[0, 3] = 0.0f; TIER_T[0, 4] = 0.0f; TIER_T[0, 5] = 0.0f; TIER_T[0, 6] = 0.0f; TIER_T[0, 7] = 0f; TIER_T[0, 8] = 0.0f; TIER_T[0, 9] = 0.0f; TIER_T[0, 10] = 0.0f; // 3-9
        TIER_T[1, 0] = 45f; TIER_T[1, 1] = 22f; TIER_T[1, 2] = 12f; TIER_T[1, 3] = 10f; TIER_T[1, 4] = 6f; TIER_T[1, 5] = 1.5f; TIER_T[1, 6] = 0.0f; TIER_T[1, 7] = 0f; TIER_T[1, 8] = 0.0f; TIER_T[1, 9] = 0.0f; TIER_T[1, 10] = 0.0f; // 10-25 
        TIER_T[2, 0] = 42f; TIER_T[2, 1] = 21f; TIER_T[2, 2] = 10f; TIER_T[2, 3] = 8f; TIER_T[2, 4] = 5f; TIER_T[2, 5] = 1.5f; TIER_T[2, 6] = 1f; TIER_T[2, 7] = 0f; TIER_T[2, 8] = 0.0f; TIER_T[2, 9] = 0.0f; TIER_T[2, 10] = 0.0f;       // 25-50
        TIER_T[3, 0] = 37f; TIER_T[3, 1] = 18f; TIER_T[3, 2] = 9f; TIER_T[3, 3] = 8f; TIER_T[3, 4] = 5f; TIER_T[3, 5] = 1.5f; TIER_T[3, 6] = 1f; TIER_T[3, 7] = 0f; TIER_T[3, 8] = 0.0f; TIER_T[3, 9] = 0.0f; TIER_T[3, 10] = 0.0f;            // 50-100
        TIER_T[4, 0] = 33f; TIER_T[4, 1] = 15f; TIER_T[4, 2] = 8f; TIER_T[4, 3] = 6f; TIER_T[4, 4] = 4f; TIER_T[4, 5] = 1.5f; TIER_T[4, 6] = 1f; TIER_T[4, 7] = 0.3f; TIER_T[4, 8] = 0.0f; TIER_T[4, 9] = 0.0f; TIER_T[4, 10] = 0.0f;         // 100-200
        TIER_T[5, 0] = 33f; TIER_T[5, 1] = 15f; TIER_T[5, 2] = 8f; TIER_T[5, 3] = 6f; TIER_T[5, 4] = 4f; TIER_T[5, 5] = 1.5f; TIER_T[5, 6] = 1f; TIER_T[5, 7] = 0.3f; TIER_T[5, 8] = 0.2f; TIER_T[5, 9] = 0.0f; TIER_T[5, 10] = 0.0f;         // 200-300
        TIER_T[6, 0] = 33f; TIER_T[6, 1] = 15f; TIER_T[6, 2] = 8f; TIER_T[6, 3] = 6f; TIER_T[6, 4] = 4f; TIER_T[6, 5] = 1.5f; TIER_T[6, 6] = 0.8f; TIER_T[6, 7] = 0.3f; TIER_T[6, 8] = 0.2f; TIER_T[6, 9] = 0.0f; TIER_T[6, 10] = 0.0f;     // 300-400
        TIER_T[7, 0] = 33f; TIER_T[7, 1] = 15f; TIER_T[7, 2] = 8f; TIER_T[7, 3] = 6f; TIER_T[7, 4] = 4f; TIER_T[7, 5] = 1.5f; TIER_T[7, 6] = 0.7f; TIER_T[7, 7] = 0.3f; TIER_T[7, 8] = 0.2f; TIER_T[7, 9] = 0.1f; TIER_T[7, 10] = 0f;       // 400-500
        TIER_T[8, 0] = 33f; TIER_T[8, 1] = 15f; TIER_T[8, 2] = 8f; TIER_T[8, 3] = 6f; TIER_T[8, 4] = 4f; TIER_T[8, 5] = 1.5f; TIER_T[8, 6] = 0.7f; TIER_T[8, 7] = 0.3f; TIER_T[8, 8] = 0.1f; TIER_T[8, 9] = 0.04f; TIER_T[8, 10] = 0.01f;  // 500+


        // Fourteen labels, one more than the largest TIER_PREMIADOS (13), because ALLPREMIOS reads
        // index i + 1.
        RANGO_PREMIADOS = new string[14];
        RANGO_PREMIADOS[0] = "NADA";
        RANGO_PREMIADOS[1] = "#1";
        RANGO_PREMIADOS[2] = "#2";
        RANGO_PREMIADOS[3] = "#3";
        RANGO_PREMIADOS[4] = "#4";
        RANGO_PREMIADOS[5] = "#5";
        RANGO_PREMIADOS[6] = "#6-10";
        RANGO_PREMIADOS[7] = "#11-25";
        RANGO_PREMIADOS[8] = "#26-50";
        RANGO_PREMIADOS[9] = "#51-75";
        RANGO_PREMIADOS[10] = "#51-100";
        RANGO_PREMIADOS[11] = "#101-125";
        RANGO_PREMIADOS[12] = "#101-200";
        RANGO_PREMIADOS[13] = "#201-250";
        oldposicion = VAR_YO_POS;

    }

    /// <summary>
    /// Builds the tables only on the first enable, then puts the effect objects back in their
    /// resting state on every enable.
    /// </summary>
    void OnEnable()
    {
      
        Debug.Log("OnEnable");
        if (ATLAS_GENERAL == null)
            CARGADATOS();
        REINICIAR_PROCESOS();
    }

    /// <summary>
    /// Hides the x2 and rank-change effects and restores the player's cell scale to 1.03, which
    /// ANIMARCAMBIO otherwise sets only when it finishes.
    /// </summary>
    void REINICIAR_PROCESOS()
    {
        X2_GO.SetActive(false);
        Anima_veloz.SetActive(false);
        GO_CELDA_MIA.gameObject.transform.localScale = new Vector3(1.03f, 1.03f, 1.03f);
    }






    /// <summary>
    /// Accumulates frame time and does its work once per accumulated second, not on every frame.
    /// </summary>
    void Update()
    {
        FRACCION += Time.deltaTime;
        if (FRACCION >= 1f)
        {
            FRACCION = 0f;
            // VAR_TIME is the remaining tournament time in seconds; once it goes below zero,
            // TIEMPO clears the board and shows END.
            VAR_TIME -= 1;
            TX_INFO[0].MI_SetText("SCOREWIN_DORADO", TIEMPO(VAR_TIME) + string.Empty);
            TX_NEXT_TORNEO[0].MI_SetText("TITULO", NEXTTOURNAMENT.NEXT_T_NAME1);
            TX_NEXT_TORNEO[1].MI_SetText("SCOREWIN_DORADO", NEXTTOURNAMENT.TIEMPO(NEXTTOURNAMENT.NEXT_T_TIME1));
            TX_NEXT_TORNEO[2].MI_SetText("TITULO", NEXTTOURNAMENT.NEXT_T_NAME2);
            TX_NEXT_TORNEO[3].MI_SetText("SCOREWIN_DORADO", NEXTTOURNAMENT.TIEMPO(NEXTTOURNAMENT.NEXT_T_TIME2));
            TX_NEXT_TORNEO[4].MI_SetText("TITULO", NEXTTOURNAMENT.SPECIAL_T_NAME);
            TX_NEXT_TORNEO[5].MI_SetText("SCOREWIN_DORADO", NEXTTOURNAMENT.TIEMPO(NEXTTOURNAMENT.SPECIAL_T_TIME));
            // More than 15 seconds without a TIEMPO_REFRESCO update switches to OFFLINE; a fresh
            // value only clears the flag, and another ESTADO call is needed to leave the OFFLINE
            // screen.
            if ((Time.time - TIEMPO_REFRESCO) > 15.0f)
            {
                OFFLINE = true;
                ESTADO("OFFLINE");
            }
            else
            {
                OFFLINE = false;
            }



        }


    }


    /// <summary>
    /// Pool multiplier that doubles with each player-count bracket, e.g. 120 players falls under
    /// 200 and gives 16; 1000 or more gives 512.
    /// </summary>
    public int MULTI_TORNEO(int player)
    {
        if (player < 10) return 1;
        if (player < 25) return 2;
        if (player < 50) return 4;
        if (player < 100) return 8;
        if (player < 200) return 16;
        if (player < 300) return 32;
        if (player < 400) return 64;
        if (player < 500) return 128;
        if (player < 1000) return 256;

        if (player >= 1000) return 512;

        return 1;
    }



    /// <summary>
    /// Besides returning how many positions are paid, sets ID_RANGO (TIER_T row) and TIER_PREMIADOS
    /// (lines for ALLPREMIOS) as side effects, so callers that read those fields must call this
    /// first. Example: 120 players gives row 4, 8 lines and 50 paid positions.
    /// </summary>
    private int PREMIADOS(int player)
    {
        if (player < 10)
        {
            ID_RANGO = 0;
            TIER_PREMIADOS = 3;
            return 3;
        }
        if (player < 25)
        {
            ID_RANGO = 1;
            TIER_PREMIADOS = 5;
            return 5;
        }
        if (player < 50)
        {
            ID_RANGO = 2;
            TIER_PREMIADOS = 6;
            return 10;
        }
        if (player < 100)
        {
            ID_RANGO = 3;
            TIER_PREMIADOS = 7;
            return 25;
        }
        if (player < 200)
        {
            ID_RANGO = 4;
            TIER_PREMIADOS = 8;
            return 50;
        }
        if (player < 300)
        {
            ID_RANGO = 5;
            TIER_PREMIADOS = 9;
            return 75;
        }
        if (player < 400)
        {
            ID_RANGO = 6;
            TIER_PREMIADOS = 10;
            return 100;
        }
        if (player < 500)
        {
            ID_RANGO = 7;
            TIER_PREMIADOS = 11;
            return 125;
        }
        if (player >= 500)
        {
            ID_RANGO = 8;
            TIER_PREMIADOS = 13;
            return 250;
        }

        TIER_PREMIADOS = 1;
        return 1;

    }



    /// <summary>
    /// Maps a rank to a TIER_T column: positions 1 to 5 map to columns 0 to 4, and wider bands
    /// follow, e.g. position 7 gives column 5 (#6-10) and 180 gives 9 (#101-200); 0 or anything
    /// above 250 returns 0.
    /// </summary>
    int RANGO_USER_PREMIO(int POS)
    {
        if (POS == 0)
        {

        }
        else
            // #1 #2  #3#4#5#6-10#11-25#26-50#51-100#101-200      #201-250
            if (POS <= 5)
            {

                return POS - 1;

            }
            else if (POS <= 10)
            {

                return 5;

            }
            else if (POS <= 25)
            {

                return 6;

            }
            else if (POS <= 50)
            {

                return 7;

            }
            else if (POS <= 100)
            {

                return 8;

            }
            else if (POS <= 200)
            {

                return 9;

            }
            else if (POS <= 250)
            {

                return 10;

            }

        return 0;
    }

    /// <summary>
    /// Builds the payout text: label RANGO_PREMIADOS[i + 1] and amount PREMIO_POOL ×
    /// TIER_T[ID_RANGO, i - SUMAJOTA] / 100.
    /// </summary>
    private string ALLPREMIOS()
    {
        int SUMAJOTA = 0;
        string PREMIOS = string.Empty;
        for (int i = 0; i < TIER_PREMIADOS; i++)
        {
            // For 10 or more lines, a SUMANDO line replaces the #51-75 label and i jumps to 9, so
            // label #51-100 pairs with column 8 (i - SUMAJOTA = 9 - 1). With exactly 9 lines,
            // #51-75 is printed with column 8 instead.
            if (TIER_PREMIADOS > 9 && i == 8) { PREMIOS += "SUMANDO\n"; SUMAJOTA += 1; i++; }
            // For 12 or more lines (only 13 occurs), SUMANDO2 replaces #101-125, so #101-200 pairs
            // with column 9 and #201-250 with column 10.
            if (TIER_PREMIADOS > 11 && i == 10) { PREMIOS += "SUMANDO2\n"; SUMAJOTA += 1; i++; }
            PREMIOS += RANGO_PREMIADOS[i + 1] + " " + (PREMIO_POOL * TIER_T[ID_RANGO, (i - SUMAJOTA)] / 100).ToString("n0") + "\n";
        }
        return PREMIOS;
    }

    /// <summary>
    /// Formats seconds as hh:mm:ss, e.g. 3725 gives 01:02:05; a negative value also clears the
    /// board through BORRARINFORMACION.
    /// </summary>
    string TIEMPO(int segundo)
    {

        if (segundo < 0)
        {
            BORRARINFORMACION();
            return "END"; ;
        }


        TimeSpan t = TimeSpan.FromSeconds(segundo);
        string answer = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds);

        return answer;
    }

    string TIEMPO2(int segundo)
    {

        TimeSpan t = TimeSpan.FromSeconds(segundo);
        string answer = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds);

        return answer;
    }

    /// <summary>
    /// The LOADING guard keeps the reset to a single pass, since Update keeps calling TIEMPO with a
    /// negative time every second.
    /// </summary>
    void BORRARINFORMACION()
    {
        Debug.Log("BORRARINFORMACION: " + MI_STATE);
        if (MI_STATE != "LOADING")
        {
            ESTADO("LOADING");
            // Clears rows 0 to 4: row 0 is the player's own cell, and rows 1 to 4 are the other
            // players.
            for (int i = 0; i < 5; i++)
            {
                TX_NAME[i].MI_SetText_max("GENERAL", "LOADING");
                TX_PRIZE[i].MI_SetText("GENERAL3", "? <ICON>E</ICON>");
                TX_POSITION[i].MI_SetText("GENERAL3", "#???");
                TX_PUNTOS[i].MI_SetText("GENERAL3", "? PTS");
       
            }
        }
    }

    public void ANIMAR_X2()
    {
        X2_GO.SetActive(true);
        TORNEOX2.SetTrigger("x2");
    }



    /// <summary>
    /// Redraws the active screen from the VAR_ fields; the RANKING branch waits 0.3 s before
    /// filling cells, so ANIMARCAMBIO has already started moving the player's cell by then.
    /// </summary>
    public IEnumerator CARGARRANK(bool REPEAT)
    {
        Debug.Log("CARGARRANK: " + MI_STATE);

        if (MI_STATE != "LOADING")
        {
            // A multiplier below 1 is raised to 1, so the pool is never zeroed or negated by
            // VAR_MULTI.
            if (VAR_MULTI < 1) VAR_MULTI = 1;
            // The cast to long happens before the multiplications, e.g. 120 players × 16 × 1000 ×
            // 1 = 1,920,000.
            PREMIO_POOL = (long)VAR_PLAYER * MULTI_TORNEO(VAR_PLAYER) * 1000 * VAR_MULTI;
            // PREMIADOS is evaluated before ALLPREMIOS within this left-to-right concatenation, so
            // ALLPREMIOS sees the current ID_RANGO and TIER_PREMIADOS.
            TX_POOL.MI_SetText("GENERAL", "PLAYERS\nONLINE: " + VAR_PLAYER + "\n\nAWARDED: " + PREMIADOS(VAR_PLAYER) + "\n" + ALLPREMIOS());
            if (OLD_ID_RANGO != ID_RANGO) {

                // A change away from 0 plays the sound and x2 animation when the bracket moves;
                // the first bracket set after a 0 value changes silently.
                if (OLD_ID_RANGO != 0) {
                    SONIDO.SONAR(23);
                    ANIMAR_X2();
                }

                OLD_ID_RANGO = ID_RANGO;

            }
            TX_INFO[1].MI_SetText("GENERAL", "<ICON>C</ICON>" + VAR_PLAYER + string.Empty);
            TX_INFO[4].MI_SetText("TITULO",  VAR_NAME+" x"+VAR_MULTI);
            TX_INFO[3].MI_SetText("GENERAL", string.Empty + PREMIO_POOL.ToString("n0") + " <ICON>A</ICON>");
        }
        if (MI_STATE == "START") { 
            TX_START[0].MI_SetText("GENERAL3", (PREMIO_POOL * TIER_T[ID_RANGO, 0] / 100).ToString("n0") + " <ICON>A</ICON>");
            TX_START[1].MI_SetText("GENERAL3", PUNTOS_START.ToString("n1")+"/5.0");
            cambio = 0;
            VAR_YO_POS = 0;
            oldposicion = 0;
			// Zeroed after TX_START[0] has used it, so the START screen always shows the
			// first-place share of row 0's bracket as the top prize.
			ID_RANGO=0;
            // Raises the tower in proportion to PUNTOS_START out of 5, e.g. 2.5 puts it at y = -2
            // with texture offset -0.5.
            if (PUNTOS_START <= 5f)
            {
                MA_TORRE.mainTextureOffset = new Vector2(0, Mathf.Lerp(-1,0,PUNTOS_START/5f));
                GO_TORRE.transform.localPosition = new Vector3(0, Mathf.Lerp(-4,0,PUNTOS_START/5f), 0);
			}
            else
            {
                MA_TORRE.mainTextureOffset = new Vector2(0, -1);
                GO_TORRE.transform.localPosition = new Vector3(0, -4, 0);
            }
        }
        if (MI_STATE == "RANKING")
        {

            if (oldposicion != VAR_YO_POS)
            {
                // Positive when the player climbed, e.g. from #20 to #17 gives 3; ANIMARCAMBIO
                // scrolls the speed effect by this amount.
                cambio = oldposicion - VAR_YO_POS;
                oldposicion = VAR_YO_POS;
            }
            else cambio = 0;

            // Row 1 for first place, row 2 for second, row 4 for last (VAR_YO_POS == VAR_PLAYER),
            // otherwise row 3, so players above and below stay visible where they exist.
            aparezco = -1;
            if (VAR_YO_POS == 1) aparezco = 1;
            else if (VAR_YO_POS == 2) aparezco = 2;
            else if (VAR_YO_POS == VAR_PLAYER) aparezco = 4;

            if (aparezco == -1) aparezco = 3;

            if (cambio != 0)
            {
                StartCoroutine(ANIMARCAMBIO(cambio));
            }

            if (oldaparezco == -1) {
                oldaparezco = aparezco;
                // Each row is 2 units lower than the previous one: row 1 sits at y = 0 and row 3
                // at y = -4.
                GO_CELDA_MIA.gameObject.transform.localPosition = new Vector3(0, (aparezco - 1) * -2, -1);
            }

            yield return new WaitForSeconds(0.3f);
            // Fills rows 1 to 4; the player's row uses the dedicated cell, and the others show
            // neighbouring ranks.
            for (int i = 1; i <= 4; i++)
            {
                if (aparezco == i)
                {
                    CARGARMICELDA(aparezco);

                }
                else { CARGARCELDA(i); }
            }
            yield return new WaitForSeconds(0.1f);

        }


    }


    /// <summary>
    /// Does nothing when the state is unchanged, so repeated OFFLINE calls from Update only toggle
    /// the screens once.
    /// </summary>
    public void ESTADO(string STATE)
    {
        Debug.Log("ESTADO: " + STATE);
        if (STATE != MI_STATE)
        {
            MI_STATE = STATE;
            if (STATE == "START")
            {
                GO_ESTADO_OFFLINE.SetActive(false);
                GO_ESTADO_LOADING.SetActive(false);
                GO_ESTADO_RANKING.SetActive(false);
                GO_ESTADO_START.SetActive(true);
                INFO.SetActive(true);
                MA_TORRE.mainTextureOffset = new Vector2(0, -1);
                GO_TORRE.transform.localPosition = new Vector3(0, -4, 0);
            }
            if (STATE == "RANKING")
            {
                GO_ESTADO_OFFLINE.SetActive(false);
                GO_ESTADO_LOADING.SetActive(false);
                GO_ESTADO_RANKING.SetActive(true);
                GO_ESTADO_START.SetActive(false);
                INFO.SetActive(true);
            }
            if (STATE == "OFFLINE")
            {
                GO_ESTADO_OFFLINE.SetActive(true);
                GO_ESTADO_LOADING.SetActive(false);
                GO_ESTADO_RANKING.SetActive(false);
                GO_ESTADO_START.SetActive(false);
                INFO.SetActive(false);
            }
            if (STATE == "LOADING")
            {
                GO_ESTADO_LOADING.SetActive(true);
                GO_ESTADO_OFFLINE.SetActive(false);
                GO_ESTADO_RANKING.SetActive(false);
                GO_ESTADO_START.SetActive(false);
                INFO.SetActive(false);

                // Resetting avatars, names and oldaparezco means the next RANKING pass starts from
                // placeholders and places the player's cell without animating.
                Anima_veloz.SetActive(false);
                OTRO_AVATAR[0] = 0;
                OTRO_AVATAR[1] = 0;
                OTRO_AVATAR[2] = 0;
                OTRO_AVATAR[3] = 0;
                OLD_AVATAR[0] = 0;
                OLD_AVATAR[1] = 0;
                OLD_AVATAR[2] = 0;
                OLD_AVATAR[3] = 0;
                OTRO_NAME[0] = "loading0";
                OTRO_NAME[1] = "loading1";
                OTRO_NAME[2] = "loading2";
                OTRO_NAME[3] = "loading3";
                aparezco = 0;
                oldaparezco = -1;
                VAR_YO_POS = 0;
            }
         
        }

    }


    public void M_PREMIOS()
    {
        G_PRIZES.SetActive(true);
        G_NEXT.SetActive(false);
    }
    public void M_NEXT()
    {
        TX_NEXT_TORNEO[0].MI_SetText("TITULO", NEXTTOURNAMENT.NEXT_T_NAME1);
        TX_NEXT_TORNEO[1].MI_SetText("SCOREWIN_DORADO", NEXTTOURNAMENT.TIEMPO(NEXTTOURNAMENT.NEXT_T_TIME1));
        TX_NEXT_TORNEO[2].MI_SetText("TITULO", NEXTTOURNAMENT.NEXT_T_NAME2);
        TX_NEXT_TORNEO[3].MI_SetText("SCOREWIN_DORADO", NEXTTOURNAMENT.TIEMPO(NEXTTOURNAMENT.NEXT_T_TIME2));
        TX_NEXT_TORNEO[4].MI_SetText("TITULO", NEXTTOURNAMENT.SPECIAL_T_NAME);
        TX_NEXT_TORNEO[5].MI_SetText("SCOREWIN_DORADO", NEXTTOURNAMENT.TIEMPO(NEXTTOURNAMENT.SPECIAL_T_TIME));

        G_PRIZES.SetActive(false);
        G_NEXT.SetActive(true);
        
    }


    /// <summary>
    /// Slides the prize panel in or out depending on PRIZE_PANTALLA; PRIZE_ANIMADO makes calls
    /// ignored while a slide is running.
    /// </summary>
    public IEnumerator mostrar_prize()
    {
        if (PRIZE_ANIMADO == false)
        {
            PRIZE_ANIMADO = true;
            if (PRIZE_PANTALLA == false)
            {
                float CURVA = 0f;
                while (CURVA <= 1f)
                {


                    GO_PRIZE.gameObject.transform.localPosition = new Vector3((Mathf.Lerp(-15f, -6.79f, curva_PRIZE.Evaluate(CURVA))), -0.27f, -0.3f);
                    yield return new WaitForSeconds(0.01f);
                    // With multiplicador at 1, each step adds 0.03 after a 0.01 s wait, so about
                    // 34 steps; the final position comes from the last step at or below 1.
                    CURVA += 0.03f * TIMEAPP.multiplicador; ;
                }
                PRIZE_PANTALLA = true;
            }
            else
            {
                float CURVA = 0f;
                while (CURVA <= 1f)
                {



                    GO_PRIZE.gameObject.transform.localPosition = new Vector3((Mathf.Lerp(-6.79f, -15f, curva_PRIZE.Evaluate(CURVA))), -0.27f, -0.3f);
                    yield return new WaitForSeconds(0.01f);
                    CURVA += 0.03f * TIMEAPP.multiplicador; ;
                }
                PRIZE_PANTALLA = false;

            }
            PRIZE_ANIMADO = false;
        }
    }

    /// <summary>
    /// Moves the player's cell from row oldaparezco to row aparezco while fading and scrolling the
    /// speed effect; oldaparezco is updated only at the end, so the Lerp endpoints stay fixed
    /// throughout.
    /// </summary>
    IEnumerator ANIMARCAMBIO(int cambio)
    {
        Debug.Log("ANIMARCAMBIO");
        Anima_veloz.SetActive(true);
        float CURVA = 0f;
        while (CURVA <= 1f)
        {

            material_veloz_fondo.color = new Color(1f, 1f, 1f, curva_fade.Evaluate(CURVA));
            GO_CELDA_MIA.gameObject.transform.localPosition = new Vector3(0, Mathf.Lerp((oldaparezco - 1) * -2, (aparezco - 1) * -2, CURVA), -1);
            // Scroll distance scales with cambio, so a bigger jump in rank scrolls further, and a
            // drop scrolls the opposite way.
            material_veloz.SetTextureOffset("_MainTex", new Vector2(0, curva_rank.Evaluate(CURVA) * cambio));
            material_veloz.SetColor("_Color", new Color(1f, 1f, 1f, curva_fade.Evaluate(CURVA)));
            GO_CELDA_MIA.gameObject.transform.localScale = new Vector3(curva_zoom.Evaluate(CURVA), curva_zoom.Evaluate(CURVA), curva_zoom.Evaluate(CURVA));
            GO_CELDA_MIA_SOMBRA.gameObject.transform.localPosition = new Vector3(curva_sombra.Evaluate(CURVA), curva_sombra.Evaluate(CURVA) * -1, 0.1f);
            yield return new WaitForSeconds(0.015f);
            CURVA += 0.03f * TIMEAPP.multiplicador; ;
        }
        // Restores the resting 1.03 scale that curva_zoom changed during the animation.
        GO_CELDA_MIA.gameObject.transform.localScale = new Vector3(1.03f, 1.03f, 1.03f);
        Anima_veloz.SetActive(false);
        oldaparezco = aparezco;
    }




    /// <summary>
    /// Paid positions get pool × percentage / 100, e.g. pool 1,920,000 with 120 players and
    /// position 7 gives column 5 of row 4 (1.5 %), so 28,800; unpaid positions or position 0 give
    /// 0.
    /// </summary>
    public string PREMIO_CELDA(int POS)
    {
        // Calling PREMIADOS here also refreshes ID_RANGO and TIER_PREMIADOS from VAR_PLAYER before
        // TIER_T is read.
        if (POS <= PREMIADOS(VAR_PLAYER) && POS > 0) { return (PREMIO_POOL * TIER_T[ID_RANGO, RANGO_USER_PREMIO(POS)] / 100).ToString("n0"); }
        return "0";

    }

    void CARGARCELDA(int celda)
    {
        // Rank shown in a row is the player's rank shifted by the row distance, e.g. VAR_YO_POS 17
        // in row 3 gives #15, #16 and #18 in rows 1, 2 and 4.
        TX_POSITION[celda].MI_SetText("GENERAL3","#"+ (VAR_YO_POS - aparezco+celda));
		TX_PRIZE[celda].MI_SetText("GENERAL3",string.Empty+PREMIO_CELDA(VAR_YO_POS - aparezco + celda)+" <ICON>E</ICON>");
        TX_NAME[celda].MI_SetText_max("GENERAL", OTRO_NAME[celda - 1].ToUpper());
        TX_PUNTOS[celda].MI_SetText("GENERAL3",string.Empty+OTRO_PUNTOS[celda - 1].ToString("n0")+" PTS");
        // Ids below 100 are built-in avatars taken from the atlas by one-based, two-digit name,
        // e.g. id 4 loads ava05; larger ids are Facebook avatars.
        if (OTRO_AVATAR[celda - 1] < 100) { 
            SR_AVATAR[celda].sprite = ATLAS_GENERAL.GetSprite("ava" + (OTRO_AVATAR[celda - 1] + 1).ToString("00"));
        }
        else{
            bool EXISTE = false;
            // LONG_FACEBOOK holds requested ids, and the sprite at the matching index in
            // SPRITES_FACEBOOK is reused only when it is not null.
            for (int i = 0; i < LONG_FACEBOOK.Count; i++)
            {

                if (LONG_FACEBOOK[i] == OTRO_AVATAR[celda - 1])
                {
                    Debug.Log("EXISTE YA ESA IMAGEN EN EL ID"+i);
                    if (SPRITES_FACEBOOK[i] != null) { 
                        SR_AVATAR[celda].sprite = SPRITES_FACEBOOK[i];
                        EXISTE = true;
                    }
                }
            }
            // A miss records the id and starts an asynchronous load that is passed the target
            // renderer, so the sprite may appear after this method has returned.
            if (EXISTE == false)
            {
                Debug.Log("NO EXISTES, CARGANDO IMAGEN");
                LONG_FACEBOOK.Add(OTRO_AVATAR[celda - 1]);
                StartCoroutine(Facebook_mio.CARGARAVATAR_TORNEO(OTRO_AVATAR[celda - 1], SPRITES_FACEBOOK,SR_AVATAR[celda]));
            }
          
         

  
        }
    }

    /// <summary>
    /// Fills the player's own cell, which uses index 0 of the text arrays; the VIP line shows icon
    /// VIP + 1 and the matching percentage from HUB.VIP_TORNEOS, with the level read from
    /// ObscuredPrefs.
    /// </summary>
    void CARGARMICELDA(int celda)
    {
        TX_POSITION[0].MI_SetText("GENERAL3", "#" + VAR_YO_POS);
        TX_NAME[0].MI_SetText("GENERAL3", "YOU");
        TX_VIP.MI_SetText("GENERAL3", "+ <ICON>" + (ObscuredPrefs.GetInt("VIP") + 1) + "</ICON>" + HUB.VIP_TORNEOS[ObscuredPrefs.GetInt("VIP")] + "%");
        TX_PRIZE[0].MI_SetText("GENERAL3", string.Empty + PREMIO_CELDA(VAR_YO_POS) + "<ICON>E</ICON>");
        TX_PUNTOS[0].MI_SetText("GENERAL3", string.Empty + VAR_YO_PUNTOS.ToString("n0") + "  PTS");
    }
}
