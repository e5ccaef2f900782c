/*
 * Animates one slot-machine reel in one of two modes, chosen by TIPO_REEL. Mode 1 turns a 3D drum
 * by Euler angle and moves symbol slots to the far side of it. Any other value scrolls REELS
 * downward and moves each of four symbol quads 12 units up once it has passed. Both modes pick
 * filler symbols by weighted random draw from a running-total table. PRELOAD, then LOAD for every
 * symbol, must run before a spin so that table is ready. Start reads the stop count, which TENSION
 * can lengthen and V_DETENER can cut short, and callers poll B_PARADO to learn when the reel has
 * settled.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;

public class REEL_CS : MonoBehaviour
{
    //SCRIPTS
    public TIMEAPP TIMEAPP;

    //VARIABLES
    public int TIPO_REEL = 0; // 0 normal 1 respin
    public int ID = 0;
    public int REEL_ID = 0;
    public MECANIC_SLOT MECANIC;
    public Material[] SYMBOLOS_MATERIAL;
    public Sprite[] SYMBOLOS_SPRITE;
    public Material[] SYMBOLOS_MESH;
    /// <summary>
    /// Running totals of symbol weights filled by LOAD: weights 5, 3 and 2 give {5, 8, 10}, and
    /// FREC_MAX ends at 10, so a draw in [0, 10) picks entry 1 when it is 5, 6 or 7.
    /// </summary>
    public int[] SYMBOLOS_FREC;
    /// <summary>
    /// Gets the slot index that took the last forced symbol, and goes back to -1 when a spin
    /// starts.
    /// </summary>
    private int ACABOSE = -1;
    public AnimationCurve CURVE_VIBREO;
    public AnimationCurve CURVE_REBOTE;
    public AnimationCurve CURVE_REBOTE_INICIO;
    public float VELOCIDAD_STATIC = 0;
    public float VELOCIDAD = 0;
    /// <summary>
    /// Height of REELS when a digital spin starts, which the downward scroll offset is measured
    /// from.
    /// </summary>
    public float POSICIONREELACTIAL = 0f;
    public float LAPSUS_STATIC = 0f;
    public float LAPSUS = 0f;
    public bool REBOTE_BOO = false;
    public int STOP_EN_STATIC = 0;
    public int STOP_EN = 0;
    public int STOP_EN_FIJO = 0;
    /// <summary>
    /// Counts symbol steps in a spin. Each spin starts from VUELTAS % 2, so the parity left by the
    /// last spin carries over.
    /// </summary>
    public int VUELTAS = 0;
    public int VUELTAS_DETENER = 0;
    public bool PARAR = false;
    public bool PARADO = false;
    public bool DETENER = false;
    public bool PARANDODETENER = false;
    public bool NOTENSIONAR = false;
    public SpriteRenderer FONDO_REEL;
    public GameObject GO_CRISTAL;
    public GameObject GO_CRISTAL_EMOCION;
    public bool B_EMOCIONAR = false;
    public GameObject GO_FONDO;
    public GameObject REELS;
    public GameObject REELS_move;
    public GameObject[] SYMBOL;
    public GameObject[] SYMBOL_LUZ;
    public SpriteRenderer[] SYMBOL_LUZ_SR;
    public Vector3 POSICION_STATIC;
    /// <summary>
    /// Drum angle in units of 22.5 degrees, so 16 units make a full turn. The starting value of 12
    /// is 270 degrees.
    /// </summary>
    private float TEMP_X = 0;
    public MeshRenderer[] SYMBOL_MESH;
    private Vector3 TEMP_SYMBOL;
    /// <summary>
    /// Index of the next symbol slot to recycle, used modulo 4. Start sets it to -2 for the digital
    /// reel, which DIGITAL_MULTI turns into 0, and to 3 for the drum.
    /// </summary>
    public int POSICION = 0;
    /// <summary>
    /// Drum step threshold: a step happens once TEMP_X has fallen to resta - 1, and resta then
    /// drops by one, so there is one step per 22.5 degrees.
    /// </summary>
    private float resta = 0;
    private int FREC_MAX = 0;
    /// <summary>
    /// Amount added to the digital tick counter on each tick. A step happens every 10, so 2 gives a
    /// step every 5 ticks and 5 gives one every 2 ticks.
    /// </summary>
    private int pulsacion_Static = 0;
    private bool ABAJOSTATIC = false;
    /// <summary>
    /// Keeps VIBREO looping. RODAR_MULTI sets it before starting VIBREO and clears it after the
    /// reel stops.
    /// </summary>
    private bool VIBRAR = false;
    public SpriteCollection ALTAS_COMUN;
    private int iluminar = -1;

    public Color color1;
    public Color color2;
    public Color color_DEFECTO;

    /// <summary>
    /// Coroutine that flashes the reel background until NO_EMOCIONAR clears B_EMOCIONAR. It then
    /// restores color_DEFECTO and hides the emotion glass. Machines 5 and 9 wait once and return
    /// without flashing.
    /// </summary>
    public IEnumerator EMOCIONAR()
    {
        if (ID == 5 || ID == 9)
        {
            yield return new WaitForSeconds(0.001f);
        }
        else
        {
            B_EMOCIONAR = true;
            GO_CRISTAL_EMOCION.SetActive(true);
            while (B_EMOCIONAR)
            {
                yield return new WaitForSeconds(0.001f);
                // PingPong over Time.time * 6 runs from color1 to color2 and back every third of a
                // second. CARGAR_COLOR_REEL changes color2 between flashes.
                FONDO_REEL.color = Color.Lerp(color1, color2, Mathf.PingPong(Time.time * 6, 1));
            }

            FONDO_REEL.color = color_DEFECTO;
            GO_CRISTAL_EMOCION.SetActive(false);
        }
    }


    /// <summary>
    /// Only clears the flag. The running EMOCIONAR loop notices on its next wait and does the
    /// restore itself.
    /// </summary>
    public void NO_EMOCIONAR()
    {
        B_EMOCIONAR = false;
    }




    //INICIAR
    public void Start()
    {
        LAPSUS_STATIC = 0.005f;
        // Both lookups need scene objects named MAQ and TIMESCALE. Without them the reel has no
        // MECANIC or TIMEAPP, and spins fail.
        MECANIC = GameObject.Find("MAQ").GetComponent<MECANIC_SLOT>();
        TIMEAPP = GameObject.Find("TIMESCALE").GetComponent("TIMEAPP") as TIMEAPP;
        // The reel index is the text after the first underscore in the object's name, so "REEL_2"
        // gives 2. A name without an underscore and a number after it throws here.
        string[] temp = name.Split(new string[] { "_" }, System.StringSplitOptions.None);
        REEL_ID = int.Parse(temp[1]);
        ID = ObscuredPrefs.GetInt("MAQ");
        // For these machine IDs the glass, emotion glass and background get a fixed local position
        // and scale, shifted down and squashed a little.
        if (ID == 3 || ID == 7 || ID == 8 || ID == 11 || ID == 12 || ID == 13 || ID == 14)
        {
            GO_CRISTAL.transform.localPosition = new Vector3(0, -0.097f, -3f);
            GO_CRISTAL.transform.localScale = new Vector3(1.354f, (1.175f), 1.354f);
            GO_CRISTAL_EMOCION.transform.localPosition = new Vector3(0, -0.097f, -3f);
            GO_CRISTAL_EMOCION.transform.localScale = new Vector3(1.354f, (1.175f), 1.354f);
            GO_FONDO.transform.localPosition = new Vector3(0, -0.064f, 1f);
            GO_FONDO.transform.localScale = new Vector3(1, 0.87f, 1);
        }


        

        ALTAS_COMUN = new SpriteCollection("ATLAS/comun-03");

        if (TIPO_REEL == 1)
        {
            if (this.TIMEAPP.multiplicadorrell < 1.5f)
            {
                // Drum stop counts grow with the reel index so the reels stop left to right. At a
                // multiplier below 1.5, reel 2 stops at 48 steps, otherwise at 14 + 12 = 26.
                STOP_EN_STATIC = 24 + (REEL_ID * 12);
            }
            else
            {
                STOP_EN_STATIC = Mathf.RoundToInt(14 + (REEL_ID * 6));
            }

            // With three or four reels, the first reel gets one background and the middle reel
            // another. Reels 2 and 3 reuse the first sprite mirrored with flipX.
            if (ObscuredPrefs.GetInt("REELS") == 3)
            {
                if (REEL_ID == 0)
                {
                    FONDO_REEL.sprite = ALTAS_COMUN.GetSprite("reel02");
                }
                if (REEL_ID == 1)
                {
                    FONDO_REEL.sprite = ALTAS_COMUN.GetSprite("reel01");
                }
                if (REEL_ID == 2)
                {
                    FONDO_REEL.sprite = ALTAS_COMUN.GetSprite("reel02");
                    FONDO_REEL.flipX = true;
                }
            }
            if (ObscuredPrefs.GetInt("REELS") == 4)
            {
                if (REEL_ID == 0)
                {
                    FONDO_REEL.sprite = ALTAS_COMUN.GetSprite("reel02");
                }
                if (REEL_ID == 1)
                {
                    FONDO_REEL.sprite = ALTAS_COMUN.GetSprite("reel01");
                }
                if (REEL_ID == 2)
                {
                    FONDO_REEL.sprite = ALTAS_COMUN.GetSprite("reel02");
                    FONDO_REEL.flipX = true;
                }
                if (REEL_ID == 3)
                {
                    FONDO_REEL.sprite = ALTAS_COMUN.GetSprite("reel02");
                    FONDO_REEL.flipX = true;
                }
            }


             POSICION = 3;
        }
        else
        {
            POSICION = -2;
            if (this.TIMEAPP.multiplicadorrell < 1.5f)
            {
                // Digital reel 2 stops at 15 + 10 = 25 steps at the slow setting and at 25 + 14 =
                // 39 at the fast one. The fast one also advances 5 per tick instead of 2.
                STOP_EN_STATIC = Mathf.RoundToInt(15 + (REEL_ID * 5));
                pulsacion_Static = 2;
            }
            else
            {
                STOP_EN_STATIC = Mathf.RoundToInt(25 + (REEL_ID * 7));
                pulsacion_Static = 5;
            }
        }
        // VIBREO later shakes around and returns to this resting position. With five reels it
        // keeps its default value.
        if (ObscuredPrefs.GetInt("REELS") != 5)
        {
            POSICION_STATIC = REELS_move.gameObject.transform.localPosition;
        }
        resta = 12f;
        TEMP_X = 12f;
        // Per-reel horizontal nudge for the three highlight objects: +0.05 for reel 0 and -0.02
        // for reel 2. Every other reel index gets no nudge.
        float CORRECION = 0;
        switch (REEL_ID)
        {
            case 0:
                CORRECION = 0.05f;
                break;
            case 1:
                CORRECION = 0;
                break;
            case 2:
                CORRECION = -0.02f;
                break;
        }
        SYMBOL_LUZ[0].transform.localPosition = new Vector3(SYMBOL_LUZ[0].transform.localPosition.x + CORRECION, SYMBOL_LUZ[0].transform.localPosition.y, SYMBOL_LUZ[0].transform.localPosition.z);
        SYMBOL_LUZ[1].transform.localPosition = new Vector3(SYMBOL_LUZ[1].transform.localPosition.x + CORRECION, SYMBOL_LUZ[1].transform.localPosition.y, SYMBOL_LUZ[1].transform.localPosition.z);
        SYMBOL_LUZ[2].transform.localPosition = new Vector3(SYMBOL_LUZ[2].transform.localPosition.x + CORRECION, SYMBOL_LUZ[2].transform.localPosition.y, SYMBOL_LUZ[2].transform.localPosition.z);
    }



    //PRECARGA
    public void PRELOAD(int NUM)
    {
        // Allocates empty tables for NUM symbols and resets the weight total, so LOAD must be
        // called after this for each index from 0 to NUM - 1.
        FREC_MAX = 0;
        SYMBOLOS_MESH = new Material[NUM];
        SYMBOLOS_FREC = new int[NUM];
    }

    //CARGAR SYMBOLOS PARA RODAR
    public void LOAD(int ID, Material SYMBOL, int FREC, bool VIEW)
    {
        //AÑADIR SYMBOLOS
        SYMBOLOS_MESH[ID] = SYMBOL;
        // A hidden symbol gets weight 0, so its running total equals the one before it and the
        // random walk never lands on it, though it can still be forced by ID.
        if (!VIEW)
        {
            FREC = 0;
        }
        //AÑADIR FRECUENCIA
        SYMBOLOS_FREC[ID] = FREC_MAX + FREC;
        FREC_MAX = FREC_MAX + FREC;
    }

    //CARGAR COLOR REEL
    public void CARGAR_COLOR_REEL(Color REELCOLOR)
    {
        color2 = REELCOLOR;
    }

    //CARGAR MATERIALES PREVIAS
    public void CARGARPREVIASYMBOL(int id)
    {
        // Fills the four symbol slots before a spin. Slot 1 shows the given symbol unless id is
        // -1, and the other slots get weighted random symbols.
        for (int i = 0; i < 4; i++)
        {
            if (i == 1 && id != -1)
            {
                SYMBOL_MESH[i].material = SYMBOLOS_MESH[id];
            }
            else
            {
                int POST = 0;
                // Walks the running totals until the draw is below one, with POST counting the
                // entries passed. In {5, 8, 10}, a draw of 6 passes 5, stops at 8 and picks symbol
                // 1.
                int RND = UnityEngine.Random.Range(0, FREC_MAX);
                for (int j = 0; j < 99; j++)
                {
                    if (RND < SYMBOLOS_FREC[j])
                    {
                        j = 100;
                    }
                    else
                    {

                        if (POST < SYMBOLOS_FREC.Length)
                        {
                            POST++;
                        }
                        else
                        {
                            j = 100;
                        }
                    }
                }
                SYMBOL_MESH[i].material = SYMBOLOS_MESH[POST];
            }
        }
    }


    //TENSION GLOBAL
    public void TENSION(int reel)
    {
        // Stretches the spin to the base count plus reel, so 25 + 3 stops at 28. An early stop
        // already requested wins. Each spin resets these counts as it starts, so this works only
        // once the spin has begun.
        if (!DETENER)
        {
            STOP_EN_FIJO = STOP_EN_STATIC + reel;
            STOP_EN = STOP_EN_FIJO;
        }
    }

    //RODAR ITENSION
    public void GIRAR_MULTI_RESPIN(int[] ID_SYMBOL, int RATEINICIAL)
    {
        // Mode 1 runs the drum with the fixed respin count of 30. Any other mode does the same
        // digital spin as GIRAR_MULTI.
        if (TIPO_REEL == 1)
        {
            StartCoroutine(RODAR_MULTI(ID_SYMBOL, true));
        }
        else
        {
            SYMBOL_LUZ[0].SetActive(false);
            SYMBOL_LUZ[1].SetActive(false);
            SYMBOL_LUZ[2].SetActive(false);
            // Sends every symbol back to z = 1, undoing the forward z of -2.5 that MOSTRARCUADRADO
            // gives highlighted symbols.
            SYMBOL[0].transform.localPosition = new Vector3(SYMBOL[0].transform.localPosition.x, SYMBOL[0].transform.localPosition.y, 1);
            SYMBOL[1].transform.localPosition = new Vector3(SYMBOL[1].transform.localPosition.x, SYMBOL[1].transform.localPosition.y, 1);
            SYMBOL[2].transform.localPosition = new Vector3(SYMBOL[2].transform.localPosition.x, SYMBOL[2].transform.localPosition.y, 1);
            SYMBOL[3].transform.localPosition = new Vector3(SYMBOL[3].transform.localPosition.x, SYMBOL[3].transform.localPosition.y, 1);
            StartCoroutine(DIGITAL_MULTI(ID_SYMBOL, RATEINICIAL));
        }
    }

    /// <summary>
    /// Starts a spin for this reel. ID_SYMBOL holds the forced result symbols by row. RATEINICIAL
    /// is the lowest draw for digital filler symbols.
    /// </summary>
    public void GIRAR_MULTI(int[] ID_SYMBOL, int RATEINICIAL)
    {
        if (TIPO_REEL == 1)
        {
            StartCoroutine(RODAR_MULTI(ID_SYMBOL, false));
        }
        else
        {
            SYMBOL_LUZ[0].SetActive(false);
            SYMBOL_LUZ[1].SetActive(false);
            SYMBOL_LUZ[2].SetActive(false);
            SYMBOL[0].transform.localPosition = new Vector3(SYMBOL[0].transform.localPosition.x, SYMBOL[0].transform.localPosition.y, 1);
            SYMBOL[1].transform.localPosition = new Vector3(SYMBOL[1].transform.localPosition.x, SYMBOL[1].transform.localPosition.y, 1);
            SYMBOL[2].transform.localPosition = new Vector3(SYMBOL[2].transform.localPosition.x, SYMBOL[2].transform.localPosition.y, 1);
            SYMBOL[3].transform.localPosition = new Vector3(SYMBOL[3].transform.localPosition.x, SYMBOL[3].transform.localPosition.y, 1);
            StartCoroutine(DIGITAL_MULTI(ID_SYMBOL, RATEINICIAL));
        }
    }


    //PARADO
    public bool B_PARADO()
    {
        return PARADO;
    }

    /// <summary>
    /// code must parse as an integer highlight index. The result keeps that highlight's world x and
    /// y and uses a z of 4 with five reels, 9 otherwise.
    /// </summary>
    public Vector3 MARCALINEA(string code)
    {
        if (ObscuredPrefs.GetInt("REELS") == 5)
        {
            Vector3 temp = SYMBOL_LUZ[int.Parse(code)].gameObject.transform.position;
            return new Vector3(temp.x, SYMBOL_LUZ[int.Parse(code)].gameObject.transform.position.y, 4);
        }
        else
        {
            Vector3 temp = SYMBOL_LUZ[int.Parse(code)].gameObject.transform.position;
            return new Vector3(temp.x, SYMBOL_LUZ[int.Parse(code)].gameObject.transform.position.y, 9);
        }
    }
    public void ENCENDER(string code)
    {
        SYMBOL_LUZ[int.Parse(code)].SetActive(true);
    }
    /// <summary>
    /// After a stop, POSICION runs from 1 to 4. The table picks slot (POSICION - pos + 2) mod 4 as
    /// the quad showing visible row pos. For example, POSICION 3 with row 1 gives slot 0.
    /// </summary>
    public void MOSTRARCUADRADO(bool modo, int pos)
    {
        int reeltemp = 0;
        switch (POSICION)
        {
            case 1:
                switch (pos)
                {
                    case 0:
                        reeltemp = 4;
                        break;
                    case 1:
                        reeltemp = 3;
                        break;
                    case 2:
                        reeltemp = 2;
                        break;
                }
                break;
            case 2:
                switch (pos)
                {
                    case 0:
                        reeltemp = 1;
                        break;
                    case 1:
                        reeltemp = 4;
                        break;
                    case 2:
                        reeltemp = 3;
                        break;
                }
                break;
            case 3:
                switch (pos)
                {
                    case 0:
                        reeltemp = 2;
                        break;
                    case 1:
                        reeltemp = 1;
                        break;
                    case 2:
                        reeltemp = 4;
                        break;
                }
                break;
            case 4:
                switch (pos)
                {
                    case 0:
                        reeltemp = 3;
                        break;
                    case 1:
                        reeltemp = 2;
                        break;
                    case 2:
                        reeltemp = 1;
                        break;
                }
                break;
        }
        // The cases above are written one-based, so this turns the table value into a slot index.
        reeltemp = reeltemp - 1;
        if (modo)
        {
            SYMBOL_LUZ[pos].SetActive(true);
            SYMBOL[reeltemp].transform.localPosition = new Vector3(SYMBOL[reeltemp].transform.localPosition.x, SYMBOL[reeltemp].transform.localPosition.y, -2.5f);
        }
        else
        {
            SYMBOL_LUZ[pos].SetActive(false);
            SYMBOL[reeltemp].transform.localPosition = new Vector3(SYMBOL[reeltemp].transform.localPosition.x, SYMBOL[reeltemp].transform.localPosition.y, 1);
        }
        return;
    }


    // (APAGAR)
    public void APAGAR(string code)
    {
        SYMBOL_LUZ[int.Parse(code)].SetActive(false);
    }

    //DETENER REEL
    public void V_DETENER()
    {
        // PARANDODETENER lets only the first stop request in a spin count. Spin start clears it
        // again.
        if (!PARANDODETENER)
        {
            PARANDODETENER = true;
            DETENER = true;
        }
    }

    //GIRAR
    private IEnumerator DIGITAL_MULTI(int[] ID_SYMBOL, int RATEINICIAL)
    {
        // primera is the next index of ID_SYMBOL to put on the reel. It counts down from 2 while
        // the reel scrolls down.
        int primera = 2;
        bool abajo = true;
        float valor1 = 0.3f;

        if (ACABOSE != -1)
        {
            ACABOSE = -1;
        }
        // Turns the -2 that Start leaves into slot 0 at the first spin. Later spins continue from
        // wherever the last one ended.
        if (POSICION <= -2)
        {
            POSICION = 0;
        }
        LAPSUS = LAPSUS_STATIC;
        STOP_EN = STOP_EN_STATIC;
        STOP_EN_FIJO = STOP_EN_STATIC;
        PARADO = false;
        DETENER = false;
        PARANDODETENER = false;
        PARAR = false;
        NOTENSIONAR = false;
        VUELTAS = VUELTAS % 2;
        REBOTE_BOO = false;
        POSICIONREELACTIAL = REELS.transform.localPosition.y;

        // Replaces the base delay with 0.001 s. Each wait is divided by TIMEAPP.multidelta.
        LAPSUS = 0.001f;

        // The start bounce runs to the end before the scroll loop begins.
        yield return StartCoroutine(REBOTE_DIGITAL_INICIO());
        int pulsaciones = 0;
        while (true)
        {
            yield return new WaitForSeconds(LAPSUS / TIMEAPP.multidelta);
            pulsaciones = pulsaciones + pulsacion_Static;
            if (!REBOTE_BOO)
            {
                // Each tick lowers the reel 0.3 units per counted pulse, so 10 pulses make 3
                // units, one symbol pitch. Four slots at that pitch give the 12-unit jump in
                // cambiar_symbolo_DIGITAL.
                REELS.transform.localPosition = new Vector3(0, POSICIONREELACTIAL - (valor1 * pulsaciones), REELS.transform.localPosition.z);
            }
            //CUANDO PULSA PARA
            if (pulsaciones % 10 == 0)
            {
                // One step for each symbol pitch scrolled, and each step recycles one slot.
                VUELTAS++;
                // The forced symbols start loading three steps before the stop count. With 25,
                // steps 22, 23 and 24 load rows 2, 1 and 0. Step 25 adds one random symbol, and
                // the reel stops.
                if (VUELTAS + 4 > STOP_EN_FIJO || DETENER)
                {
                    // An early stop resets the loading index and sets the stop count to three
                    // steps from now. Pressed at step 10, rows load at 10, 11 and 12, and the reel
                    // stops at 13.
                    if (DETENER)
                    {
                        if (abajo)
                        {
                            primera = 2;
                        }
                        else
                        {
                            primera = 0;
                        }
                        STOP_EN_FIJO = VUELTAS + 3;
                        NOTENSIONAR = true;
                    }
                    DETENER = false;
                    // abajo stays true in this coroutine, so the rows always load from index 2
                    // down to 0 and the upward branch does not run.
                    if (abajo)
                    {
                        if (primera < 0)
                        {
                            cambiar_symbolo_DIGITAL(POSICION, false, 0, RATEINICIAL, abajo);
                        }
                        else
                        {
                            cambiar_symbolo_DIGITAL(POSICION, true, ID_SYMBOL[primera], RATEINICIAL, abajo);
                            primera--;
                        }
                    }
                    else
                    {
                        if (primera > 2)
                        {
                            cambiar_symbolo_DIGITAL(POSICION, false, 0, RATEINICIAL, abajo);
                        }
                        else
                        {
                            cambiar_symbolo_DIGITAL(POSICION, true, ID_SYMBOL[primera], RATEINICIAL, abajo);
                            primera++;
                        }
                    }
                }
                else
                {
                    cambiar_symbolo_DIGITAL(POSICION, false, 0, RATEINICIAL, abajo);
                }

                if (VUELTAS >= STOP_EN_FIJO)
                {
                    PARAR = true;
                }
            }
            if (PARAR)
            {
                // Both branches below run the same end bounce and end the coroutine.
                // REBOTE_DIGITAL sets PARADO when it begins.
                MECANIC.SONAR_SIMBOLOS(REEL_ID);
                if (ID_SYMBOL[1] != -1)
                {
                    UnityEngine.Debug.Log("TENSIONAR 1 DIGITAL?");
                    yield return StartCoroutine(REBOTE_DIGITAL());
                    break;
                }
                else if (ID_SYMBOL[1] == -1)
                {
                    yield return StartCoroutine(REBOTE_DIGITAL());
                    break;
                }
            }
        }
    }
    private IEnumerator RODAR_MULTI(int[] ID_SYMBOL, bool RESPIN)
    {
        if (ACABOSE != -1)
        {
            ACABOSE = -1;
        }
        bool primera = true;
        bool primera_cargada = true;
        LAPSUS = LAPSUS_STATIC;
        VELOCIDAD = VELOCIDAD_STATIC;
        // A respin always stops at 30 steps, whatever the reel index. A normal spin uses the
        // per-reel count from Start.
        if (RESPIN)
        {
            STOP_EN = 30;
            STOP_EN_FIJO = 30;
        }
        else
        {
            STOP_EN = STOP_EN_STATIC;
            STOP_EN_FIJO = STOP_EN_STATIC;
        }
        PARADO = false;
        DETENER = false;
        PARANDODETENER = false;
        PARAR = false;
        NOTENSIONAR = false;
        // VIBREO runs next to the spin and stops once VIBRAR is cleared after the loop.
        VUELTAS = VUELTAS % 2;
        REBOTE_BOO = false;
        VIBRAR = true;
        StartCoroutine(VIBREO());
        while (true)
        {
            yield return new WaitForSeconds(LAPSUS);
            if (!REBOTE_BOO)
            {
                // Formatting to two decimals and parsing back keeps TEMP_X on exact hundredths, so
                // repeated subtraction does not drift past the step threshold. Both calls use the
                // current culture, so they agree.
                TEMP_X = float.Parse((TEMP_X - VELOCIDAD).ToString("F2"));
                REELS.transform.localEulerAngles = new Vector3((TEMP_X * 22.5f), 0, 0);
            }
            //CUANDO PULSA PARA
            if (resta - 1 - TEMP_X >= 0)
            {
                // At most one step per tick, however large VELOCIDAD is.
                VUELTAS++;
                resta--;
                // Slots change only on even steps, every 45 degrees. Odd steps just turn the drum.
                if ((VUELTAS) % 2 == 0)
                {
                    if (VUELTAS + 4 == STOP_EN_FIJO || DETENER)
                    {
                        // Setting the stop target to 1000 stops the equality test above from
                        // matching again in this spin. Later even steps then fall through to the
                        // branches below.
                        STOP_EN_FIJO = 1000;
                        if (DETENER)
                        {
                            NOTENSIONAR = true;
                        }
                        DETENER = false;

                        // With a -1 middle row, row 2 loads first and row 0 two steps later,
                        // through the primera_cargada branch. Otherwise only row 1 loads, four
                        // steps before the stop.
                        if (ID_SYMBOL[1] == -1)
                        {
                            if (primera)
                            {
                                primera = false;
                                UnityEngine.Debug.Log("cargar linea 3");
                                STOP_EN = VUELTAS + 4;
                                cambiar_symbolo(POSICION, true, ID_SYMBOL[2]);
                            }
                            else
                            {
                                UnityEngine.Debug.Log("cargar linea 2");
                                STOP_EN = VUELTAS + 3;
                                cambiar_symbolo(POSICION, true, ID_SYMBOL[0]);
                            }

                        }
                        else
                        {
                            STOP_EN = VUELTAS + 4;
                            cambiar_symbolo(POSICION, true, ID_SYMBOL[1]);
                        }

                    }
                    else if (primera == false && primera_cargada == true)
                    {
                        primera_cargada = false;
                        cambiar_symbolo(POSICION, true, ID_SYMBOL[0]);
                    }
                    else
                    {
                        cambiar_symbolo(POSICION, false, 0);
                    }

                }
                // STOP_EN only sets PARAR. The stop itself also needs the parity check below.
                if (VUELTAS >= STOP_EN)
                {
                    PARAR = true;
                }
            }
            if (PARAR)
            {
                MECANIC.SONAR_SIMBOLOS_3(REEL_ID);
                // A forced middle row stops on an even step. With a -1 middle row the stop waits
                // for the next odd step, half a symbol further, as in loading at step 44 and
                // stopping at 49 instead of 48.
                if (ID_SYMBOL[1] != -1 && VUELTAS % 2 == 0)
                {
                    // TENSIONAR2 is skipped only when the player asked for the early stop.
                    if (!NOTENSIONAR)
                    {
                        MECANIC.TENSIONAR2(REEL_ID);
                    }
                    PARADO = true;
                    StartCoroutine(REBOTE());
                    break;
                }
                else if (ID_SYMBOL[1] == -1 && VUELTAS % 2 == 1)
                {
                    if (!NOTENSIONAR)
                    {
                        MECANIC.TENSIONAR2(REEL_ID);
                    }

                    PARADO = true;
                    StartCoroutine(REBOTE());
                    break;
                }
            }
        }
        VIBRAR = false;
    }

    //HAZ TEMBLAR LA NAVE
    private IEnumerator VIBREO()
    {
        // Random starting phase, so reels started together do not shake in step.
        float time_f = UnityEngine.Random.Range(0.01f, 0.99f);
        while (VIBRAR)
        {
            yield return new WaitForSeconds(0.01f * this.TIMEAPP.multiplicadorrell);
            // At multiplier 1 the phase grows 0.037 every 0.01 s and wraps at 1, so one cycle of
            // the curve takes about 27 steps.
            time_f += 0.037f*this.TIMEAPP.multiplicadorrell;
            if (time_f > 1)
            {
                time_f--;
            }
            //HORIZONTAL
            REELS_move.transform.localPosition = new Vector3(POSICION_STATIC.x + CURVE_VIBREO.Evaluate(time_f) / 25, POSICION_STATIC.y, POSICION_STATIC.z);//Y CURVA
        }
        // Once VIBRAR is cleared, the reel goes back exactly to where Start recorded it.
        REELS_move.transform.localPosition = POSICION_STATIC;
    }
    private IEnumerator REBOTE_DIGITAL_INICIO()
    {
        Vector3 temp = REELS.transform.localPosition;
        // Uses the rounded height as the rest point and plays the curve as an offset from it. The
        // reel then snaps back to that point exactly.
        float stat = Mathf.Round(temp.y);
        float f = 0;
        while (f <= 1f)
        {
            f = f + 0.1f * this.TIMEAPP.multiplicadorrell;
            REELS.transform.localPosition = new Vector3(0, (stat + CURVE_REBOTE_INICIO.Evaluate(f)), REELS.transform.localPosition.z);
            yield return new WaitForSeconds(0.01f * this.TIMEAPP.multiplicadorrell);

        }
        REELS.transform.localPosition = new Vector3(0, stat, REELS.transform.localPosition.z);
        yield break;
    }
    private IEnumerator REBOTE_DIGITAL()
    {
        // PARADO goes true before the bounce is played, so callers polling B_PARADO see the reel
        // as stopped while it still moves.
        PARADO = true;
        UnityEngine.Debug.Log("rebote digital");
        Vector3 temp = REELS.transform.localPosition;
        float stat = Mathf.Round(temp.y);
        float f = 0;
        while (f <= 1f)
        {
            f = f + 0.05f * this.TIMEAPP.multiplicadorrell;
            // The curve value is doubled. At multiplier 1, f rises by 0.05 per pass, so the bounce
            // lasts about 20 passes of at least 0.01 s each.
            REELS.transform.localPosition = new Vector3(0, (stat + CURVE_REBOTE.Evaluate(f) * 2f), REELS.transform.localPosition.z);
            yield return new WaitForSeconds(0.01f * this.TIMEAPP.multiplicadorrell);

        }
        REELS.transform.localPosition = new Vector3(0, stat, REELS.transform.localPosition.z);
        yield break;
    }
    //HAZ EL REBOTE ÚLTIMO
    private IEnumerator REBOTE()
    {
        // Only RODAR_MULTI starts this, without waiting on it, so the drum branch is the one used.
        PARADO = true;
        if (TIPO_REEL == 1)
        {
            float f = 0;
            while (f <= 1f)
            {
                f = f + 0.05f * this.TIMEAPP.multiplicadorrell;
                // Rotate adds to the current angle, so the curve is applied as added turns: each
                // pass turns the drum by five times the curve value.
                REELS.transform.Rotate(Vector3.right, CURVE_REBOTE.Evaluate(f) * 5);
                yield return new WaitForSeconds(0.01f * this.TIMEAPP.multiplicadorrell);
            }
            yield return new WaitForSeconds(0.5f);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
        }
        yield break;
    }
    //CAMBIAR SYMBOLO MODO DIGITAL
    private void cambiar_symbolo_DIGITAL(int POS, bool ultima, int ID_SYMBOL, int RATEINICIAL, bool abajo)
    {
        // The POS argument is replaced by POSICION after it wraps to 0 to 3, so callers only
        // decide direction and content.
        if (abajo)
        {
            if (POSICION > 3)
            {
                POSICION = 0;
            }
        }
        else
        {
            if (POSICION < 0)
            {
                POSICION = 3;
            }
        }
        POS = POSICION;

        if (ultima == true)
        {
            // Moving the quad 12 units, four slots at 3 units each, sends the slot that scrolled
            // past the bottom back in above the top.
            TEMP_SYMBOL = SYMBOL[POS % 4].transform.localPosition;
            if (abajo)
            {
                TEMP_SYMBOL.y = TEMP_SYMBOL.y + 12;
            }
            else
            {
                TEMP_SYMBOL.y = TEMP_SYMBOL.y - 12;
            }
            TEMP_SYMBOL.z = 1;
            SYMBOL[POS % 4].transform.localPosition = TEMP_SYMBOL;

            SYMBOL_MESH[POS % 4].material = SYMBOLOS_MESH[ID_SYMBOL];

            ACABOSE = POSICION;
            if (abajo)
            {
                POSICION++;
            }
            else
            {
                POSICION--;

            }
        }
        else
        {
            TEMP_SYMBOL = SYMBOL[POS % 4].transform.localPosition;
            if (abajo)
            {
                TEMP_SYMBOL.y = TEMP_SYMBOL.y + 12;
            }
            else
            {
                TEMP_SYMBOL.y = TEMP_SYMBOL.y + -12;
            }
            TEMP_SYMBOL.z = 1;
            SYMBOL[POS % 4].transform.localPosition = TEMP_SYMBOL;
            ID_SYMBOL = 0;
            // RATEINICIAL is the lowest draw, so symbols whose running total is at or below it
            // never appear as filler. With {5, 8, 10} and 5, only symbols 1 and 2 can be drawn.
            int RND = UnityEngine.Random.Range(RATEINICIAL, FREC_MAX);
            for (int j = 0; j < 99; j++)
            {
                if (RND < SYMBOLOS_FREC[j])
                {
                    j = 100;
                }
                else
                {
                    if (ID_SYMBOL < SYMBOLOS_FREC.Length)
                    {
                        ID_SYMBOL++;
                    }
                    else
                    {
                        j = 100;
                    }
                }
            }
            SYMBOL_MESH[POS % 4].material = SYMBOLOS_MESH[ID_SYMBOL];
            if (abajo)
            {
                POSICION++;
            }
            else
            {
                POSICION--;
            }
        }
    }
    //CAMBIAR SYMBOLO
    private void cambiar_symbolo(int POS, bool ultima, int ID_SYMBOL)
    {
        // The drum goes through slots 3, 2, 1, 0 and back to 3, one for each call.
        if (POSICION < 0)
        {
            POSICION = 3;
        }

        POS = POSICION;

        if (ultima == true)
        {
            TEMP_SYMBOL = SYMBOL[POS % 4].transform.localPosition;
            // Negating y and z and adding 180 degrees to x reflects the slot through the drum's
            // axis, moving it to the opposite side facing outward.
            TEMP_SYMBOL.y = TEMP_SYMBOL.y * -1;
            TEMP_SYMBOL.z = TEMP_SYMBOL.z * -1;
            SYMBOL[POS % 4].transform.localPosition = TEMP_SYMBOL;

            TEMP_SYMBOL = SYMBOL[POS % 4].transform.localEulerAngles;
            TEMP_SYMBOL.x = TEMP_SYMBOL.x + 180;
            SYMBOL[POS % 4].transform.localEulerAngles = TEMP_SYMBOL;

            SYMBOL_MESH[POS % 4].material = SYMBOLOS_MESH[ID_SYMBOL];


            ACABOSE = POSICION;
            POSICION--;
        }
        else
        {
            TEMP_SYMBOL = SYMBOL[POS % 4].transform.localPosition;
            TEMP_SYMBOL.y = TEMP_SYMBOL.y * -1;
            TEMP_SYMBOL.z = TEMP_SYMBOL.z * -1;
            SYMBOL[POS % 4].transform.localPosition = TEMP_SYMBOL;

            TEMP_SYMBOL = SYMBOL[POS % 4].transform.localEulerAngles;
            TEMP_SYMBOL.x = TEMP_SYMBOL.x + 180;
            SYMBOL[POS % 4].transform.localEulerAngles = TEMP_SYMBOL;

            ID_SYMBOL = 0;
            // Drum filler symbols use the full weight range with no lowest draw, unlike the
            // digital reel.
            int RND = UnityEngine.Random.Range(0, FREC_MAX);
            for (int j = 0; j < 99; j++)
            {
                if (RND < SYMBOLOS_FREC[j])
                {
                    j = 100;
                }
                else
                {
                    if (ID_SYMBOL < SYMBOLOS_FREC.Length)
                    {
                        ID_SYMBOL++;
                    }
                    else
                    {
                        j = 100;
                    }

                }
            }
            SYMBOL_MESH[POS % 4].material = SYMBOLOS_MESH[ID_SYMBOL];
            POSICION--;
        }
    }
}
