/*
 * Runs several slot-machine bonus rounds on one component, and MAQUINA picks which one applies. In
 * the offer round (ANIMAR_BONUS_PASO_1 through PASO_5), a chase animation plays, then a random
 * weighted set of banknotes is drawn and its multipliers are summed. The player then takes the
 * offer or retries, up to three times. The door rounds (EMPEZAR_11 and EMPEZAR_12) fill PREMIOS_11
 * through REPARTO_PREMIOS and wait for click() to set SELECT, and MOSTRARPUERTA reveals the chosen
 * door. In EMPEZAR_12 the door gives a number of swings that ANIMAR_ESPADA spends on shuffled head
 * prizes. Every round ends by passing the base winnings to MECANIC_SLOT for the meter animation
 * and tournament points, then clearing ENBONUS.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bonus_10 : MonoBehaviour
{
    /// <summary>
    /// Shapes the red left LED's alpha in GAMEOVER2; its input runs from about 0 to 1 as that fade
    /// goes on.
    /// </summary>
    public AnimationCurve curvared;
    /// <summary>
    /// Selects the variant: Start fills the offer tables for 10 and starts the button loop for 15,
    /// MOSTRARPUERTA and MOSTRARTODOS branch on 11, and click() limits door picks to one per round
    /// for 12.
    /// </summary>
    public int MAQUINA;
    public MECANIC_SLOT MECANIC_SLOT;
    public GameObject GO_TODO;
    public GameObject[] billetes_GO;
    public GameObject[] botones_GO;
    /// <summary>
    /// Base value of each of the ten banknotes; PASO_3 adds the values of the drawn notes into
    /// multi_bet.
    /// </summary>
    public int[] multiplicador = new int[10];
    /// <summary>
    /// Per-banknote threshold: note k is taken when a roll of 1..100 is below int_rand[k], so 55
    /// means 54 chances in 100.
    /// </summary>
    public int[] int_rand = new int[10];
    /// <summary>
    /// Order in which PASO_3 visits the banknotes while drawing; the visit wraps round modulo 10
    /// until enough notes are taken.
    /// </summary>
    public int[] int_orden = new int[10];
    public AudioClip[] sonidos_loop;
    public Sprite[] S_LED;
    /// <summary>
    /// Shared pause flag: it halts BUCLE_15's blink loop, and it ends PASO_4's waiting loop when an
    /// offer button is clicked.
    /// </summary>
    public bool STOP;

    public bool ENBONUS;
    /// <summary>
    /// Display multiplier: credit counts are multiplied by it only for on-screen amounts, while
    /// MECANIC_SLOT receives the unscaled count.
    /// </summary>
    public long DEMON;
    /// <summary>
    /// Toggled by CAMBIAR; PASO_1 starts CAMBIAR when this is false so that each offer round begins
    /// with it set to true.
    /// </summary>
    public bool DOLARES = true;

    public CatlikeCoding.TextBox.TextBox TX_CURRENT;
    public CatlikeCoding.TextBox.TextBox TX_LEFT;
    public CatlikeCoding.TextBox.TextBox TX_FINAL;

    /// <summary>
    /// Running index of drawn notes in PASO_3, passed as the tone step so each reveal sounds a step
    /// further.
    /// </summary>
    private int PASO;
    public SONIDO SONIDO;
    /// <summary>
    /// True only while PASO_4 is waiting for a choice; TAKE_OFFER and TRY_AGAIN clicks are ignored
    /// otherwise, which keeps one offer from being answered twice.
    /// </summary>
    public bool ESPERANDO;
    /// <summary>
    /// Number of retries so far, from 0 to 3; it picks the LED sprite 4+OFERTA and sets how many
    /// offers remain.
    /// </summary>
    public int OFERTA;
    /// <summary>
    /// Sum of the drawn notes' multiplicador values; the amount shown is DEMON times this, and the
    /// meter gets it unscaled.
    /// </summary>
    public long multi_bet;
    /// <summary>
    /// Offers still left after this one, 3 - OFERTA; for example, after one retry it shows 2.
    /// </summary>
    public int multi_num;
    /// <summary>
    /// Highlighted button index for variant 15, clamped to 0..5 by MOSTRAR15 and blinked by
    /// BUCLE_15.
    /// </summary>
    public int TIRADA;
    public AudioSource sonido_b;
    public Material MAT_dolares;
    /// <summary>
    /// Busy flag shared by CAMBIAR (it stops a second toggle from starting) and BUCLE_15 (MOSTRAR15
    /// waits until a blink finishes).
    /// </summary>
    public bool CAMBIANDO;
    public GameObject ANIMA_DOLAR;
    public SpriteRenderer PANTALLA_LED;
    public SpriteRenderer PANTALLA_LED_R;
    public SpriteRenderer PANTALLA_LED_L;


    /// <summary>
    /// Chosen door: 0 means none yet, and 1..5 is set by clicks on PUERTA_1..PUERTA_5; the rounds
    /// poll it and reset it to 0 before each pick.
    /// </summary>
    public int SELECT;
    /// <summary>
    /// Prize digit behind each door, indexed by door number minus 1; 0 marks a losing door. Only
    /// the first three are filled outside variant 11.
    /// </summary>
    public int[] PREMIOS_11 = new int[5];
    /// <summary>
    /// Blocks head swings while one is animating; door clicks also set it, and the door rounds
    /// clear it after each reveal.
    /// </summary>
    private bool ESPERAR;
    /// <summary>
    /// Ends the EMPEZAR_11 loop; it is set when a zero door is opened or when REPARTO_PREMIOS
    /// reaches level 6.
    /// </summary>
    private bool GAMEOVER;
    /// <summary>
    /// Base credits won in a door round, unscaled by DEMON; this is the amount sent to the meter at
    /// the end.
    /// </summary>
    public int CREDITOS;

    /// <summary>
    /// In EMPEZAR_11 it counts picks made; in EMPEZAR_12 it holds the head swings left, set by the
    /// door prize and reduced by ANIMAR_ESPADA.
    /// </summary>
    public int PICKER;
    public GameObject[] PUERTAS;
    public SpriteRenderer[] GAMEOVER_11;
    public SpriteRenderer[] PREMIO_11;
    public CatlikeCoding.TextBox.TextBox[] TX_PUERTAS;
    public CatlikeCoding.TextBox.TextBox TX_WINER_11;
    public CatlikeCoding.TextBox.TextBox TX_PICK;

    /// <summary>
    /// Fourteen shuffled head prizes filled by REPARTO_HYDRA and indexed by the number after the
    /// underscore in a clicked head's name.
    /// </summary>
    public long [] bonus_premio;
    /// <summary>
    /// Current level of the door ladder, passed to REPARTO_PREMIOS; each win in variant 11 moves it
    /// up one.
    /// </summary>
    public int NIVEL;
    public ESPADA ESPADA;
    // Start is called before the first frame update
    void Start()
    {
        // Both objects are looked up by scene name, so they must exist when Start runs, or the
        // GetComponent call on a null result throws.
        SONIDO = GameObject.Find("SONIDO").GetComponent("SONIDO") as SONIDO;
        MECANIC_SLOT = GameObject.Find("MAQ").GetComponent<MECANIC_SLOT>();
        // Variant 10 loads the offer-round tables here, so PASO_3 draws from these values and not
        // from inspector data.
        if (MAQUINA == 10)
        {
            int_rand[0] = 55;
            int_rand[1] = 30;
            int_rand[2] = 55;
            int_rand[3] = 30;
            int_rand[4] = 60;
            int_rand[5] = 60;
            int_rand[6] = 60;
            int_rand[7] = 40;
            int_rand[8] = 30;
            int_rand[9] = 15;
            // Note 1 is visited first and note 0 last; note 0's value of 200 is only reached after
            // the others have each had a chance.
            int_orden[0] = 01;
            int_orden[1] = 06;
            int_orden[2] = 05;
            int_orden[3] = 03;
            int_orden[4] = 02;
            int_orden[5] = 07;
            int_orden[6] = 04;
            int_orden[7] = 08;
            int_orden[8] = 09;
            int_orden[9] = 00;
            multiplicador[0] = 200;
            multiplicador[1] = 2;
            multiplicador[2] = 5;
            multiplicador[3] = 3;
            multiplicador[4] = 10;
            multiplicador[5] = 3;
            multiplicador[6] = 2;
            multiplicador[7] = 5;
            multiplicador[8] = 10;
            multiplicador[9] = 25;
            PANTALLA_LED.sprite = S_LED[12];
        }
        // Variant 15 starts its endless blink loop at load, with STOP cleared so the first blink
        // runs.
        if (MAQUINA == 15)
        {
            STOP = false;
            StartCoroutine(BUCLE_15());
        }
    }
    /// <summary>
    /// Blinks the current TIRADA button off for 0.1 s and then back on, with CAMBIANDO raised
    /// during the blink. It waits while STOP is set and then starts a fresh copy of itself, so the
    /// blinking goes on for the life of the object.
    /// </summary>
    public IEnumerator BUCLE_15()
    {
        CAMBIANDO = true;
        botones_GO[TIRADA].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        botones_GO[TIRADA].SetActive(true);
        CAMBIANDO = false;
        yield return new WaitForSeconds(0.1f);
        // MOSTRAR15 holds STOP during its redraw, so the blink cannot toggle buttons that are
        // being changed.
        while (STOP)
        {
            yield return new WaitForSeconds(0.1f);
        }
        StartCoroutine(BUCLE_15());
    }
    /// <summary>
    /// Redraws variant 15's display for position pos: bills 1..pos become visible and the highlight
    /// steps up to button pos, one step every 0.08 s with a rising tone. For example, pos 3 shows
    /// bills 1 to 3, ends with only button 3 lit, and takes 0.32 s.
    /// </summary>
    public IEnumerator MOSTRAR15(int pos)
    {
        Debug.Log("MOSTRAR15");
        // Waits out any blink in progress, so BUCLE_15 cannot turn its button back on after this
        // redraw.
        while (CAMBIANDO)
        {
            yield return new WaitForSeconds(0.1f);
        }
        STOP = true;
        yield return new WaitForSeconds(0.1f);
        // The sound plays only when the display drops back to 0 from a higher position.
        if (TIRADA > 0 && pos == 0)
        {
            SONIDO.SONAR(77);
        }
        TIRADA = pos;
        // Positions above 5 are clamped, so indexes 0..5 of both arrays must exist.
        if (TIRADA > 5)
        {
            TIRADA = 5;
        }
        // Starts at 1, so bill 0 keeps whatever state it had, and every button except button 0 is
        // cleared before the steps are redrawn.
        for (int i = 1; i < billetes_GO.Length; i++)
        {
            billetes_GO[i].SetActive(false);
            botones_GO[i].SetActive(false);
        }
        // At each step the previous button is hidden and the next one shown, so only button TIRADA
        // stays lit; the tone step i rises with each bill.
        for (int i = 0; i <= TIRADA; i++)
        {
            if (i != 0)
            {
                billetes_GO[i].SetActive(true);
                botones_GO[i - 1].SetActive(false);
                if (TIRADA > 0)
                {
                    SONIDO.SONAR_TONO(76, .9f, i, 0.1f);
                }
            }
            botones_GO[i].SetActive(true);
            yield return new WaitForSeconds(0.08f);
        }
        // Releasing STOP lets BUCLE_15 go on blinking the new TIRADA button.
        STOP = false;
    }
    /// <summary>
    /// Builds the 14 head prizes (twelve non-zero values totalling 55, plus two zeros) and shuffles
    /// them in place.
    /// </summary>
    public void REPARTO_HYDRA()
    {
        bonus_premio = new long[14];
        bonus_premio[0] = 10;
        bonus_premio[1] = 8;
        bonus_premio[2] = 6;
        bonus_premio[3] = 6;
        bonus_premio[4] = 4;
        bonus_premio[5] = 4;
        bonus_premio[6] = 4;
        bonus_premio[7] = 3;
        bonus_premio[8] = 3;
        bonus_premio[9] = 3;
        bonus_premio[10] = 2;
        bonus_premio[11] = 2;
        bonus_premio[12] = 0;
        bonus_premio[13] = 0;
        // Swaps each slot t with a random slot from t to 13; the integer Random.Range excludes its
        // upper bound, so every ordering is equally likely.
        for (int t = 0; t < bonus_premio.Length; t++)
        {
            long tmp = bonus_premio[t];
            int r = Random.Range(t, bonus_premio.Length);
            bonus_premio[t] = bonus_premio[r];
            bonus_premio[r] = tmp;
        }
    }
    /// <summary>
    /// Fills the door prizes for a ladder level from a digit pattern, turned by a random rotation.
    /// In variant 11 all five doors get a digit; otherwise only the first three do.
    /// </summary>
    public void REPARTO_PREMIOS(int pase)
    {
        string code = "";
        switch (pase)
        {
            case 0:
                if (MAQUINA == 11)
                {
                    code = "11223";
                }
                else
                {
                    // In variants other than 11, level 0 uses "345", which has no zero, so the
                    // first door always awards 3, 4 or 5.
                    code = "345";
                }
                break;
            case 1:
                code = "12233";
                break;
            // From level 2 up, each pattern has more zeros (one, two, three, then four of five),
            // so losing becomes more likely as the ladder goes on.
            case 2:
                code = "22350";
                break;
            case 3:
                code = "34600";
                break;
            case 4:
                code = "46000";
                break;
            case 5:
                code = "80000";
                break;
            // Level 6 has only zeros and also sets GAMEOVER, which ends the EMPEZAR_11 loop after
            // a sixth win.
            case 6:
                code = "00000";
                GAMEOVER = true;
                break;
        }
        // Three copies allow a substring starting at any offset up to the pattern length to read a
        // full rotation.
        string C = code + "" + code + "" + code;
        if (MAQUINA == 11)
        {
            // The start runs from 1 to 5 because the upper bound is exclusive, so this takes a
            // full rotation of the five digits. For example, "46000" with start 3 reads "00460".
            code = C.Substring(Random.Range(1, 6), 5);
            Debug.Log("code" + code);
            PREMIOS_11[0] = int.Parse(code.Substring(0, 1));
            PREMIOS_11[1] = int.Parse(code.Substring(1, 1));
            PREMIOS_11[2] = int.Parse(code.Substring(2, 1));
            PREMIOS_11[3] = int.Parse(code.Substring(3, 1));
            PREMIOS_11[4] = int.Parse(code.Substring(4, 1));
        }
        else
        {
            // The start runs from 1 to 3, so for "345" the result is "453", "534" or "345".
            code = C.Substring(Random.Range(1, 4), 3);
            Debug.Log("code" + code);
            PREMIOS_11[0] = int.Parse(code.Substring(0, 1));
            PREMIOS_11[1] = int.Parse(code.Substring(1, 1));
            PREMIOS_11[2] = int.Parse(code.Substring(2, 1));
        }
    }
    /// <summary>
    /// Fades the main LED's black overlay in (true) or out (false) in steps of 0.05 every 0.01 s.
    /// The final assignment makes sure the alpha ends at exactly 1 or 0, even if floating-point
    /// drift stops the loop short.
    /// </summary>
    public IEnumerator DIFUMINAR(bool modo)
    {
        if (modo)
        {
            for (float f = 0f; f <= 1f; f += 0.05f)
            {
                PANTALLA_LED.color = new Color(0,0,0, f);
                yield return new WaitForSeconds(0.01f);
            }
            PANTALLA_LED.color = new Color(0, 0, 0, 1);
        }
        else
        {
            for (float f = 1f; f >= 0f; f -= 0.05f)
            {
                PANTALLA_LED.color = new Color(0, 0, 0, f);
                yield return new WaitForSeconds(0.01f);
            }
            PANTALLA_LED.color = new Color(0, 0, 0, 0);
        }
    }
    /// <summary>
    /// Fades the current-offer text tint to transparent, re-rendering it at every step so the
    /// change shows.
    /// </summary>
    public IEnumerator ocultar_text12()
    {
        for (float f = 1f; f > 0f; f -= 0.05f)
        {
            TX_CURRENT.tint = new Color(1, 1, 1, f);
            TX_CURRENT.RenderText();
            yield return new WaitForSeconds(0.01f);
        }
        TX_CURRENT.tint = new Color(1, 1, 1, 0);
    }
    /// <summary>
    /// Fades the three losing-door sprites out; mostrar_puerta below fades them in the same way.
    /// </summary>
    public IEnumerator ocultar_puerta()
    {
        for (float f = 1f; f > 0f; f -= 0.05f)
        {
            GAMEOVER_11[0].color = new Color(1, 1, 1, f);
            GAMEOVER_11[1].color = new Color(1, 1, 1, f);
            GAMEOVER_11[2].color = new Color(1, 1, 1, f);
            TX_CURRENT.RenderText();
            yield return new WaitForSeconds(0.01f);
        }
    }
    public IEnumerator mostrar_puerta()
    {
        for (float f = 0f; f < 1f; f += 0.05f)
        {
            GAMEOVER_11[0].color = new Color(1, 1, 1, f);
            GAMEOVER_11[1].color = new Color(1, 1, 1, f);
            GAMEOVER_11[2].color = new Color(1, 1, 1, f);
            TX_CURRENT.RenderText();
            yield return new WaitForSeconds(0.01f);
        }
    }
    /// <summary>
    /// Runs the head round. It resets state, shuffles the heads, shows an intro screen for 2 s, and
    /// shows the doors. It waits for a door pick that sets the number of swings, shows the heads,
    /// and waits for a further door click before paying CREDITOS to the meter.
    /// </summary>
    public IEnumerator EMPEZAR_12(int demon_e)
    {
        TX_CURRENT.tint = new Color(1, 1, 1, 1);
        TX_CURRENT.RenderText();
        billetes_GO[2].SetActive(false);
        ESPADA.ganado = 0;
        ESPADA.TX_ESPADA.MI_SetText("TITULO","");
        MOSTRAR(true);
        REPARTO_HYDRA();
        PANTALLA_LED.color = new Color(0, 0, 0, 0);
        DEMON = demon_e;
        TX_WINER_11.MI_SetText("GENERAL","0");
        TX_PICK.MI_SetText("GENERAL", "0");
        CREDITOS = 0;
        ENBONUS = true;
        NIVEL = 0;
        // Outside variant 11, level 0 gives the three doors a rotation of 3, 4 and 5, which
        // MOSTRARPUERTA copies into PICKER as the swing count.
        REPARTO_PREMIOS(NIVEL);
        GAMEOVER = false;
        billetes_GO[0].SetActive(true);
        yield return new WaitForSeconds(2f);        
        yield return StartCoroutine(ocultar_text12());
        billetes_GO[0].SetActive(false);
        yield return new WaitForSeconds(.5f);
        billetes_GO[1].SetActive(true);
        SONIDO.SONAR(68);
        SELECT = 0;
        yield return StartCoroutine(mostrar_puerta());
        yield return new WaitForSeconds(1f);
        // Polls until click() sets SELECT; in variant 12 only the first door click is accepted.
        while (SELECT == 0)
        {
            yield return new WaitForSeconds(.01f);
        }
        // Waits for the full reveal, including MOSTRARTODOS, before moving on.
        yield return MOSTRARPUERTA(SELECT);
        SONIDO.CHANGE_MUSIC(4);
        // Clearing ESPERAR is what allows ANIMAR_ESPADA to accept head clicks; the door click left
        // it set.
        ESPERAR = false;
        yield return StartCoroutine(ocultar_puerta());
        billetes_GO[1].SetActive(false);
        yield return new WaitForSeconds(.5f);
        billetes_GO[2].SetActive(true);
        // CREDITOS now builds up from head swings. In this class only another PUERTA_ click sets
        // SELECT, so that click closes the heads screen.
        SELECT = 0;
        yield return new WaitForSeconds(2f);
        while (SELECT == 0)
        {
            yield return new WaitForSeconds(.1f);
        }
        SONIDO.CHANGE_MUSIC(0);
        SONIDO.SONAR(69);
        yield return new WaitForSeconds(4);
        billetes_GO[2].SetActive(false);
        // The meter animation runs on its own; tournament points are added at once from the same
        // unscaled CREDITOS.
        StartCoroutine(MECANIC_SLOT.ANIMARMARCADOR_REAL(CREDITOS));
        MECANIC_SLOT.PUNTOS_TORNEO = MECANIC_SLOT.PUNTOS_TORNEO + MECANIC_SLOT.SUMARPUNTOSTORNEO(CREDITOS);
        ENBONUS = false;
    }
    /// <summary>
    /// Runs the door ladder. It re-deals and waits for a pick on each pass, and the reveal adds
    /// that door's digit to CREDITOS. The loop ends on a zero door or after the level-6 deal; for
    /// example, wins of 2, 2, 5, 6, 4 and 8 end the round with 27 base credits.
    /// </summary>
    public IEnumerator EMPEZAR_11(int demon_e)
    {
        DEMON = demon_e;
        TX_WINER_11.MI_SetText("GENERAL", "0");
        PICKER = 0;
        SONIDO.CHANGE_MUSIC(3);
        PANTALLA_LED_R.color = new Color(1, 1, 1, 0);
        PANTALLA_LED_L.color = new Color(1, 0, 0, 0);
        CREDITOS = 0;
        ENBONUS = true;
        NIVEL = 0;
        GAMEOVER = false;
        // Flashes the prompt screen once before the first pick; MOSTRARTODOS repeats it before
        // each later pick.
        yield return StartCoroutine(CHOOSEWINDOWS());
        while (!GAMEOVER) {
            // Deals for the current NIVEL. In variant 11, MOSTRARPUERTA has already dealt the next
            // level after a win, so this draws a fresh rotation of the same pattern.
            REPARTO_PREMIOS(NIVEL);
            // Counts picks made, which MOSTRARTODOS compares against 6 before showing the prompt
            // again.
            PICKER++;        
            SELECT = 0;
            while (SELECT == 0)
            {
                yield return new WaitForSeconds(.1f);
            }
            yield return MOSTRARPUERTA(SELECT);
            ESPERAR = false;
            SELECT = 0;
        }
        yield return new WaitForSeconds(.5f);
        StartCoroutine(MECANIC_SLOT.ANIMARMARCADOR_REAL(CREDITOS));
        MECANIC_SLOT.PUNTOS_TORNEO = MECANIC_SLOT.PUNTOS_TORNEO + MECANIC_SLOT.SUMARPUNTOSTORNEO(CREDITOS);
        ENBONUS = false;
    }
    /// <summary>
    /// Reveals door NPUERTA (1-based). A zero digit ends the round with the game-over fades.
    /// Otherwise variant 11 adds the digit to CREDITOS and deals the next level, while other
    /// variants set it as the number of head swings.
    /// </summary>
    public IEnumerator MOSTRARPUERTA(int NPUERTA)
    {
        yield return new WaitForSeconds(.2f);
        // The digit was dealt before the click, so the result is fixed at the moment the door is
        // chosen.
        if (PREMIOS_11[NPUERTA - 1] == 0)
        {
            if (MAQUINA == 11)
            {
                PUERTAS[NPUERTA - 1].SetActive(true);
                GAMEOVER_11[NPUERTA - 1].enabled = true;               
                SONIDO.SONAR(61);    
                SONIDO.SONAR(64);
            }
            TX_PUERTAS[NPUERTA - 1].MI_SetText("GENERAL2", "THE END");
            GAMEOVER = true;
            // GAMEOVER is set before the other doors are shown, so MOSTRARTODOS does not show the
            // prompt again.
            yield return StartCoroutine(GAMEOVER2());
            yield return new WaitForSeconds(.5f);
            yield return MOSTRARTODOS(NPUERTA);
            SONIDO.CHANGE_MUSIC(0);
        }
        else
        {
            if (MAQUINA == 11)
            {
                SONIDO.SONAR(61);
                SONIDO.SONAR(63);
                PREMIO_11[NPUERTA - 1].enabled = true;                
                PUERTAS[NPUERTA - 1].SetActive(true);
                // Base credits are added unscaled; only the two texts below multiply by DEMON.
                CREDITOS = CREDITOS + PREMIOS_11[NPUERTA - 1];
                TX_PUERTAS[NPUERTA - 1].MI_SetText("GENERAL2", (PREMIOS_11[NPUERTA - 1] * DEMON).ToString("n0"));
                TX_WINER_11.MI_SetText("GENERAL", ((CREDITOS) * DEMON).ToString("n0"));
                yield return new WaitForSeconds(1f);
                yield return MOSTRARTODOS(NPUERTA);
                // Moves up one level before returning; reaching level 6 sets GAMEOVER inside
                // REPARTO_PREMIOS.
                REPARTO_PREMIOS(++NIVEL);
            }
            else
            {
                // The digit replaces PICKER; it does not add to it. This is the number of head
                // swings ANIMAR_ESPADA will allow.
                PICKER = PREMIOS_11[NPUERTA - 1];
                TX_PUERTAS[NPUERTA - 1].MI_SetText("BONUS", ""+PREMIOS_11[NPUERTA - 1].ToString("n0"));
                TX_PICK.MI_SetText("GENERAL", "" + PICKER);
                SONIDO.SONAR(73);
                yield return new WaitForSeconds(1f);
                yield return MOSTRARTODOS(NPUERTA);
            }
        }
    }
    /// <summary>
    /// Shows what was behind every door not picked, dimmed, at 0.1 s per door. It waits 1.5 s, then
    /// resets all doors, and in variant 11 shows the prompt when the round goes on.
    /// </summary>
    private IEnumerator MOSTRARTODOS(int NPUERTA)
    {
        for (int i = 0; i < TX_PUERTAS.Length; i++)
        {
            if (NPUERTA - 1 != i)
            {
                // Both arrays must be at least as long as TX_PUERTAS, because they are indexed in
                // step with it.
                if (PREMIOS_11[i] == 0)
                {
                    PUERTAS[i].SetActive(true);
                    GAMEOVER_11[i].enabled = true;
                    GAMEOVER_11[i].color = new Color(1, 1, 1,0.3f);
                    TX_PUERTAS[i].tint.a = 0.5f;
                    TX_PUERTAS[i].MI_SetText("GENERAL2", "THE END");
                }
                else
                {
                    TX_PUERTAS[i].tint.a = 0.5f;
                    if (MAQUINA == 11)
                    {
                        PREMIO_11[i].enabled = true;
                        PREMIO_11[i].color = new Color(1, 1, 1, 0.3f);
                        PUERTAS[i].SetActive(true);
                        TX_PUERTAS[i].MI_SetText("GENERAL2", (PREMIOS_11[i] * DEMON).ToString("n0"));
                    }
                    else {
                        TX_PUERTAS[i].MI_SetText("BONUS", "" + PREMIOS_11[i].ToString("n0"));
                    }
                }
                if (MAQUINA == 11)
                {
                    SONIDO.SONAR(61);
                }
                yield return new WaitForSeconds(.1f);
            }
        }
        yield return new WaitForSeconds(1.5f);
        if (MAQUINA == 11)
        {
            SONIDO.SONAR(62);
        }
        // Restores full tint and clears each door's text; variant 11 also hides its door objects
        // and resets the sprite colours for the next level.
        for (int i = 0; i < TX_PUERTAS.Length; i++)
        {
            TX_PUERTAS[i].tint.a = 1f;
            TX_PUERTAS[i].MI_SetText("TITULO", "");            
            if (MAQUINA == 11)
            {
                PUERTAS[i].SetActive(false);
                GAMEOVER_11[i].enabled = false;
                PREMIO_11[i].enabled = false;
                PREMIO_11[i].color = new Color(1, 1, 1, 1);
                GAMEOVER_11[i].color = new Color(1, 1, 1,1);                
            }
        }
        // The prompt is shown only while the round goes on and fewer than six picks have been
        // made.
        if (MAQUINA == 11 && !GAMEOVER && PICKER < 6)
        {
            yield return StartCoroutine(CHOOSEWINDOWS());
        }
    }
    /// <summary>
    /// Fades the white right LED in linearly and the red left LED along curvared, one step every
    /// 0.03 s, about 0.6 s in all.
    /// </summary>
    public IEnumerator GAMEOVER2()
    {
        {
            for (float f = 0.0f; f <= 1.0f;)
            {
                yield return new WaitForSeconds(0.03f);
                f += 0.05f;
                PANTALLA_LED_R.color = new Color(1, 1, 1, f);
                PANTALLA_LED_L.color = new Color(1, 0, 0, curvared.Evaluate(f));
            }
        }
    }
    /// <summary>
    /// Flashes the main LED white: it fades in over about 0.6 s, holds for 1 s, then fades out over
    /// the same time.
    /// </summary>
    public IEnumerator CHOOSEWINDOWS()
    {
        for (float f = 0.0f; f <= 1.0f;)
        {
            yield return new WaitForSeconds(0.03f);
            f += 0.05f;
            PANTALLA_LED.color = new Color(1, 1, 1, f);
        }
        yield return new WaitForSeconds(1f);
        for (float f = 1.0f; f >= 0.0f;)
        {
            yield return new WaitForSeconds(0.03f);
            f -= 0.05f;
            PANTALLA_LED.color = new Color(1, 1, 1, f);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        { //if left button pressed...
            click();
        }
    }
    /// <summary>
    /// Finds the 2D collider under the mouse and sends the click by tag or by exact object name; a
    /// click on empty space does nothing.
    /// </summary>
    void click()
    {
        // A zero-length ray returns only a collider that contains the start point.
        RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
        if (hitInfo.collider != null)
        {
            if (hitInfo.collider.gameObject.tag == "split")
            {
                // Tagged objects carry their data in the name: "HYDRACABEZA_7" gives head ID 7,
                // which must be a valid index into bonus_premio.
                string[] split = hitInfo.collider.gameObject.name.Split(new string[] { "_" }, System.StringSplitOptions.None);
                switch (split[0])
                {
                    case "HYDRACABEZA":
                        StartCoroutine(ANIMAR_ESPADA(int.Parse(split[1]), hitInfo.collider.gameObject));
                        break;
                }
            }
            else
            {
                switch (hitInfo.collider.gameObject.name)
                {
                    case "TAKE_OFFER":
                        // Accepting sets STOP, which ends the PASO_4 waiting loop before PASO_5
                        // runs.
                        if (ESPERANDO)
                        {
                            ESPERANDO = false;
                            STOP = true;
                            StartCoroutine(ANIMAR_BONUS_PASO_5());
                            Debug.Log("BOTON_OK");
                        }
                        break;
                    case "TRY_AGAIN":
                        if (ESPERANDO)
                        {
                            ESPERANDO = false;
                            STOP = true;
                            // Each retry raises OFERTA and deals a new offer; at OFERTA 3 PASO_4
                            // pays out straight away, so no more choices are offered.
                            OFERTA = OFERTA + 1;
                            StartCoroutine(ANIMAR_BONUS_PASO_3(OFERTA));
                            Debug.Log("BOTON_NEXT");
                        }
                        break;
                    case "PUERTA_1":
                        // Variant 12 keeps only the first pick until the round resets SELECT; the
                        // other variants overwrite SELECT on every click.
                        if (MAQUINA == 12)
                        {
                            if(SELECT == 0) {
                                SELECT = 1;
                                ESPERAR = true;
                            }
                        }
                        else { 
                            SELECT = 1;
                            ESPERAR = true;
                        }
                        break;
                    case "PUERTA_2":
                        if (MAQUINA == 12)
                        {
                            if (SELECT == 0)
                            {
                                SELECT = 2;
                                ESPERAR = true;
                            }
                        }
                        else
                        {
                            SELECT = 2;
                            ESPERAR = true;
                        }
                        break;
                    case "PUERTA_3":
                        if (MAQUINA == 12)
                        {
                            if (SELECT == 0)
                            {
                                SELECT = 3;
                                ESPERAR = true;
                            }
                        }
                        else
                        {
                            SELECT = 3;
                            ESPERAR = true;
                        }
                        break;
                    case "PUERTA_4":
                        SELECT = 4;
                        ESPERAR = true;
                        break;
                    case "PUERTA_5":
                        SELECT = 5;
                        ESPERAR = true;
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Spends one swing on head ID. The ESPERAR guard drops clicks while a swing is animating, and
    /// nothing happens once PICKER reaches 0. For example, with 5 swings the most the shuffled
    /// heads can give is 10+8+6+6+4 = 34 base credits.
    /// </summary>
    public IEnumerator ANIMAR_ESPADA(int ID,GameObject cabeza)
    {
        Debug.Log("ANIMAR_ESPADA"+ ESPERAR);
        if (!ESPERAR && PICKER > 0)
        {
            SONIDO.SONAR(72);
            ESPERAR = true;
            PICKER--;
            // The prize is added unscaled, and the ESPADAZO display uses the DEMON-scaled value.
            CREDITOS = CREDITOS + int.Parse(bonus_premio[ID].ToString());
            TX_PICK.MI_SetText("GENERAL", "" + PICKER);
            Debug.Log("bonus_premio" + bonus_premio[ID]);
            yield return StartCoroutine(ESPADA.ESPADAZO(bonus_premio[ID] * DEMON, cabeza, TX_WINER_11));
            ESPERAR = false;
        }
    }
    public void MOSTRAR(bool modo)
    {
        Debug.Log("MOSTRAR");
        GO_TODO.gameObject.SetActive(modo);
    }
    /// <summary>
    /// Flips DOLARES after a short delay of about 28 waits of 0.005 s. CAMBIANDO makes a second
    /// call during the delay do nothing.
    /// </summary>
    public IEnumerator CAMBIAR()
    {
        if (!CAMBIANDO)
        {
            CAMBIANDO = true;    
            if (DOLARES)
            {
                for (float v = 1f; v >= 0; v -= 0.036f)
                {
                    yield return new WaitForSeconds(0.005f);
                }
                DOLARES = false;
            }
            else
            {
                for (float v = 0f; v <= 1f; v += 0.036f)
                {                    
                    yield return new WaitForSeconds(0.005f);
                }
                DOLARES = true;
            }
            CAMBIANDO = false;
        }
    }
    /// <summary>
    /// Alternates the main LED between sprites A and B, C times, at 0.4 s per cycle; PASO_1's call
    /// runs for 2.4 s.
    /// </summary>
    public IEnumerator INTERCALAR(int A, int B, int C)
    {
        for (int i = 0; i < C; i++)
        {
            PANTALLA_LED.sprite = S_LED[A];
            yield return new WaitForSeconds(.2f);
            PANTALLA_LED.sprite = S_LED[B];
            yield return new WaitForSeconds(.2f);
        }
    }
    /// <summary>
    /// Opens the offer round. It scales later displays by demon_e, hides all ten notes and runs
    /// eight loops of the chase pattern of 0.35 s each. It then lights the notes in a final sweep
    /// and hands over to PASO_2.
    /// </summary>
    public IEnumerator ANIMAR_BONUS_PASO_1(int demon_e)
    {
        ENBONUS = true;        
        // Started, not waited on, so the toggle runs alongside the chase animation.
        if (!DOLARES)
        {
            StartCoroutine(CAMBIAR());            
        }
        StartCoroutine(SONIDO.CHANGE_MUSIC2(1,4));
        ANIMA_DOLAR.SetActive(true);
        DEMON = demon_e;
        // Runs at the same time as the chase below.
        StartCoroutine(INTERCALAR(0, 13, 6));
        Debug.Log("PASO 1");
        billetes_GO[0].SetActive(false);
        billetes_GO[1].SetActive(false);
        billetes_GO[2].SetActive(false);
        billetes_GO[3].SetActive(false);
        billetes_GO[4].SetActive(false);
        billetes_GO[5].SetActive(false);
        billetes_GO[6].SetActive(false);
        billetes_GO[7].SetActive(false);
        billetes_GO[8].SetActive(false);
        billetes_GO[9].SetActive(false);
        for (int i = 0; i < 8; i++)
        {
            billetes_GO[6].SetActive(false);
            billetes_GO[0].SetActive(false);
            yield return new WaitForSeconds(0.05f);
            billetes_GO[3].SetActive(false);
            billetes_GO[8].SetActive(true);
            yield return new WaitForSeconds(0.05f);
            billetes_GO[5].SetActive(true);
            yield return new WaitForSeconds(0.05f);
            billetes_GO[2].SetActive(true);
            billetes_GO[8].SetActive(false);
            billetes_GO[7].SetActive(true);
            yield return new WaitForSeconds(0.05f);
            billetes_GO[5].SetActive(false);
            billetes_GO[7].SetActive(false);
            billetes_GO[4].SetActive(true);
            billetes_GO[9].SetActive(true);
            yield return new WaitForSeconds(0.05f);
            billetes_GO[0].SetActive(true);
            billetes_GO[2].SetActive(false);
            billetes_GO[4].SetActive(false);
            billetes_GO[1].SetActive(true);
            billetes_GO[9].SetActive(false);
            billetes_GO[6].SetActive(true);
            yield return new WaitForSeconds(0.05f);
            billetes_GO[1].SetActive(false);
            billetes_GO[3].SetActive(true);
            yield return new WaitForSeconds(0.05f);
        }
        billetes_GO[6].SetActive(false);

        billetes_GO[0].SetActive(false);
        billetes_GO[3].SetActive(false);
        yield return new WaitForSeconds(0.05f);
        billetes_GO[8].SetActive(true);
        yield return new WaitForSeconds(0.05f);
        billetes_GO[5].SetActive(true);
        yield return new WaitForSeconds(0.05f);
        billetes_GO[2].SetActive(true);
        billetes_GO[7].SetActive(true);
        yield return new WaitForSeconds(0.05f);
        billetes_GO[4].SetActive(true);
        billetes_GO[9].SetActive(true);
        yield return new WaitForSeconds(0.05f);
        billetes_GO[0].SetActive(true);
        billetes_GO[1].SetActive(true);
        billetes_GO[6].SetActive(true);
        yield return new WaitForSeconds(0.05f);
        billetes_GO[3].SetActive(true);
        yield return new WaitForSeconds(0.05f);
        // Started as a new coroutine, so this one ends here.
        StartCoroutine(ANIMAR_BONUS_PASO_2());
    }
    /// <summary>
    /// Lights all notes and blinks the LED between two sprites five times (1.5 s), then deals the
    /// first offer with OFERTA at 0.
    /// </summary>
    private IEnumerator ANIMAR_BONUS_PASO_2()
    {
        Debug.Log("PASO 2");
        billetes_GO[0].SetActive(true);
        billetes_GO[1].SetActive(true);
        billetes_GO[2].SetActive(true);
        billetes_GO[3].SetActive(true);
        billetes_GO[4].SetActive(true);
        billetes_GO[5].SetActive(true);
        billetes_GO[6].SetActive(true);
        billetes_GO[7].SetActive(true);
        billetes_GO[8].SetActive(true);
        billetes_GO[9].SetActive(true);
        yield return new WaitForSeconds(.1f);
        ANIMA_DOLAR.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            Debug.Log("PASO 2/" + i);
            PANTALLA_LED.sprite = S_LED[2];
            yield return new WaitForSeconds(.15f);
            PANTALLA_LED.sprite = S_LED[3];
            yield return new WaitForSeconds(.15f);
        }
        OFERTA = 0;
        StartCoroutine(ANIMAR_BONUS_PASO_3(0));
    }
    /// <summary>
    /// Deals one offer. On a retry it first sweeps all notes back on; then it hides them and shows
    /// the LED sprite for this offer. It draws 2 to 4 notes by the weighted tables and reveals the
    /// chosen ones in index order, one every 0.75 s with rising tones.
    /// </summary>
    private IEnumerator ANIMAR_BONUS_PASO_3(int oferta)
    {         
        OFERTA = oferta;
        Debug.Log("PASO 3");
        if (OFERTA != 0)
        {
            SONIDO.SONAR(34);
            botones_GO[0].SetActive(false);
            botones_GO[1].SetActive(false);
            PANTALLA_LED_R.sprite = null;
            PANTALLA_LED_L.sprite = null;
            yield return new WaitForSeconds(.03f);
            billetes_GO[8].SetActive(true);
            yield return new WaitForSeconds(.03f);
            billetes_GO[5].SetActive(true);
            yield return new WaitForSeconds(.03f);
            billetes_GO[2].SetActive(true);
            billetes_GO[7].SetActive(true);
            yield return new WaitForSeconds(.03f);
            billetes_GO[4].SetActive(true);
            billetes_GO[9].SetActive(true);
            yield return new WaitForSeconds(.03f);
            billetes_GO[0].SetActive(true);
            billetes_GO[1].SetActive(true);
            billetes_GO[6].SetActive(true);
            yield return new WaitForSeconds(.03f);
            billetes_GO[3].SetActive(true);
            yield return new WaitForSeconds(.15f);
        }
        billetes_GO[0].SetActive(false);
        billetes_GO[1].SetActive(false);
        billetes_GO[2].SetActive(false);
        billetes_GO[3].SetActive(false);
        billetes_GO[4].SetActive(false);
        billetes_GO[5].SetActive(false);
        billetes_GO[6].SetActive(false);
        billetes_GO[7].SetActive(false);
        billetes_GO[8].SetActive(false);
        billetes_GO[9].SetActive(false);
        // Sprite indexes 4 to 7 cover offers 0 to 3, so S_LED needs at least eight entries from
        // index 4.
        PANTALLA_LED.sprite = S_LED[4 + oferta];
        yield return new WaitForSeconds(1f);
        // Clears any STOP left from the previous answer, so the next PASO_4 loop can wait again.
        STOP = false;
        multi_bet = 0;
        multi_num = 0;
        int RandomS = Random.Range(1, 101);
        // Rolls 1..100: above 82 draws 4 notes (18 in 100), 36 to 82 draws 3 (47 in 100), and
        // anything lower draws 2 (35 in 100).
        int n_billetes = (RandomS > 82) ? 4 : ((RandomS > 35) ? 3 : 2);
        multi_num = (oferta - 3) * -1;
        bool[] billetes_select = new bool[10];
        billetes_select[0] = false;
        billetes_select[1] = false;
        billetes_select[2] = false;
        billetes_select[3] = false;
        billetes_select[4] = false;
        billetes_select[5] = false;
        billetes_select[6] = false;
        billetes_select[7] = false;
        billetes_select[8] = false;
        billetes_select[9] = false;
        int i = 0;
        // Goes round the visit order, giving each untaken note one roll per lap until n_billetes
        // reach zero. It ends because every threshold in Start's table is above 1.
        while (n_billetes != 0)
        {
            if (!billetes_select[int_orden[i]])
            {
                RandomS = Random.Range(1, 101);
                // The first note visited is 1, with threshold 30: a roll of 1 to 29 takes it and
                // adds 2 to multi_bet.
                if (RandomS < int_rand[int_orden[i]])
                {
                    multi_bet = multi_bet + multiplicador[int_orden[i]];
                    n_billetes--;
                    billetes_select[int_orden[i]] = true;
                }
            }
            i++;
            i = i % 10;
        }
        SONIDO.SONAR(36);
        yield return new WaitForSeconds(.75f);
        PASO = 0;
        // Reveals follow note index and not draw order; PASO counts only the notes shown.
        for (int M = 0; M < 10; M++)
        {
            if (billetes_select[M])
            {
                SONIDO.SONAR_TONO(35, 1f, PASO, 0.05f);
                PASO = PASO + 1;
                billetes_GO[M].SetActive(true);
                yield return new WaitForSeconds(.75f);
            }
        }
        yield return new WaitForSeconds(.25f);
        yield return new WaitForSeconds(.4f);
        StartCoroutine(ANIMAR_BONUS_PASO_4());
    }
    /// <summary>
    /// Maps a note multiplier to a tone pitch, lower for larger values: 2 gives 1.05 and 200 gives
    /// 0.8, and any value not listed gives 1.
    /// </summary>
    private float picth(int multi)
    {
        switch (multi)
        {
            case 2: return 1.05f;
            case 3: return 1f;
            case 5: return 0.95f;
            case 10: return 0.9f;
            case 25: return 0.85f;
            case 200: return 0.8f;
            default: return 1f;
        }
    }
    /// <summary>
    /// Shows the offer and blinks the TAKE_OFFER and TRY_AGAIN buttons every 0.25 s until a click
    /// sets STOP. From the eighth blink on, the offer texts are cleared and the side LEDs flash. At
    /// OFERTA 3 there is no choice and the offer is paid at once.
    /// </summary>
    private IEnumerator ANIMAR_BONUS_PASO_4()
    {
        if (OFERTA == 3)
        {
            TX_LEFT.MI_SetText("", "");
            TX_CURRENT.MI_SetText("", "");
            StartCoroutine(ANIMAR_BONUS_PASO_5());
        }
        else
        {
            PANTALLA_LED.sprite = S_LED[8];
            TX_LEFT.MI_SetNumber("BONUS_10", multi_num);
            TX_CURRENT.MI_SetText("BONUS_10", "$" + (DEMON * multi_bet).ToString("n0"));
            yield return new WaitForSeconds(1f);
            // From here the two offer buttons in click() are live.
            ESPERANDO = true;
            // Only STOP ends this loop; the counter just times the blink changes.
            for (int i = 0; i >= 0; i++)
            {
                if (i == 7)
                {
                    PANTALLA_LED.sprite = S_LED[10];
                    TX_LEFT.MI_SetText("", "");
                    TX_CURRENT.MI_SetText("", "");
                }
                // STOP is checked after each wait, so a click takes effect within a quarter
                // second.
                if (STOP)
                {
                    break;
                }
                botones_GO[0].SetActive(false);
                botones_GO[1].SetActive(false);
                if (i >= 7)
                {
                    PANTALLA_LED_R.sprite = S_LED[9];
                    PANTALLA_LED_L.sprite = S_LED[9];
                }
                yield return new WaitForSeconds(.25f);
                if (STOP)
                {
                    break;
                }
                botones_GO[0].SetActive(true);
                botones_GO[1].SetActive(true);
                if (i > 5)
                {
                    PANTALLA_LED_R.sprite = null;
                    PANTALLA_LED_L.sprite = null;
                }
                yield return new WaitForSeconds(.25f);
            }
            // Clears everything the loop may have left lit, whichever half of a blink it stopped
            // in.
            TX_LEFT.MI_SetText("", "");
            TX_CURRENT.MI_SetText("", "");
            botones_GO[0].SetActive(false);
            botones_GO[1].SetActive(false);
            PANTALLA_LED_R.sprite = null;
            PANTALLA_LED_L.sprite = null;
        }
    }
    /// <summary>
    /// Pays the accepted offer. It shows the DEMON-scaled total for 3 s, lights all notes, and then
    /// sends multi_bet unscaled to the meter and tournament points. It clears ENBONUS and restores
    /// the base music.
    /// </summary>
    private IEnumerator ANIMAR_BONUS_PASO_5()
    {     
        PANTALLA_LED.sprite = S_LED[11];
        SONIDO.SONAR(40);
        TX_FINAL.MI_SetText("BONUS_10", "$" + (DEMON * multi_bet).ToString("n0"));
        yield return new WaitForSeconds(3f);
        TX_FINAL.MI_SetText("", "");
        billetes_GO[0].SetActive(true);
        billetes_GO[1].SetActive(true);
        billetes_GO[2].SetActive(true);
        billetes_GO[3].SetActive(true);
        billetes_GO[4].SetActive(true);
        billetes_GO[5].SetActive(true);
        billetes_GO[6].SetActive(true);
        billetes_GO[7].SetActive(true);
        billetes_GO[8].SetActive(true);
        billetes_GO[9].SetActive(true);
        PANTALLA_LED.sprite = S_LED[1];
        yield return new WaitForSeconds(.5f);
        StartCoroutine(MECANIC_SLOT.ANIMARMARCADOR_REAL(multi_bet));
        MECANIC_SLOT.PUNTOS_TORNEO = MECANIC_SLOT.PUNTOS_TORNEO + MECANIC_SLOT.SUMARPUNTOSTORNEO(multi_bet);
        ENBONUS = false;
        SONIDO.CHANGE_MUSIC(0);
        yield return new WaitForSeconds(1f);
    }
}
