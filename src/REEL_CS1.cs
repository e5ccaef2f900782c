/*
 * Drives one slot-machine reel: a strip of four symbol objects under REELS scrolls downward in
 * timed steps. Each time a symbol passes out the bottom, it is moved 16 units up and given a new
 * sprite. The sprite is drawn at random from a cumulative frequency table or, on the stop pass, is
 * the requested result. PRELOAD and LOAD must fill that table before GIRAR starts a spin; TENSION
 * and V_DETENER move the stop point, REBOTE plays the landing bounce, and PARADO reports when the
 * reel has settled. ENCENDER lights the landed symbol, and the next spin switches it back.
 */
using System;
using System.Collections;
using UnityEngine;

public class REEL_CS1 : MonoBehaviour
{
    public int REEL_ID;
    public MECANIC_SLOT MECANIC;

    public Material[] SYMBOLOS_MATERIAL;
    public Sprite[] SYMBOLOS_SPRITE;
    public int[] SYMBOLOS_FREC;
    public AnimationCurve CURVE_REBOTE;

    public float VELOCIDAD_STATIC;
    public float VELOCIDAD;

    public float LAPSUS_STATIC;
    public float LAPSUS;

    public int STOP_EN_STATIC;
    public int STOP_EN;
    public int STOP_EN_FIJO;
    
    public int VUELTAS;
    public int VUELTAS_DETENER;
    public bool PARAR;
    public bool PARADO;
    public bool DETENER;
    public bool NOTENSIONAR;

    public SpriteRenderer FONDO_REEL;
    public GameObject REELS;
    public GameObject[] SYMBOL;
    public SpriteRenderer[] SYMBOL_SR;

    /// <summary>
    /// Working copy of the strip position; RODAR and REBOTE write it back to REELS each step.
    /// </summary>
    Vector3 TEMP_REEL;
    Vector3 TEMP_SYMBOL;

    /// <summary>
    /// Index of the next symbol slot to recycle, 0 to 3 after wrapping; it starts at 4, which wraps
    /// to slot 0 on first use.
    /// </summary>
    public int POSICION;
    /// <summary>
    /// Threshold offset for a row crossing; it grows by 2 with each crossing and is never reset, so
    /// it follows the strip across spins.
    /// </summary>
    float resta;
    int FREC_MAX;
    public SpriteCollection ALTAS_COMUN;
    /// <summary>
    /// One more than the slot that received the forced result, or -1 when no symbol is lit.
    /// </summary>
    int ACABOSE = -1;
    int iluminar = -1;

	public void Start ()
	{
        MECANIC = GameObject.Find("MAQ").GetComponent<MECANIC_SLOT>();
        // The reel index is the part after the first underscore in the object name, so REEL_2
        // gives 2; a name without an underscore makes temp[1] throw.
        string[] temp = name.Split(new string[] { "_" }, StringSplitOptions.None);
        REEL_ID = int.Parse(temp[1]);
        ALTAS_COMUN = new SpriteCollection("HUB/comun-03");

        if (REEL_ID == 0)
            FONDO_REEL.sprite = ALTAS_COMUN.GetSprite("reel02");
        if (REEL_ID == 1)
            FONDO_REEL.sprite = ALTAS_COMUN.GetSprite("reel01");
        if (REEL_ID == 2)
        {
            FONDO_REEL.sprite = ALTAS_COMUN.GetSprite("reel02");
            FONDO_REEL.flipX = true;
        }
        // Base stop counts are staggered by reel: 20, 30 and 40 crossings for reels 0, 1 and 2, so
        // the reels stop left to right.
        STOP_EN_STATIC = 20 + (REEL_ID * 10);
        POSICION = 4;
        resta = 6;
	}

    public void PRELOAD(int NUM)
    {
        FREC_MAX = 0;
        SYMBOLOS_SPRITE = new Sprite[NUM];
        SYMBOLOS_FREC = new int[NUM];
    }

    public void LOAD(int ID, Sprite SYMBOL, int FREC, bool VIEW)
    {
        SYMBOLOS_SPRITE[ID] = SYMBOL;
        if (VIEW == false)
            FREC = 0;
        // Stores running totals: weights 3, 0, 5 give 3, 3, 8 and FREC_MAX 8. A hidden symbol adds
        // zero weight, so its total equals the previous one and the random draw never lands on it.
        SYMBOLOS_FREC[ID] = FREC_MAX + FREC;
        FREC_MAX += FREC;
    }

    public void TENSION(int reel)
    {

        if (!DETENER)
        {
            // Ignored once an early stop was requested; otherwise the stop point becomes the
            // staggered base plus the given extra count.
            STOP_EN_FIJO = STOP_EN_STATIC + reel;
            STOP_EN = STOP_EN_FIJO;
        }
    }
    public void GIRAR(int ID_SYMBOL, int SONIDO)
    {
        StartCoroutine(RODAR(ID_SYMBOL, SONIDO));
    }

    public bool B_PARADO()
    {
        return PARADO;
    }

    public void ENCENDER() {
        Debug.Log("ENCENDER" + (ACABOSE - 1));
        // Uses the slot recorded by the last forced result, so it needs a spin that placed one.
        SYMBOL_SR[ACABOSE - 1].material = SYMBOLOS_MATERIAL[1];
    }
    
    public void V_DETENER()
    {
        DETENER = true;
    }

    IEnumerator RODAR(int ID_SYMBOL, int SONIDO)
    {
        // Restores the normal material on the symbol lit by the previous spin.
        if (ACABOSE != -1)
        {
            Debug.Log("APAGAR" + (ACABOSE - 1));
            SYMBOL_SR[ACABOSE - 1].material = SYMBOLOS_MATERIAL[0];
            ACABOSE = -1;
        }

        LAPSUS = LAPSUS_STATIC;
        VELOCIDAD = VELOCIDAD_STATIC;
        STOP_EN = STOP_EN_STATIC;
        STOP_EN_FIJO = STOP_EN_STATIC;


        PARADO = false;
        DETENER = false;

        TEMP_REEL = REELS.transform.localPosition;
        PARAR = false;

        NOTENSIONAR = false;

        // Keeps only the parity, so recycling continues on every second crossing in step with
        // where the strip already is.
        VUELTAS = VUELTAS % 2;
        int Z = 0;
        while (Z < 1)
        {
            TEMP_REEL.y -= (VELOCIDAD);
            yield return new WaitForSeconds(LAPSUS);
            REELS.transform.localPosition = TEMP_REEL;
            // One crossing per 2 units of travel; recycling on every second crossing moves one
            // symbol per 4 units, and the 16-unit jump returns it above the four-slot strip.
            if (TEMP_REEL.y + resta < -2)
            {
                VUELTAS += 1;
                resta += 2;
                if ((VUELTAS % 2) == 0)
                {
                    // Trace for reel 0 with STOP_EN_FIJO 20: at VUELTAS 18 the forced symbol is
                    // placed and STOP_EN becomes 20, so the reel runs two more crossings to bring
                    // it into view. The match is only tested on even counts.
                    if (VUELTAS + 2 == STOP_EN_FIJO || DETENER == true)
                    {
                        if (DETENER)
                            NOTENSIONAR = true;
                        DETENER = false;
                        if (ID_SYMBOL == -1)
                        {
                            // With no requested symbol, a random one is placed and the reel stops
                            // one crossing later.
                            STOP_EN = VUELTAS + 1;
                            cambiar_symbolo(POSICION, false, 0);
                        }
                        else
                        {
                            STOP_EN = VUELTAS + 2;
                            cambiar_symbolo(POSICION, true, ID_SYMBOL);
                        }
                    }
                    else
                    {
                        cambiar_symbolo(POSICION, false, 0);
                    }
                    
                }
                if (VUELTAS >= STOP_EN)
                    PARAR = true;
            }

            if (PARAR)
            {
                // Stopping waits until the rounded height is even, which keeps the strip on the
                // symbol grid.
                if (Mathf.RoundToInt(REELS.transform.localPosition.y) % 2 == 0)
                {
                    if (SONIDO != -1)
                        Debug.Log("SONAR EL SONIDO"+ SONIDO);
                    if (NOTENSIONAR == false)
                    {
                        
                    }
                    Z = 1;
                    StartCoroutine(REBOTE());
                }
            }
        }
    }

    IEnumerator REBOTE()
    {
        Debug.Log("REBOTE");
        float estatico = REELS.transform.localPosition.y;
        TEMP_REEL.y = REELS.transform.localPosition.y;
        float y = 0;
        // Samples the curve in 0.05 steps as an offset from the stop height; any nonzero end value
        // of the curve remains as an offset after the bounce.
        while (y <= 1)
        {
            y += 0.05f;
            TEMP_REEL.y = estatico + CURVE_REBOTE.Evaluate(y);
            REELS.transform.localPosition = TEMP_REEL;
            yield return new WaitForSeconds(0.001f);
        }
        // Set only after the bounce finishes, so B_PARADO stays false while it plays.
        PARADO = true;
    }

    private void cambiar_symbolo(int POS, bool ultima, int ID_SYMBOL)
    {

        // Wraps POSICION into 0 to 3, which then equals the slot POS % 4 used below.
        if (POSICION > 3)
            POSICION -= 4;
        
        if (ultima)
        {
            TEMP_SYMBOL = SYMBOL[POS % 4].transform.localPosition;
            TEMP_SYMBOL.y += 16;
            SYMBOL[POS % 4].transform.localPosition = TEMP_SYMBOL;
            SYMBOL_SR[POS % 4].sprite = SYMBOLOS_SPRITE[ID_SYMBOL];
            POSICION += 1;
            Debug.Log("[" + REEL_ID + "] POSICION ULTIMA" + POSICION);
            // Example: POSICION 4 wraps to 0, slot 0 gets the result, and POSICION becomes 1, so
            // ACABOSE - 1 points back to slot 0.
            ACABOSE = POSICION;
        }
        else
        {
            TEMP_SYMBOL = SYMBOL[POS % 4].transform.localPosition;
            TEMP_SYMBOL.y += 16;
            SYMBOL[POS % 4].transform.localPosition = TEMP_SYMBOL;
            ID_SYMBOL = 0;
            int temp = UnityEngine.Random.Range(0, FREC_MAX);

            // Picks the first index whose running total exceeds the draw: with totals 3, 3, 8, a
            // draw of 4 skips 0 and 1 and selects 2.
            for (int I = 0; I < 99; I++)
            {
                if (temp < SYMBOLOS_FREC[I])
                {
                    I = 100;
                }
                else
                {

                    if (ID_SYMBOL >= SYMBOLOS_FREC.Length)
                    {
                        I = 100;
                    }
                    else
                    {
                        ID_SYMBOL++;
                    }

                }
            }
            SYMBOL_SR[POS % 4].sprite = SYMBOLOS_SPRITE[ID_SYMBOL];
            POSICION += 1;
        }
    }
}
