/*
 * Builds payline graphics for a slot machine and cycles through the winning lines, highlighting
 * each one in turn until told to stop. CREATELINES must run first: it loads a table of row
 * positions per line and creates one hidden LineRenderer object per line, placed through the
 * reels' marked positions. MOSTRARLINES (line wins) and MOSTRARLINES243 (ways wins) are endless
 * coroutines that light each winner for about 1.5 s and then clear it. OCULTARLINES sets the
 * shared CERRAR_VISIONADO flag, which both coroutines poll, and switches every highlight off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CREATE_LINESPAY : MonoBehaviour
{
    /// <summary>
    /// Prefab created once per payline; CREATELINES reads a LineRenderer from each copy, so the
    /// prefab must carry one.
    /// </summary>
    public GameObject    PREF_LINE;
    /// <summary>
    /// One object per payline, at index line number minus one; CREATELINES destroys every entry
    /// before rebuilding, so the array must not hold null entries.
    /// </summary>
    public GameObject[]  GO_LINE;
    public LineRenderer[] LINE;
    public int           N_LINES;
    /// <summary>
    /// Shared material that is recolored to the current winner's color and reset to white whenever
    /// lines are rebuilt or a display starts.
    /// </summary>
    public Material      MATERIAL_CUADRADO;
    /// <summary>
    /// Local position for each line object, indexed like GO_LINE.
    /// </summary>
    Vector3[]            V_LINES;
    /// <summary>
    /// Indexed by line number, with entry 0 unused; each string gives the row (0 to 2) on each
    /// reel, separated by '-'.
    /// </summary>
    public string[]      LINES_CODE;
    /// <summary>
    /// One color per line; needs at least as many entries as lines or winning entries shown.
    /// </summary>
    public Color[]       colors;
    public MECANIC_SLOT  MECANIC_SLOT;
    /// <summary>
    /// Stop flag shared by the display coroutines and OCULTARLINES; the coroutines clear it on
    /// entry and exit once it is true again.
    /// </summary>
    public bool          CERRAR_VISIONADO = true;

    //  ---------------------------------------------------------------------------------------------------
    public void CARGAR20LINES()
    {
        // Sized 21 so line numbers 1 to 20 index the table directly; only V_LINES entries 0 to 19
        // are ever read.
        LINES_CODE   = new string[21];
        V_LINES      = new Vector3[21];
        LINES_CODE[0] = null;
        LINES_CODE[1] = "1-1-1-1-1";
        LINES_CODE[2] = "0-0-0-0-0";
        LINES_CODE[3] = "2-2-2-2-2";
        LINES_CODE[4] = "0-1-2-1-0";
        LINES_CODE[5] = "2-1-0-1-2";
        LINES_CODE[6] = "0-0-1-2-2";
        LINES_CODE[7] = "2-2-1-0-0";
        LINES_CODE[8] = "1-0-1-2-1";
        LINES_CODE[9] = "1-2-1-0-1";
        LINES_CODE[10] = "0-1-1-1-2";
        LINES_CODE[11] = "2-1-1-1-0";
        LINES_CODE[12] = "1-0-0-1-2";
        LINES_CODE[13] = "1-2-2-1-0";
        LINES_CODE[14] = "1-1-0-1-2";
        LINES_CODE[15] = "1-1-2-1-0";
        LINES_CODE[16] = "0-0-1-2-1";
        LINES_CODE[17] = "2-2-1-0-1";
        LINES_CODE[18] = "1-0-1-2-2";
        LINES_CODE[19] = "1-2-1-0-0";
        LINES_CODE[20] = "0-0-0-1-2";
        V_LINES[0] = new Vector3(0, 0, 3);
        V_LINES[1] = new Vector3(0, 0, 3);
        V_LINES[2] = new Vector3(0, 0, 3);
        V_LINES[3] = new Vector3(0, -0.3f, 3);
        V_LINES[4] = new Vector3(0f, -.1f, 3);
        V_LINES[5] = new Vector3(0f, -0.2f, 3);
        V_LINES[6] = new Vector3(0f, 0.1f, 3);
        V_LINES[7] = new Vector3(0f, .3f, 3);
        V_LINES[8] = new Vector3(0f, -0.2f, 3);
        V_LINES[9] = new Vector3(0f, 0.1f, 3);
        V_LINES[10] = new Vector3(0f, -0.2f, 3);
        V_LINES[11] = new Vector3(0f, 0.4f, 3);
        V_LINES[12] = new Vector3(0f, 0.1f, 3);
        V_LINES[13] = new Vector3(0f, 0.2f, 3);
        V_LINES[14] = new Vector3(0f, -0.1f, 3);
        V_LINES[15] = new Vector3(0f, -0.1f, 3);
        V_LINES[16] = new Vector3(0f, 0.2f, 3);
        V_LINES[17] = new Vector3(0f, -0.3f, 3);
        V_LINES[18] = new Vector3(0f, -0.4f, 3);
        V_LINES[19] = new Vector3(0f, -0.2f, 3);
    }
    //  ---------------------------------------------------------------------------------------------------
    public void CARGARLINES(int lines)
    {
        // Nine-line table for three reels, again indexed from 1.
        LINES_CODE   = new string[10];
        V_LINES      = new Vector3[10];

        LINES_CODE[0] = null;
        LINES_CODE[1] = "1-1-1";
        LINES_CODE[2] = "0-0-0";
        LINES_CODE[3] = "2-2-2";
        LINES_CODE[4] = "0-1-2";
        LINES_CODE[5] = "2-1-0";
        LINES_CODE[6] = "1-0-1";
        LINES_CODE[7] = "1-2-1";
        LINES_CODE[8] = "0-1-0";
        LINES_CODE[9] = "2-1-2";
        // With three or fewer lines only the first three offsets are set, which is all CREATELINES
        // reads in that case.
        if (lines > 3)
        {
            V_LINES[0] = new Vector3(0, 0, -1.5f);
            V_LINES[1] = new Vector3(0, 0.2f, -1.5f);
            V_LINES[2] = new Vector3(0, -0.2f, -1.5f);
            V_LINES[3] = new Vector3(0, 0, -1.5f);
            V_LINES[4] = new Vector3(0, 0, -1.5f);
            V_LINES[5] = new Vector3(0, 0.1f, -1.5f);
            V_LINES[6] = new Vector3(0, -0.1f, -1.5f);
            V_LINES[7] = new Vector3(0, 0.1f, -1.5f);
            V_LINES[8] = new Vector3(0, -0.1f, -1.5f);
        }
        else
        {
            V_LINES[0] = new Vector3(0, 0, -1.5f);
            V_LINES[1] = new Vector3(0, 0, -1.5f);
            V_LINES[2] = new Vector3(0, 0, -1.5f);
        }
    }
    //  ---------------------------------------------------------------------------------------------------
    public void CREATELINES(int lines,REEL_CS[] REELS)
    {
        Debug.Log("CREATELINES" + lines + " - " + REELS.Length);
        //  BORRO LOS ANTERIORES - - - - - - - - 
        for (int i = 0; i < GO_LINE.Length; i++)
        {
            Destroy(GO_LINE[i].gameObject);
        }
        GO_LINE        = new GameObject[0];
        MATERIAL_CUADRADO.color = new Color(1, 1, 1, 1);

        //  COLOCO LAS POSICIONES BASE DE LAS LINEAS - - - - - - - - 
        if (lines == 20) CARGAR20LINES();
        else if (lines!=243)CARGARLINES(lines);
        // The 243 mode gets no line objects; GO_LINE stays empty, so OCULTARLINES hides nothing
        // and MOSTRARLINES243 marks cells instead.
        if (lines != 243)
        {
            LINE = new LineRenderer[lines];
            GO_LINE   = new GameObject[lines];

         
            //  CREO CADA UNA DE LASLINEAS - - - - - - - - 
            for (int i = 0; i < lines; i++)
            {
                // Offset by one because table entry 0 is empty; for example i = 3 reads
                // "0-1-2-1-0".
                string[] code = LINES_CODE[i + 1].Split('-');
                GO_LINE[i]     = Instantiate(PREF_LINE);
                GO_LINE[i].gameObject.transform.parent = this.transform;
                GO_LINE[i].name = "LINE" + (i + 1);
                GO_LINE[i].gameObject.transform.localPosition = V_LINES[i];
                LINE[i]        = GO_LINE[i].GetComponent<LineRenderer>();

                // Seven points: a lead-in 2 units left of reel 0's marked row, one point per reel,
                // and a lead-out 2 units right of reel 4.
                if (REELS.Length == 5)
                {
                    LINE[i].positionCount = 7;
                    LINE[i].SetPosition(0, new Vector3(REELS[0].MARCALINEA(code[0]).x - 2, REELS[0].MARCALINEA(code[0]).y, REELS[0].MARCALINEA(code[0]).z));
                    LINE[i].SetPosition(1, REELS[0].MARCALINEA(code[0]));
                    LINE[i].SetPosition(2, REELS[1].MARCALINEA(code[1]));
                    LINE[i].SetPosition(3, REELS[2].MARCALINEA(code[2]));
                    LINE[i].SetPosition(4, REELS[3].MARCALINEA(code[3]));
                    LINE[i].SetPosition(5, REELS[4].MARCALINEA(code[4]));
                    LINE[i].SetPosition(6, new Vector3(REELS[4].MARCALINEA(code[4]).x + 2, REELS[4].MARCALINEA(code[4]).y, REELS[4].MARCALINEA(code[4]).z));
                }
                // The same shape with five points for three reels; other reel counts leave the
                // position list as the prefab set it.
                if (REELS.Length == 3)
                {
                    LINE[i].positionCount = 5;
                    LINE[i].SetPosition(0, new Vector3(REELS[0].MARCALINEA(code[0]).x - 2, REELS[0].MARCALINEA(code[0]).y, REELS[0].MARCALINEA(code[0]).z));
                    LINE[i].SetPosition(1, REELS[0].MARCALINEA(code[0]));
                    LINE[i].SetPosition(2, REELS[1].MARCALINEA(code[1]));
                    LINE[i].SetPosition(3, REELS[2].MARCALINEA(code[2]));
                    LINE[i].SetPosition(4, new Vector3(REELS[2].MARCALINEA(code[2]).x + 2, REELS[2].MARCALINEA(code[2]).y, REELS[2].MARCALINEA(code[2]).z));
                }
                LINE[i].startColor = colors[i];
                LINE[i].endColor   = colors[i];
                // Lines start hidden; MOSTRARLINES switches each one on while it is shown.
                GO_LINE[i].SetActive(false);
            }
        }
    }

    //  ---------------------------------------------------------------------------------------------------
    public IEnumerator MOSTRARLINES243(int[] SYMBOL_PREMIADA, REEL_CS[] REELS, string[] dimensional)
    {
        CERRAR_VISIONADO = false;
        MATERIAL_CUADRADO.color = new Color(1, 1, 1, 1);
        // Counts nonzero entries so a single winner can be left lit instead of blinking.
        int lineapremiada = 0;
        for (int i = 0; i < SYMBOL_PREMIADA.Length; i++)
        {
            if (SYMBOL_PREMIADA[i] != 0) lineapremiada++;
        }

        bool solounalinea = false;
        if (lineapremiada == 1) solounalinea = true;


        // Walks every entry; the reset at the bottom makes this loop endless until the stop flag
        // is set.
        for (int i = 0; i < SYMBOL_PREMIADA.Length; i++)
        {

            // Setting i past the end and breaking ends the coroutine.
            if (CERRAR_VISIONADO) { i = 99; break; }
            if (SYMBOL_PREMIADA[i] == 1)
            {

                MATERIAL_CUADRADO.color = colors[i];

                // Each dimensional entry is a flat grid of three cells per reel, with "1" marking
                // a winning cell; for example "0_1_0_1_0_0" marks reel 0 cell 1 and reel 1 cell 0.
                string[] POSICION = dimensional[i].Split('_');
                int columna = 0;
                int REEL_p = 0;
                for (int c = 0; c < POSICION.Length; c++)
                {
                    if (POSICION[c] == "1")
                    {
                        REELS[REEL_p].MOSTRARCUADRADO(true, columna);
                    }
                    columna++;
                    if (columna == 3) { REEL_p++; columna = 0; }
                }
                // Holds the highlight about 1.5 s in 0.1 s steps, checking the flag each step so a
                // stop takes effect within 0.1 s.
                for (float j = 0; j < 1.5f; j += 0.1f)
                {
                    yield return new WaitForSeconds(0.1f);
                    if (CERRAR_VISIONADO) { i = 99; break; }
                }
                // Clears the same cells unless stopped or unless this is the only winner, which
                // then stays lit.
                if (!CERRAR_VISIONADO && !solounalinea)
                {
                    columna = 0;
                    REEL_p  = 0;
                    for (int c = 0; c < POSICION.Length; c++)
                    {
                        if (POSICION[c] == "1")
                        {
                            REELS[REEL_p].MOSTRARCUADRADO(false, columna);
                        }
                        columna++;
                        if (columna == 3) { REEL_p++; columna = 0; }
                    }
                }
            }
            // After the last entry, i becomes -1 so the increment restarts at 0; the short wait
            // returns control to Unity each pass, so a round with no winners does not freeze the
            // game.
            if (SYMBOL_PREMIADA.Length - 1 == i)
            {
                i = -1;
                yield return new WaitForSeconds(0.001f);
            }
        }
    }

    //  ---------------------------------------------------------------------------------------------------
    public IEnumerator MOSTRARLINES(float[] LINES_PREMIADA, REEL_CS[] REELS, int[] LINESCONTINUAS)
    {
        CERRAR_VISIONADO = false;
        MATERIAL_CUADRADO.color = new Color(1, 1, 1, 1);
        // Starts at 1 because entries are indexed by line number and entry 0 is unused.
        int lineapremiada = 0;
        for (int i = 1; i < LINES_PREMIADA.Length; i++)
        {
            if (LINES_PREMIADA[i] != 0) lineapremiada++;
        }

        bool solounalinea = false;
        if (lineapremiada == 1) solounalinea = true;

        for (int i = 1; i < LINES_PREMIADA.Length; i++)
        {
            if (CERRAR_VISIONADO) { i = 99; break; }

            if (LINES_PREMIADA[i] != 0)
            {
                string[] code = LINES_CODE[i].Split('-');

                // With five reels, LINESCONTINUAS[i] is the index of the last reel in the win; a
                // value of 2 lights squares on reels 0, 1 and 2.
                if (REELS.Length == 5)
                {
                    //SE ENCIENDE LA LINEA
                    GO_LINE[i - 1].SetActive(true);
                    MATERIAL_CUADRADO.color = colors[i - 1];
                    
                    //SE MOSTRAR LOS SYMBOLOS
                    for (int r = 0; r <= LINESCONTINUAS[i]; r++)
                        REELS[r].MOSTRARCUADRADO(true, int.Parse(code[r]));
                }
                else
                {
                    // For other reel counts, 99 lights every occupied position on the line; any
                    // other value is a symbol id, and only that symbol or wild symbols are lit; a
                    // RELS value of -1 marks a position with no symbol and is skipped.
                    if (LINESCONTINUAS[i] == 99)
                    {
                        //SE ENCIENDEN LOS SYMBOLOS
                        if(MECANIC_SLOT.RELS_1[int.Parse(code[0])] != -1)
                            MECANIC_SLOT.ENCENDER_FOCO(0, int.Parse(code[0]), MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_1[int.Parse(code[0])]].SILUETA);
                        if (MECANIC_SLOT.RELS_2[int.Parse(code[1])] != -1)
                            MECANIC_SLOT.ENCENDER_FOCO(1, int.Parse(code[1]), MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_2[int.Parse(code[1])]].SILUETA);
                        if (MECANIC_SLOT.RELS_3[int.Parse(code[2])] != -1)
                            MECANIC_SLOT.ENCENDER_FOCO(2, int.Parse(code[2]), MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_3[int.Parse(code[2])]].SILUETA);
                    }
                    else
                    {
                        //SE ENCIENDEN LOS SYMBOLOS
                        if (MECANIC_SLOT.RELS_1[int.Parse(code[0])] != -1)
                        {
                            if(MECANIC_SLOT.RELS_1[int.Parse(code[0])] == LINESCONTINUAS[i] || MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_1[int.Parse(code[0])]].MODO == "WILD" || MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_1[int.Parse(code[0])]].MODO == "FREESPIN_WILD") MECANIC_SLOT.ENCENDER_FOCO(0, int.Parse(code[0]), MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_1[int.Parse(code[0])]].SILUETA);
                        }
                        if (MECANIC_SLOT.RELS_2[int.Parse(code[1])] != -1)
                        {
                            if (MECANIC_SLOT.RELS_2[int.Parse(code[1])] == LINESCONTINUAS[i] || MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_2[int.Parse(code[1])]].MODO == "WILD" || MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_2[int.Parse(code[1])]].MODO == "FREESPIN_WILD") MECANIC_SLOT.ENCENDER_FOCO(1, int.Parse(code[1]), MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_2[int.Parse(code[1])]].SILUETA);
                        }
                        if (MECANIC_SLOT.RELS_3[int.Parse(code[2])] != -1)
                        {
                            if (MECANIC_SLOT.RELS_3[int.Parse(code[2])] == LINESCONTINUAS[i] || MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_3[int.Parse(code[2])]].MODO == "WILD" || MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_3[int.Parse(code[2])]].MODO == "FREESPIN_WILD") MECANIC_SLOT.ENCENDER_FOCO(2, int.Parse(code[2]), MECANIC_SLOT.DATOS_MAQ.SYMBOLOS[MECANIC_SLOT.RELS_3[int.Parse(code[2])]].SILUETA);
                        }
                    }
                    // A fourth reel always has its middle position lit.
                    if (REELS.Length == 4)
                    {
                        MECANIC_SLOT.ENCENDER_FOCO(3, 1, 10);
                    }
                }
                for (float j = 0; j < 1.5f; j += 0.1f)
                {
                    yield return new WaitForSeconds(0.1f);
                    if (CERRAR_VISIONADO) { i = 99; break; }
                }
                // Big-symbol lights on reels 0 to 2 are switched off for every reel count; the
                // coloured line and small squares exist only with five reels.
                if (!CERRAR_VISIONADO && !solounalinea)
                {
                    //APGAO EL FONDO DONDE ESTAND LOS SYMBOLOS GRANDES
                    MECANIC_SLOT.REELS[0].SYMBOL_LUZ[int.Parse(code[0])].SetActive(false);
                    MECANIC_SLOT.REELS[1].SYMBOL_LUZ[int.Parse(code[1])].SetActive(false);
                    MECANIC_SLOT.REELS[2].SYMBOL_LUZ[int.Parse(code[2])].SetActive(false);
                    if (REELS.Length == 4) MECANIC_SLOT.REELS[3].SYMBOL_LUZ[1].SetActive(false);
                    if (REELS.Length == 5)
                    {
                        //APAGO LA LINEA DE COLOR
                        GO_LINE[i - 1].SetActive(false);
                        //APAGO EL FONDO DONGE ESTAN LOS SYMBOLOS PEQUEÑOS
                        for (int r = 0; r <= LINESCONTINUAS[i]; r++)
                            REELS[r].MOSTRARCUADRADO(false, int.Parse(code[r]));

                    }
                }
            }
            if (LINES_PREMIADA.Length == 0) break;
            // Setting i to 0 makes the increment restart at 1, skipping unused entry 0.
            if (LINES_PREMIADA.Length - 1 == i)
            {
                i = 0;
                Debug.Log("bucle sin fin" + solounalinea + "  -  " + lineapremiada);
                yield return new WaitForSeconds(0.001f);
            }
        }
    }

    /// <summary>
    /// Stops the display: the running coroutine sees the flag within 0.1 s, then all nine lights on
    /// the first three reels, the fourth reel's middle light and every line object are switched
    /// off.
    /// </summary>
    public void OCULTARLINES(int lines)
    {
        CERRAR_VISIONADO = true;
        MECANIC_SLOT.REELS[0].SYMBOL_LUZ[0].SetActive(false);
        MECANIC_SLOT.REELS[1].SYMBOL_LUZ[0].SetActive(false);
        MECANIC_SLOT.REELS[2].SYMBOL_LUZ[0].SetActive(false);
        MECANIC_SLOT.REELS[0].SYMBOL_LUZ[1].SetActive(false);
        MECANIC_SLOT.REELS[1].SYMBOL_LUZ[1].SetActive(false);
        MECANIC_SLOT.REELS[2].SYMBOL_LUZ[1].SetActive(false);
        MECANIC_SLOT.REELS[0].SYMBOL_LUZ[2].SetActive(false);
        MECANIC_SLOT.REELS[1].SYMBOL_LUZ[2].SetActive(false);
        MECANIC_SLOT.REELS[2].SYMBOL_LUZ[2].SetActive(false);
        if (MECANIC_SLOT.REELS.Length == 4) MECANIC_SLOT.REELS[3].SYMBOL_LUZ[1].SetActive(false);
        for (int k = 0; k < GO_LINE.Length; k++)
        {
            GO_LINE[k].SetActive(false);
        }
    }
}
