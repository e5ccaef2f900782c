/*
 * Drives the hub's pop-up panels: the level bar and level-up rewards, a chain of timed event
 * challenges, jackpot and next-tournament banners, achievement cards and the free-play label. All
 * progress lives in ObscuredPrefs keys (LEVEL, EXP, F_EXP, EVENT_*), which are read and written on
 * every use rather than cached in fields. START_CARTELES must run first: it looks up VALUES,
 * computes the experience threshold and enables Update. Update then ticks about once per second,
 * counting down the event timer and, once progress reaches 100%, starting GANAR_EVENTO, which pays
 * out through VALUES and creates the next event. Panels slide by coroutines that lerp along
 * CURVA_EVENTOS in steps of 0.02 scaled by TIMEAPP.multidelta.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using CatlikeCoding.TextBox;


public class CARTELES_HUB : MonoBehaviour
{
    //CARTELES Y HUB
    public Facebook_mio Facebook_mio;
    public NEXTTOURNAMENT NEXTTOURNAMENT;
    public AnimationCurve CURVA_ICON_FREE;
    public HUB HUB;
    public SONIDO SONIDO;
    public MECANIC_SLOT MECANIC_SLOT;
    public DENOM DENOM;
    public GameObject LEVEL_BARRA;
    public TextBox TX_LEVEL;
    public TIMEAPP TIMEAPP;
    public GameObject GO_EVENTOS;
    public GameObject GO_LEVEL;
    public GameObject GO_LOGROS;
    public GameObject GO_FREEPLAY;
    public GameObject GO_FREEPLAY2;
    public GameObject GO_FREEPLAY_ICON;
    public AnimationCurve CURVA_EVENTOS;
    /// <summary>
    /// Set only by ANIMAR_EVENTO, to the opposite of its modo argument, so it is true after a slide
    /// to x 7 and false after a slide to x 10.6.
    /// </summary>
    public bool MOSTRANDO = false;
    /// <summary>
    /// Guards LEVEL_SHOW against a second run while the level-up panel is active; ANIMAR_LEVEL
    /// clears it once the payout is done.
    /// </summary>
    public bool MOSTRANDO_LEVEL = false;
    /// <summary>
    /// Blocks EVENTO_SHOW(true) while an ANIMAR_EVENTO run is in progress; ANIMAR_EVENTO clears it
    /// 0.2 s after the slide ends.
    /// </summary>
    public bool PROCESO = false;
    public TextBox TX_LEVEL_TITULO;
    public TextBox TX_LEVEL_WIN;
    public GameObject CLAIM_LOGRO;
    public TextBox TX_LOGROS_TITULO;
    public TextBox TX_LOGROS_SUB;
    /// <summary>
    /// Seconds accumulated since the last Update tick; starting at 1 makes the first frame after
    /// START_CARTELES tick at once.
    /// </summary>
    private float FRACCION = 1.0f;
    public TextBox TX_EVENT_MSG;
    public TextBox TX_EVENT_MINI_POR;
    public TextBox TX_EVENT_MINI_TIME;
    public TextBox TX_EVENT_WIN_CR;
    public TextBox TX_EVENT_WIN_PVIP;
    public TextBox TX_FREEPLAY;
    public GameObject EVENT_BARRA;
    public ParticleSystem MONEDAS_EVENTO;
    VALUES VALUES;
    /// <summary>
    /// Totals for one LEVEL_SHOW run: levels gained and the coin and VIP rewards summed over them.
    /// They are reset at the start of each run and are shown and paid by ANIMAR_LEVEL.
    /// </summary>
    public int LEVELUP = 0;
    public int RECOMPENSACOINUP = 0;
    public int RECOMPENSACOINUP_VIP = 0;
    /// <summary>
    /// Makes the first tick only load the event display, without decrementing the timer.
    /// </summary>
    bool INICIO = false;
    /// <summary>
    /// Update does nothing until START_CARTELES sets this.
    /// </summary>
    bool OK_UPDATE = false;
    /// <summary>
    /// While true, Update skips all ticking, so a finished event cannot start GANAR_EVENTO a second
    /// time during the payout.
    /// </summary>
    public bool GANANDO = false;
    //JACKPOT
    public GameObject GO_JACKPOT;
    public TextBox TX_JACKPOT_NAME;
    public TextBox TX_JACKPOT_COIN;
    public SpriteRenderer SR_JACKPOT;
    public GameObject GO_NEXT;
    public TextBox TX_NEXT_NAME;
    public TextBox TX_TIME_COIN;
    /// <summary>
    /// Set for the whole duration of a banner slide; TOURNAMENT_NEXT_M ignores calls made while it
    /// is true.
    /// </summary>
    public bool MOSTRANDO_NEXT;
    /// <summary>
    /// Tracks which side the banner is on: true after sliding in to x 10.7, false after sliding out
    /// to x 14.34.
    /// </summary>
    public bool MOSTRADO_NEXT;

    public void START_CARTELES()
    {
        // Found by object name, so a GameObject named VALUES carrying that component must exist by
        // now; GANAR_EVENTO and ANIMAR_LEVEL pay rewards through it.
        VALUES = GameObject.Find("VALUES").GetComponent<VALUES>();
        // F_EXP must be computed for the current level before UPD_EXP divides by it.
        MINIVEL(ObscuredPrefs.GetInt("LEVEL"));
        UPD_EXP();
        if (ObscuredPrefs.GetInt("FREEPLAY_SPIN") > 0) {
            FREEPLAY();
        }
        INICIO = true;
        OK_UPDATE = true;
    }

    /// <summary>
    /// Each call that is not ignored flips the banner: it slides in when MOSTRADO_NEXT is false and
    /// slides out when it is true. At multidelta 1, temp reaches just over 1 after 51 steps, and
    /// each step waits at least one frame.
    /// </summary>
    public IEnumerator TOURNAMENT_NEXT_M()
    {
        Debug.Log("TOURNAMENT_NEXT_M");
        if (!MOSTRANDO_NEXT) {
            MOSTRANDO_NEXT = true;
            if (!MOSTRADO_NEXT) {
                MOSTRADO_NEXT = true;
                // The loop ends with its last evaluated point below 1, so the position is snapped
                // to the exact end point afterwards.
                float temp = 0; while (temp <= 1) { GO_NEXT.transform.localPosition = Vector3.Lerp(new Vector3(14.34f, 1.5f, 0), new Vector3(10.7f, 1.5f, 0), CURVA_EVENTOS.Evaluate(temp)); yield return new WaitForSeconds(0.002f); temp += 0.02f * TIMEAPP.multidelta; } GO_NEXT.transform.localPosition = new Vector3(10.7f, 1.5f, 0);
            }
            else {
                MOSTRADO_NEXT = false;
                float temp = 0; while (temp <= 1) { GO_NEXT.transform.localPosition = Vector3.Lerp(new Vector3(10.7f, 1.5f, 0), new Vector3(14.34f, 1.5f, 0), CURVA_EVENTOS.Evaluate(temp)); yield return new WaitForSeconds(0.002f); temp += 0.02f * TIMEAPP.multidelta; } GO_NEXT.transform.localPosition = new Vector3(14.34f, 1.5f, 0);
            }
            MOSTRANDO_NEXT = false;
        }
    }

    public void TOURNAMENT_NEXT()
    {
        // Both banners are shown only when the TUTO pref is above 2; otherwise the call does
        // nothing.
        if (ObscuredPrefs.GetInt("TUTO") > 2)
        {
            Debug.Log("MOSTRTAR JACKPOT_WIN");
            GO_NEXT.SetActive(true);
            TX_NEXT_NAME.MI_SetText("GENERAL", NEXTTOURNAMENT.NEXT_T_NAME1);
            TX_TIME_COIN.MI_SetText("TITULO", NEXTTOURNAMENT.TIEMPO(NEXTTOURNAMENT.NEXT_T_TIME1));
            StartCoroutine(TOURNAMENT_NEXT_M());
        }
    }

    /// <summary>
    /// Sequence: fill the texts, optionally load the avatar, wait 2 s, slide in from x 15.4 to
    /// 10.85, hold 6 s, then slide back out. A facebook value of "0" skips the avatar load.
    /// </summary>
    public IEnumerator JACKPOT_WIN(string NAME, long coin, string facebook, int avatar)
    {
        if (ObscuredPrefs.GetInt("TUTO") > 2)
        {
            Debug.Log("MOSTRTAR JACKPOT_WIN");
            GO_JACKPOT.SetActive(true);
            TX_JACKPOT_NAME.MI_SetText("GENERAL", NAME);
            // "n0" adds digit grouping with no decimals, e.g. 1234567 becomes 1,234,567 in an
            // invariant-style culture.
            TX_JACKPOT_COIN.MI_SetText("JACKPOT", coin.ToString("n0"));
            if (facebook != "0")
            {
                // Yielding on the nested coroutine holds the whole sequence until the avatar
                // loader finishes.
                yield return StartCoroutine(Facebook_mio.CARGARAVATAR_JACPOT(facebook, SR_JACKPOT));
            }
            yield return new WaitForSeconds(2);
            float temp = 0; while (temp <= 1) { GO_JACKPOT.transform.localPosition = Vector3.Lerp(new Vector3(15.4f, -4.45f, 0), new Vector3(10.85f, -4.45f, 0), CURVA_EVENTOS.Evaluate(temp)); yield return new WaitForSeconds(0.002f); temp += 0.02f * TIMEAPP.multidelta; }
            yield return new WaitForSeconds(6);
            temp = 0; while (temp <= 1) { GO_JACKPOT.transform.localPosition = Vector3.Lerp(new Vector3(10.85f, -4.45f, 0), new Vector3(15.4f, -4.45f, 0), CURVA_EVENTOS.Evaluate(temp)); yield return new WaitForSeconds(0.002f); temp += 0.02f * TIMEAPP.multidelta; }
        }
    }

    public void LOGROS_SHOW(bool mostrar, string titulo, string mensaje, bool complete)
    {
        StartCoroutine(ANIMAR_LOGROS(mostrar, titulo, mensaje, complete));
    }

    public void FREEPLAY()
    {
        CARGAR_FREEPLAY();
    }

    /// <summary>
    /// Stores in F_EXP the experience needed to leave level NIVEL. It starts at 25 and, for each
    /// level above 1, adds a step that itself grows by 15, 20, 25 and so on. Trace: level 1 gives
    /// 25, level 2 gives 35, level 3 gives 60, level 4 gives 105. A level of 0 or below also gives
    /// 25.
    /// </summary>
    private void MINIVEL(int NIVEL)
    {
        int ajuste = 10;
        int ajuste2 = 10;
        int ajuste_final = 25;

        for (int c = 1; c < NIVEL; c++)
        {
            ajuste_final += ajuste2;
            ajuste += 5;
            ajuste2 += ajuste;
        }
        ObscuredPrefs.SetLong("F_EXP", ajuste_final);
    }

    public void UPD_EXP()
    {
        // The level number is drawn in NEON_BLANCO style when EXP_MULTI is 1 and in NEON_ROJO
        // style otherwise.
        if (ObscuredPrefs.GetInt("EXP_MULTI") == 1)
        {
            TX_LEVEL.MI_SetText("NEON_BLANCO", ObscuredPrefs.GetInt("LEVEL") + string.Empty);
        }
        else
        {
            TX_LEVEL.MI_SetText("NEON_ROJO", ObscuredPrefs.GetInt("LEVEL") + string.Empty);
        }

        // The bar's x position maps EXP/F_EXP from -4.2 to -0.9. For example, EXP 30 of F_EXP 60
        // gives t 0.5 and x -2.55. Mathf.Lerp clamps t, so any excess pins the bar at -0.9.
        LEVEL_BARRA.gameObject.transform.localPosition = new Vector3(Mathf.Lerp(-4.2f, -0.9f, float.Parse(ObscuredPrefs.GetLong("EXP").ToString()) * 100 / (float.Parse(ObscuredPrefs.GetLong("F_EXP").ToString())) / 100), -0.019f, -0.1f);

        // The test is strictly greater, so EXP exactly equal to the threshold does not level up
        // yet.
        if (ObscuredPrefs.GetLong("EXP") > ObscuredPrefs.GetLong("F_EXP"))
        {
            StartCoroutine(LEVEL_SHOW(false));
        }
    }

    /// <summary>
    /// Consumes thresholds one level at a time. Trace from level 2 (F_EXP 35) with EXP 100: level 3
    /// with EXP 65 and F_EXP 60, then level 4 with EXP 5 and F_EXP 105, then stop. That gives
    /// LEVELUP 2, coins 750+750 and VIP 2+2. Passing mas as true bypasses the MOSTRANDO_LEVEL
    /// guard.
    /// </summary>
    public IEnumerator LEVEL_SHOW(bool mas)
    {
        if (!MOSTRANDO_LEVEL || mas)
        {
            LEVELUP = 0;
            RECOMPENSACOINUP = 0;
            RECOMPENSACOINUP_VIP = 0;
            MOSTRANDO_LEVEL = true;

            while (ObscuredPrefs.GetLong("EXP") > ObscuredPrefs.GetLong("F_EXP"))
            {
                // The level is incremented before MINIVEL and the reward lookups, so rewards are
                // priced at the newly reached level.
                ObscuredPrefs.SetInt("LEVEL", ObscuredPrefs.GetInt("LEVEL") + 1);
                ObscuredPrefs.SetLong("EXP", ObscuredPrefs.GetLong("EXP") - ObscuredPrefs.GetLong("F_EXP"));
                MINIVEL(ObscuredPrefs.GetInt("LEVEL"));
                LEVELUP += 1;
                RECOMPENSACOINUP += RECOMPENSA_NIVEL(ObscuredPrefs.GetInt("LEVEL"));
                RECOMPENSACOINUP_VIP += RECOMPENSA_NIVEL_VIP(ObscuredPrefs.GetInt("LEVEL"));
                
            }

            TX_LEVEL.MI_SetText("NEON_BLANCO", ObscuredPrefs.GetInt("LEVEL") + string.Empty);
            LEVEL_BARRA.gameObject.transform.localPosition = new Vector3(Mathf.Lerp(-4.2f, -0.9f, float.Parse(ObscuredPrefs.GetLong("EXP").ToString()) * 100 / (float.Parse(ObscuredPrefs.GetLong("F_EXP").ToString())) / 100), -0.019f, -0.1f);
            yield return StartCoroutine(ANIMAR_LEVEL(true));
        }
    }

    /// <summary>
    /// Overwrites every event key and resets EVENT_ACTUAL to 0, then refreshes the labels. TIME is
    /// counted in Update ticks, roughly one per second, so 1200 lasts about 20 minutes.
    /// </summary>
    public void CREAREVENTO(int NIVEL, int TIME, string MSG, string TIPO, Int64 obj, Int64 param1,Int64 param2,int win1, int win2)
    {
        ObscuredPrefs.SetInt("EVENT_ID", NIVEL);
        ObscuredPrefs.SetInt("EVENT_TIME", TIME);
        ObscuredPrefs.SetString("EVENT_MSG", MSG);
        ObscuredPrefs.SetString("EVENT_TIPO", TIPO);
        ObscuredPrefs.SetLong("EVENT_ACTUAL", 0);
        ObscuredPrefs.SetLong("EVENT_OBJETIVO", obj);
        ObscuredPrefs.SetLong("EVENT_PARAM1_L", param1);
        ObscuredPrefs.SetLong("EVENT_PARAM2", param2);
        ObscuredPrefs.SetInt("EVENT_WINCR", win1);
        ObscuredPrefs.SetInt("EVENT_WINVIP", win2);
        EVENTO_CARGAR(true);
    }

    /// <summary>
    /// IDs 1 to 24 come from a fixed table; any ID not matched there, such as 0 or a negative
    /// value, creates nothing. Above 24 the event is generated. For example, NIVEL 26 gives temp 2,
    /// a target of 100,000,000 credits and a reward of 2,000,000 credits plus 5 VIP.
    /// </summary>
    public void EVENTO_NEW(int NIVEL)
    {
        if (NIVEL <= 24)
        {
            switch (NIVEL)
            {
                case 1:
                    CREAREVENTO(1, 1200, "WIN 5,000 <ICON>A</ICON> AND GET YOUR REWARD", "SLOT_CREDIT", 5000, 0, 0, 1000, 1);//primer ganancia
                    break;
                case 2:
                    CREAREVENTO(2, 600, "PLAY 50 SPINS OF 250 <ICON>A</ICON> BEFORE TIME ENDS", "SPIN", 50, 250, 0, 2000, 1);//spin 50 de cargos 250
                    break;
                case 3:
                    CREAREVENTO(3, 1200, "WIN 25,000 <ICON>A</ICON> BEFORE TIME ENDS", "SLOT_CREDIT", 25000, 0, 0, 5000, 1);//2da ganancia
                    break;
                case 4:
                    CREAREVENTO(4, 600, "PLAY 75 SPINS OF 500 <ICON>A</ICON> BEFORE TIME ENDS", "SPIN", 75, 500, 0, 7500, 1);//spin 75 de cargos 500
                    break;
                case 5:
                    CREAREVENTO(5, 1800, "GET 5 MEGA WINS. NON-BONUS SPINS ONLY", "10WIN", 5, 0, 0, 10000, 1);//5 megawin
                    break;
                case 6:
                    CREAREVENTO(6, 600, "WIN 10,000 COINS OR MORE, 5 TIMES", "WINMIN", 5, 10000, 0, 20000, 2);
                    break;
                case 7:
                    CREAREVENTO(7, 1200, "WIN 250,000 <ICON>A</ICON>", "SLOT_CREDIT", 250000, 0, 0, 25000, 2);//3era ganancia
                    break;
                case 8:
                    CREAREVENTO(8, 7200, "MATCH 100 NUMBERS ON KENO", "KENO_MATCH", 100, 0, 0, 30000, 2);//conectar 100 kenos
                    break;
                case 9:
                    CREAREVENTO(9, 600, "PLAY 100 SPINS OF 1,000 <ICON>A</ICON>", "SPIN", 100, 1000, 0, 35000, 2);
                    break;
                case 10:
                    CREAREVENTO(10, 14400, "GET ANY PRIZE ON TOURNAMENT", "TOUR", 1, 10000, 0, 40000, 2);//torneo ganar 10,000
                    break;
                case 11:
                    CREAREVENTO(11, 1200, "WIN 1,000,000 <ICON>A</ICON>", "SLOT_CREDIT", 1000000, 0, 0, 50000, 2);
                    break;
                case 12:
                    CREAREVENTO(12, 600, "WIN 25,000 COINS OR MORE, 5 TIMES", "WINMIN", 5, 25000, 0, 75000, 2);
                    break;
                case 13:
                    CREAREVENTO(13, 600, "PLAY 100 SPINS OF 10,000 <ICON>A</ICON>", "SPIN", 100, 10000, 0, 90000, 2);
                    break;
                case 14:
                    CREAREVENTO(14, 1200, "WIN 5,000,000 <ICON>A</ICON>", "SLOT_CREDIT", 5000000, 0, 0, 110000, 3);
                    break;
                case 15:
                    CREAREVENTO(15, 1800, "GET 10 MEGA WINS. NON-BONUS SPINS ONLY", "10WIN", 10, 0, 0, 130000, 3);//10 megawin
                    break;
                case 16:
                    CREAREVENTO(16, 7200, "MATCH 250 NUMBERS ON KENO", "KENO_MATCH", 250, 0, 0, 140000, 3);//conectar 250 kenos
                    break;
                case 17:
                    CREAREVENTO(17, 14400, "FINISH 10TH OR BETTER ON TOURNAMENT", "TOUR", 1, 10, 0, 150000, 3);//torneo posicion 10
                    break;
                case 18:
                    CREAREVENTO(18, 600, "PLAY 150 SPINS OF 100,000 <ICON>A</ICON>", "SPIN", 150, 100000, 0, 200000, 3);
                    break;
                case 19:
                    CREAREVENTO(19, 1200, "WIN 15,000,000 <ICON>A</ICON>", "SLOT_CREDIT", 15000000, 0, 0, 250000, 3);
                    break;
                case 20:
                    CREAREVENTO(20, 14400, "FINISH THIRD OR BETTER ON TOURNAMENT", "TOUR", 1, 3, 0, 300000, 4);//torneo posicion 3
                    break;
                case 21:
                    CREAREVENTO(21, 1200, "WIN 250,000 COINS OR MORE, 10 TIMES", "WINMIN", 10, 250000, 0, 400000, 4);
                    break;
                case 22:
                    CREAREVENTO(22, 3600, "GET 20 MEGA WINS. NON-BONUS SPINS ONLY", "10WIN", 20, 0, 0, 450000, 4);//20 megawin
                    break;
                case 23:
                    CREAREVENTO(23, 7200, "MATCH 6 OR MORE NUMBERS ON KENO, 5 TIMES", "KENO_WIN", 5, 6, 0, 500000, 5);
                    break;
                case 24:
                    CREAREVENTO(24, 14400, "FINISH FIRST ON TOURNAMENT", "TOUR", 1, 1, 0, 300000, 5);//torneo posicion 1
                    break;
            }
        }
        else
        {
            int temp = NIVEL - 24;
            CREAREVENTO(NIVEL, 1200, "WIN " + (50000000L* temp).ToString("N0") + " <ICON>A</ICON>", "SLOT_CREDIT", 50000000L * temp, 0, 0, 1000000* temp, 5);
        }
    }

    /// <summary>
    /// Percent progress uses integer division, so it is floored. For example, 37,500 of 50,000
    /// gives 75 and a bar x-scale of 0.75. This block is skipped when the target is 0.
    /// </summary>
    public void EVENTO_CARGAR(bool nuevo)
    {
        TX_EVENT_MSG.MI_SetText("GENERAL3", ObscuredPrefs.GetString("EVENT_MSG") + "\n");
        TX_EVENT_WIN_CR.MI_SetText("GENERAL3", ObscuredPrefs.GetInt("EVENT_WINCR").ToString("N0") + " <ICON>A</ICON>/" + ObscuredPrefs.GetInt("EVENT_WINVIP") + " <ICON>D</ICON>");

        if (ObscuredPrefs.GetLong("EVENT_OBJETIVO") != 0)
        {
            long TEMP_CALC;
            TEMP_CALC = ObscuredPrefs.GetLong("EVENT_ACTUAL") * 100 / ObscuredPrefs.GetLong("EVENT_OBJETIVO");
            EVENT_BARRA.gameObject.transform.localScale = new Vector3(float.Parse(TEMP_CALC.ToString()) / 100, 1, 1);
            TX_EVENT_MINI_POR.MI_SetText("GENERAL3", TEMP_CALC + "%");
        }

        if (!MOSTRANDO)
        {
            if (nuevo) {

            }
        }
    }

    /// <summary>
    /// Formats a count of seconds as hh:mm:ss, e.g. 14400 becomes 04:00:00. Only the hours
    /// component of the TimeSpan is shown, so whole days are not printed.
    /// </summary>
    private string TIEMPO(int segundo)
    {
        TimeSpan t = TimeSpan.FromSeconds(segundo);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
    }

    void Update()
    {
        if (OK_UPDATE)
        {
            if (!GANANDO)
            {
                // Accumulates real frame time; the block below runs once the total reaches a
                // second, and the counter then restarts from 0.
                FRACCION = FRACCION + Time.deltaTime;
                if (FRACCION >= 1)
                {
                    FRACCION = 0;
                    TX_TIME_COIN.MI_SetText("TITULO", NEXTTOURNAMENT.TIEMPO(NEXTTOURNAMENT.NEXT_T_TIME1));
                    TX_NEXT_NAME.MI_SetText("GENERAL", NEXTTOURNAMENT.NEXT_T_NAME1);

                    if (INICIO) { INICIO = false; EVENTO_CARGAR(false); }
                    else
                    {
                        // The timer has run out without completion, so a new event with an ID
                        // three lower is created, clamped to at least 1. For example, failing
                        // event 5 gives event 2, and failing event 2 gives event 1.
                        if (ObscuredPrefs.GetInt("EVENT_TIME") <= 0)
                        {
                            int temprival = ObscuredPrefs.GetInt("EVENT_ID") - 3;
                            if(temprival <= 0)
                            {
                                temprival = 1;
                            }
                            EVENTO_NEW(temprival);
                        }
                        else
                        {
                            // The decrement happens before display, so a timer of 1 shows
                            // 00:00:00, and the expiry branch runs on the following tick.
                            ObscuredPrefs.SetInt("EVENT_TIME", ObscuredPrefs.GetInt("EVENT_TIME") - 1);
                            TX_EVENT_MINI_TIME.MI_SetText("SCORE_WIN", TIEMPO(ObscuredPrefs.GetInt("EVENT_TIME")));

                            long TEMP_CALC;
                            TEMP_CALC = ObscuredPrefs.GetLong("EVENT_ACTUAL") * 100 / ObscuredPrefs.GetLong("EVENT_OBJETIVO");
                            if (TEMP_CALC < 100)
                            {
                                TX_EVENT_MINI_POR.MI_SetText("GENERAL3", TEMP_CALC + "%");
                                EVENT_BARRA.gameObject.transform.localScale = new Vector3(float.Parse(TEMP_CALC.ToString()) / 100, 1, 1);
                            }
                            else
                            {
                                // GANAR_EVENTO sets GANANDO before its first yield, so this frame
                                // already stops further ticks from reaching here again.
                                StartCoroutine(GANAR_EVENTO());
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks the bar full, then waits an extra second if MOSTRANDO was false. It plays sound 29 and
    /// emits eight coin particles 0.1 s apart, waits 2 s, and pays EVENT_WINCR credits and
    /// EVENT_WINVIP VIP. It then creates event ID+1 and releases GANANDO after two more seconds, so
    /// the countdown resumes on the new event.
    /// </summary>
    IEnumerator GANAR_EVENTO()
    {
        GANANDO = true;
        bool temp_ocultar = false;
        TX_EVENT_MINI_POR.MI_SetText("GENERAL", "100%");
        EVENT_BARRA.gameObject.transform.localScale = new Vector3 (1, 1, 1);

        if (MOSTRANDO) { 
        }else {
            temp_ocultar = true;
            yield return new WaitForSeconds(1f);
        }

        SONIDO.SONAR(29);
        MONEDAS_EVENTO.Emit(1);
        yield return new WaitForSeconds(0.1f);
        MONEDAS_EVENTO.Emit(1);
        yield return new WaitForSeconds(0.1f);
        MONEDAS_EVENTO.Emit(1);
        yield return new WaitForSeconds(0.1f);
        MONEDAS_EVENTO.Emit(1);
        yield return new WaitForSeconds(0.1f);
        MONEDAS_EVENTO.Emit(1);
        yield return new WaitForSeconds(0.1f);
        MONEDAS_EVENTO.Emit(1);
        yield return new WaitForSeconds(0.1f);
        MONEDAS_EVENTO.Emit(1);
        yield return new WaitForSeconds(0.1f);
        MONEDAS_EVENTO.Emit(1);
        yield return new WaitForSeconds(0.1f);
        yield return new WaitForSeconds(2f);

        // The reward must be paid before EVENTO_NEW overwrites EVENT_WINCR and EVENT_WINVIP with
        // the next event's values.
        VALUES.CHANGE_BALANCE(long.Parse(ObscuredPrefs.GetInt("EVENT_WINCR").ToString()));//AGREGAR VALOR 
        VALUES.CHANGE_VIP(ObscuredPrefs.GetInt("EVENT_WINVIP"));//AGREGAR VALOR 
        EVENTO_NEW(ObscuredPrefs.GetInt("EVENT_ID")+1);

        yield return new WaitForSeconds(1f);

        if (temp_ocultar) {            
        }
        yield return new WaitForSeconds(1f);
        GANANDO = false;
    }

    /// <summary>
    /// With inicio false, ANIMAR_EVENTO receives the negation of MOSTRANDO and is not guarded by
    /// PROCESO. With inicio true, it receives MOSTRANDO as is and runs only when PROCESO is clear.
    /// </summary>
    public void EVENTO_SHOW(bool inicio)
    {
        if (!inicio)
        {
            StartCoroutine(ANIMAR_EVENTO(!MOSTRANDO));
        }
        else
        {
            if (!PROCESO)
            {
                PROCESO = true;
                StartCoroutine(ANIMAR_EVENTO(MOSTRANDO));
            }
        }
    }

    /// <summary>
    /// A modo of true slides GO_EVENTOS from x 7 to 10.6, and false slides it back from 10.6 to 7.
    /// In both cases MOSTRANDO is set to the opposite of modo before the slide starts.
    /// </summary>
    IEnumerator ANIMAR_EVENTO(bool modo)
    {
        MOSTRANDO = !modo;
        if (modo)
        {
            float temp = 0; while (temp <= 1) { GO_EVENTOS.transform.localPosition = Vector3.Lerp(new Vector3(7f, -2f, 1), new Vector3(10.6f, -2f, 1), CURVA_EVENTOS.Evaluate(temp)); yield return new WaitForSeconds(0.002f); temp += 0.02f * TIMEAPP.multidelta; } GO_EVENTOS.transform.localPosition = new Vector3(10.6f, -2f, 1);
        }
        else
        {
            float temp = 0; while (temp <= 1) { GO_EVENTOS.transform.localPosition = Vector3.Lerp(new Vector3(10.6f, -2f, 1), new Vector3(7f, -2f, 1), CURVA_EVENTOS.Evaluate(temp)); yield return new WaitForSeconds(0.002f); temp += 0.02f * TIMEAPP.multidelta; } GO_EVENTOS.transform.localPosition = new Vector3(7f, -2f, 1);
        }
        yield return new WaitForSeconds(0.2f);
        PROCESO = false;        
    }

    /// <summary>
    /// VIP reward per level reached: 1 below level 3, 2 for 3 to 4, 3 for 5 to 6, 4 for 7 to 9.
    /// From 10 upward it adds one per five levels, e.g. level 17 gives 5 and level 20 gives 6.
    /// </summary>
    int RECOMPENSA_NIVEL_VIP(int nivel)
    {
        if(nivel < 3)
        {
            return 1;
        }
        else if (nivel < 5)
        {
            return 2;
        }
        else if (nivel < 7)
        {
            return 3;
        }
        else if (nivel < 10)
        {
            return 4;
        }
        else
        {
            int temp = (nivel - 10) / 5;
            return 4+temp;
        }
    }

    /// <summary>
    /// Coin reward per level reached: 500, 750, 1000 and 1500 across the same tiers as the VIP
    /// reward. From 10 upward it is 2000 plus 500 per five levels, e.g. level 17 gives 2500 and
    /// level 25 gives 3000.
    /// </summary>
    int RECOMPENSA_NIVEL(int nivel)
    {
        Debug.Log("nivel " + nivel);
        if (nivel < 3)
        {
            return 500;
        }
        else if (nivel < 5)
        {
            return 750;
        }
        else if (nivel < 7)
        {
            return 1000;
        }
        else if (nivel < 10)
        {
            return 1500;
        }
        else
        {
            int temp = (nivel - 10) / 5;
            return 2000+(temp*500);
        }
    }

    /// <summary>
    /// The free-spin count is shown only when the current DENOM equals FREEPLAY_DENOM and
    /// FREEPLAY_SPIN is nonzero; every other case clears the label.
    /// </summary>
    public void CARGAR_FREEPLAY()
    {
        if (ObscuredPrefs.GetInt("DENOM") == ObscuredPrefs.GetInt("FREEPLAY_DENOM"))
        {
            if (ObscuredPrefs.GetInt("FREEPLAY_SPIN") != 0)
            {
                TX_FREEPLAY.MI_SetText("SCOREBET_AMARILLO", ObscuredPrefs.GetInt("FREEPLAY_SPIN").ToString() + " Free");
            }
            else
            {
                TX_FREEPLAY.MI_SetText("SCOREBET", string.Empty);
            }
        }
        else
        {
            TX_FREEPLAY.MI_SetText("SCOREBET", string.Empty);
        }
    }

    /// <summary>
    /// Places GO_FREEPLAY2 instantly at x 0.1, with no animation; SALIENDO below moves it back to x
    /// -4.2.
    /// </summary>
    public void ENTRANDO()
    {
        GO_FREEPLAY2.transform.localPosition = new Vector3(0.1f, 0, 0);
    }

    public void SALIENDO()
    {
        GO_FREEPLAY2.transform.localPosition = new Vector3(-4.2f, 0, 0);
    }

    /// <summary>
    /// With modo true, it writes the title (adding +LEVELUP when more than one level was gained)
    /// and slides the panel down to y -2.2. It then plays sound 31, waits 2 s, pays the summed
    /// rewards and starts the slide back up. With modo false it performs only the slide up.
    /// </summary>
    IEnumerator ANIMAR_LEVEL(bool modo)
    {
        if (modo)
        {
            if(LEVELUP > 1)
            {
                TX_LEVEL_TITULO.MI_SetText("TITULO", "LEVEL UP " + ObscuredPrefs.GetInt("LEVEL") + "   +" + LEVELUP.ToString() + "");
            }
            else
            {
                TX_LEVEL_TITULO.MI_SetText("TITULO", "LEVEL UP " + ObscuredPrefs.GetInt("LEVEL"));
            }


            TX_LEVEL_WIN.MI_SetText("GENERAL3", RECOMPENSACOINUP.ToString("n0") + " <ICON>A</ICON>" + "  +" + RECOMPENSACOINUP_VIP.ToString("n0") + " <ICON>D</ICON>");

            float temp = 0; while (temp <= 1) { GO_LEVEL.transform.localPosition = Vector3.Lerp(new Vector3(0, 0f, 1), new Vector3(0, -2.2f, 1), CURVA_EVENTOS.Evaluate(temp)); yield return new WaitForSeconds(0.002f); temp += 0.02f * TIMEAPP.multidelta; } SONIDO.SONAR(31); GO_LEVEL.transform.localPosition = new Vector3(0, -2.2f, 1);
        }
        else
        {
            float temp = 0; while (temp <= 1) { GO_LEVEL.transform.localPosition = Vector3.Lerp(new Vector3( 0, -2.2f, 1), new Vector3(0, 0f, 1), CURVA_EVENTOS.Evaluate(temp)); yield return new WaitForSeconds(0.002f); temp += 0.02f * TIMEAPP.multidelta;} GO_LEVEL.transform.localPosition = new Vector3(0, 0f, 1);
        }
        if (modo) {
            yield return new WaitForSeconds(2f);
            VALUES.CHANGE_BALANCE(long.Parse(RECOMPENSACOINUP.ToString()));//AGREGAR VALOR 
            VALUES.CHANGE_VIP(RECOMPENSACOINUP_VIP);

            StartCoroutine(ANIMAR_LEVEL(false));
            // This is cleared as soon as the slide-up starts, so a new LEVEL_SHOW can begin while
            // the panel is still moving up.
            MOSTRANDO_LEVEL = false;
        }
    }

    /// <summary>
    /// Slides the achievement card down to y -1.85 with the claim object shown only when complete
    /// is true. After 3 s, only an incomplete card hides itself; a complete one stays until
    /// LOGROS_SHOW is called with mostrar set to false.
    /// </summary>
    IEnumerator ANIMAR_LOGROS(bool modo, string TITULO, string MSG, bool complete)
    {
        if (modo)
        {
            if (complete)
            {
                CLAIM_LOGRO.SetActive(true);
            }
            else
            {
                CLAIM_LOGRO.SetActive(false);
            }
            TX_LOGROS_TITULO.MI_SetText("GENERAL", TITULO);
            TX_LOGROS_SUB.MI_SetText("GENERAL", MSG);
            float temp = 0; while (temp <= 1) { GO_LOGROS.transform.localPosition = Vector3.Lerp(new Vector3(-7.05f, 0, 1), new Vector3(-7.05f, -1.85f, 1), CURVA_EVENTOS.Evaluate(temp)); yield return new WaitForSeconds(0.002f); temp += 0.02f * TIMEAPP.multidelta; } GO_LOGROS.transform.localPosition = new Vector3(-7.05f, -1.85f, 1);
        }
        else
        {
            float temp = 0; while (temp <= 1) { GO_LOGROS.transform.localPosition = Vector3.Lerp(new Vector3(-7.05f, -1.85f, 1), new Vector3(-7.05f, 0, 1), CURVA_EVENTOS.Evaluate(temp)); yield return new WaitForSeconds(0.002f); temp += 0.02f * TIMEAPP.multidelta; } GO_LOGROS.transform.localPosition = new Vector3(-7.05f, 0f, 1);
        }
        if (modo)
        {
            yield return new WaitForSeconds(1f);
            yield return new WaitForSeconds(2f);
            if (complete)
            {

            }else{
                // A nested call with modo false performs only the slide back up, so it does not
                // recurse again.
                StartCoroutine(ANIMAR_LOGROS(false, null, null, false));
            }
        }
    }
}
