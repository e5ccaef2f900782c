/*
 * Holds the five-card hand of a video poker machine: it spawns the card objects, tracks which ones
 * are held, and scores the hand when WINNER is called. Scoring reads each card's suit and rank
 * index and counts ranks into WINNER_NUMEROS. From those counts it derives flush, straight and
 * group flags, then walks a pay table chosen by POKER_GENERICO.MODO ("WILD", "ULTIMATE" or any
 * other value). Payouts go through GANAS or GANAS_ULTIMATE, which use TEMP_WIN so that only the
 * best hand counts, and they credit POKER_GENERICO. In ULTIMATE mode a win sets TEMP_MULTI for the
 * next hand, and REINICIAR then hides the win banner and shows or clears that multiplier.
 */
using UnityEngine;
using CatlikeCoding.TextBox;
using System.Collections;

public class CS_MANO_PRINCIPAL : MonoBehaviour
{
    public POKER_GENERICO POKER_GENERICO;
    public GameObject PF_CARTA;
    public TextBox TEXT_WIN;

    public SpriteRenderer TEXT_ULTIMATE;
    public SpriteRenderer TEXT_ULTIMATE_NEXT;
    public SpriteRenderer TEXT_ULTIMATE_NEXT_MULTI;

    public GameObject WIN;
    public SpriteRenderer SR_WIN;
    /// <summary>
    /// Largest payout accepted during the current WINNER call; it is reset to 0 there, and GANAS
    /// and GANAS_ULTIMATE compare against it so only the best-paying line counts.
    /// </summary>
    private float TEMP_WIN;

    /// <summary>
    /// Set by any GANAS_ULTIMATE call, even one that pays nothing new; if it stays false after the
    /// ULTIMATE table, the multiplier resets to 1.
    /// </summary>
    private bool TEMP_GANAR;
    public bool W_POKER;
    public bool W_POKER_WILD;
    public bool W_TRIO;
    /// <summary>
    /// WILD mode only: sizes of the first and second groups of two or more equal non-wild ranks, in
    /// ascending rank index order; 0 when absent.
    /// </summary>
    public int W_GRUPO1;
    public int W_GRUPO2;
    /// <summary>
    /// Number of ranks held exactly once, ace included; a straight end is only recorded when this
    /// plus W_WILD reaches 5.
    /// </summary>
    public int TEMP_ESCALERA;
    public bool TEMP_AS;
    public bool ROYAL;
    /// <summary>
    /// Non-wild modes: count of ranks held exactly twice, so 2 means two pair.
    /// </summary>
    public int W_PAREJA;
    public int W_CORRELATIVO;
    public bool W_ESCALERA;
    public int W_WILD;
    public bool W_FIGURA;

    public CS_CARTA[] CS_ARRAY_CARTA = new CS_CARTA[5];
    public GameObject[] GO_ARRAY_CARTA = new GameObject[5];

    public bool[] CHECK_CARTA = new bool[5];

    public int[] CARTA_PALO = new int[5];
    public int[] CARTA_NUMERO = new int[5];
    /// <summary>
    /// Cards per rank index; index 0 is the ace, and indices 0 and 9 to 12 are the ranks the royal
    /// checks add up.
    /// </summary>
    public int[] WINNER_NUMEROS = new int[13];
    /// <summary>
    /// Multiplier applied to the next ULTIMATE payout; 1 means none.
    /// </summary>
    public int TEMP_MULTI = 1;

    public bool W_COLOR = true;
    /// <summary>
    /// Lowest and highest rank index of a candidate straight, -1 when unset; FIN becomes 13 when an
    /// ace plays high, so with no wilds a straight is FIN minus INICIO equal to 4.
    /// </summary>
    public int W_ESCALERA_INICIO = -1;
    public int W_ESCALERA_FIN = -1;
    /// <summary>
    /// Card value last passed to CREATE_CARTAS for each slot, returned by CARTA.
    /// </summary>
    private int[] CARTA_ID = new int[5];

    /// <summary>
    /// Every slot starts with its hold flag set and its card loaded with -1.
    /// </summary>
    void Start()
    {
        POKER_GENERICO = GameObject.Find("DATA_MACHINE").GetComponent("POKER_GENERICO") as POKER_GENERICO;
        SR_WIN = WIN.GetComponent("SpriteRenderer") as SpriteRenderer;
        CHECK_CARTA[0] = true;
        CHECK_CARTA[1] = true;
        CHECK_CARTA[2] = true;
        CHECK_CARTA[3] = true;
        CHECK_CARTA[4] = true;
        CREATE_CARTAS(0, -1);
        CREATE_CARTAS(1, -1);
        CREATE_CARTAS(2, -1);
        CREATE_CARTAS(3, -1);
        CREATE_CARTAS(4, -1);
    }
    public int CARTA(int id)
    {
        return CARTA_ID[id];
    }
    public bool ISCHECK(int id)
    {
        return CHECK_CARTA[id];
    }

    /// <summary>
    /// Only destroys the card object while the slot keeps its reference; Unity compares destroyed
    /// objects equal to null, so a later CREATE_CARTAS on this slot spawns a new card once
    /// destruction completes.
    /// </summary>
    public void DELETE(int id)
    {
        Destroy(GO_ARRAY_CARTA[id].gameObject);
    }

    /// <summary>
    /// Scores the five current cards and pays through GANAS or GANAS_ULTIMATE; all hand flags are
    /// reset first, and only TEMP_MULTI carries over between calls.
    /// </summary>
    public void WINNER()
    {
        for (int i = 0; i < WINNER_NUMEROS.Length; i++)
        {
            WINNER_NUMEROS[i] = 0;
        }
        // Each CS_CARTA must report a rank from 0 to 12, because the rank is used as an index into
        // WINNER_NUMEROS.
        for (int i = 0; i < 5; i++)
        {
            CARTA_PALO[i] = CS_ARRAY_CARTA[i].R_PALO();
            CARTA_NUMERO[i] = CS_ARRAY_CARTA[i].R_NUMERO();
        }
        // p holds the suit of the first non-wild card; any later non-wild card with another suit
        // clears W_COLOR, so wild cards never break a flush.
        int p = -1;
        W_COLOR = true;

        W_POKER = false;
        W_POKER_WILD = false;
        W_TRIO = false;
        W_GRUPO1 = 0;
        W_GRUPO2 = 0;
        TEMP_ESCALERA = 0;
        TEMP_AS = false;
        ROYAL = false;
        W_PAREJA = 0;
        W_CORRELATIVO = 0;
        W_ESCALERA_INICIO = -1;
        W_ESCALERA = false;
        W_ESCALERA_FIN = -1;

        W_WILD = 0;
        W_FIGURA = false;

        for (int i = 0; i < 5; i++)
        {
            if (POKER_GENERICO.MODO == "WILD" && CARTA_NUMERO[i] == 1) // AND ES WILD
            {
                W_WILD++;
            }else{
                if (p == -1)
                {
                    p = CARTA_PALO[i];
                }
                if (p != CARTA_PALO[i])
                {
                    W_COLOR = false;
                }
            } 
            WINNER_NUMEROS[CARTA_NUMERO[i]]++;
        }

        // Walks ranks in ascending order. The first non-ace singleton sets INICIO, and the
        // singleton that brings TEMP_ESCALERA plus W_WILD to 5 sets FIN; an ace then either lifts
        // FIN to 13 or drops INICIO to 0. Any paired non-wild rank keeps that total below 5, so
        // FIN stays -1.
        for (int i = 0; i < WINNER_NUMEROS.Length; i++)
        {
            if (WINNER_NUMEROS[i] == 1)
            {
                if (POKER_GENERICO.MODO == "WILD")
                {
                    if (i == 1) // 1 ES COMODIN EN WILD
                    {

                    }
                    else if(i == 0) // 0 es AS
                    {
                        TEMP_AS = true;
                        TEMP_ESCALERA++;
                    }else{
                        TEMP_ESCALERA++;
                        if (W_ESCALERA_INICIO == -1)
                        {
                            W_ESCALERA_INICIO = i;
                        }else{
                            if (W_WILD+TEMP_ESCALERA == 5)
                            {
                                W_ESCALERA_FIN = i;
                                if (TEMP_AS)
                                {
                                    // With wilds the ace can play high sooner: A, 10, J plus two
                                    // wilds gives indices 0, 9, 10, the count reaches 5 at i = 10,
                                    // FIN becomes 13, and 13 - 9 = 4.
                                    if (i > 9)
                                    {
                                        W_ESCALERA_FIN = 13;
                                    }else{
                                        // Otherwise the ace plays low: A, 3, 4 plus two wilds
                                        // reaches 5 at i = 3, INICIO becomes 0, and the span of 3
                                        // is accepted by the two-wild check.
                                        W_ESCALERA_INICIO = 0;
                                    }
                                }
                            } 
                        }
                    }
                }else{
                    if(i == 0) // 0 es AS
                    {
                        TEMP_AS = true;
                        TEMP_ESCALERA++;
                    }else{
                        TEMP_ESCALERA++;
                        if (W_ESCALERA_INICIO == -1)
                        {
                            W_ESCALERA_INICIO = i;
                        }else{
                            if (W_WILD+TEMP_ESCALERA == 5)
                            {
                                W_ESCALERA_FIN = i;
                                if (TEMP_AS)
                                {
                                    // Example: 10, J, Q, K, A (indices 9 to 12 and 0) reach 5 at i
                                    // = 12, giving FIN 13 and a span of 4; A, 2, 3, 4, 5 reach 5
                                    // at i = 4, INICIO drops to 0, and the span is again 4.
                                    if (i > 10)
                                    {
                                        W_ESCALERA_FIN = 13;
                                    }else{
                                        W_ESCALERA_INICIO = 0;
                                    }
                                }
                            }
                        }
                    }
                }

                
            }
            // Group counting. In WILD mode the wild rank is kept out of W_GRUPO1 and W_GRUPO2
            // because W_WILD already counts it, and W_POKER_WILD marks four wild cards.
            if (POKER_GENERICO.MODO == "WILD")
            {
                if (i == 1) // 1 ES COMODIN EN WILD
                {
                    W_CORRELATIVO++;
                    if(W_WILD == 4)
                    {
                        W_POKER_WILD = true;
                    }
                }else if(WINNER_NUMEROS[i] > 1)
                {
                    if (W_GRUPO1 == 0)
                    {
                        W_GRUPO1 = WINNER_NUMEROS[i];
                    }else{
                        W_GRUPO2 = WINNER_NUMEROS[i];
                    }
                }
            }else{
                if (WINNER_NUMEROS[i] == 4)
                {
                    W_POKER = true;
                }
                if (WINNER_NUMEROS[i] == 3)
                {
                    W_TRIO = true;
                }
                if (WINNER_NUMEROS[i] == 2)
                {
                    // Only pairs of the ace or of indices 10 to 12 qualify for JACKS OR BETTER.
                    if (i == 0 || i > 9)
                    {
                        W_FIGURA = true;
                    }
                    W_PAREJA++;
                }
            }
        }
        // GANAS adds only the difference over TEMP_WIN, so the total credited equals the best
        // matching line. Example: a non-royal wild straight flush first pays 2 for STRAIGHT, then
        // 6 more for STRAIGHT FLUSH (8 - 2), and FLUSH at 3 is then ignored.
        TEMP_WIN = 0;
        if (POKER_GENERICO.MODO == "WILD")
        {
            // Each wild can fill a gap or extend an end, so a smaller span is accepted as wilds
            // increase: one wild allows a span of 3 or 4, and two allow 2 to 4.
            if (W_WILD == 0 && W_ESCALERA_FIN-W_ESCALERA_INICIO == 4)
            {
                W_ESCALERA = true;
                GANAS(2,"STRAIGHT",1);
            }
            if (W_WILD == 1)
            {
                if (W_ESCALERA_FIN-W_ESCALERA_INICIO == 4)
                {
                    W_ESCALERA = true;
                    GANAS(2,"STRAIGHT",1);
                }
                if (W_ESCALERA_FIN-W_ESCALERA_INICIO == 3)
                {
                    W_ESCALERA = true;
                    GANAS(2,"STRAIGHT",1);
                }
            }
            if (W_WILD == 2)
            {
                if (W_ESCALERA_FIN-W_ESCALERA_INICIO == 4)
                {
                    W_ESCALERA = true;
                    GANAS(2,"STRAIGHT",1);
                }
                if (W_ESCALERA_FIN-W_ESCALERA_INICIO == 3)
                {
                    W_ESCALERA = true;
                    GANAS(2,"STRAIGHT",1);
                }
                if (W_ESCALERA_FIN-W_ESCALERA_INICIO == 2)
                {
                    W_ESCALERA = true;
                    GANAS(2,"STRAIGHT",1);
                }
            }
            if (W_WILD == 3)
            {
                // With three wilds only two real cards remain: two non-ace cards count if their
                // index gap is 1 to 4, and an ace plus one card counts when that card's index is
                // below 5 or above 8. Such a hand also pays 4 OF A KIND, which outranks the
                // straight.
                if (W_ESCALERA_FIN-W_ESCALERA_INICIO > 0 && W_ESCALERA_FIN-W_ESCALERA_INICIO < 5 || TEMP_AS && (W_ESCALERA_INICIO < 5 || W_ESCALERA_INICIO > 8))
                {
                    W_ESCALERA = true;
                    GANAS(2,"STRAIGHT",1);
                }
            }
            // Royal when every non-wild card is an ace or has index 9 to 12.
            if (W_ESCALERA && WINNER_NUMEROS[0] + WINNER_NUMEROS[9] + WINNER_NUMEROS[10] + WINNER_NUMEROS[11] + WINNER_NUMEROS[12] + W_WILD == 5)
            {
                ROYAL = true;
            }
            if (W_ESCALERA && W_COLOR && ROYAL)
            {
                if (W_WILD == 0)
                {
                    GANAS(800,"ROYAL FLUSH NO DEUCES",9);
                }else{
                    GANAS(20,"ROYAL FLUSH WITH DEUCES",7);
                }
            }
            if (W_POKER_WILD)
            {
                GANAS(200,"4 DEUCES",8);
            }
            // Example: a pair plus three wilds gives 2 + 3 = 5.
            if (W_GRUPO1+W_WILD == 5)
            {
                GANAS(10,"5 OF A KIND",6);
            }
            if (W_ESCALERA && W_COLOR && !ROYAL)
            {
                GANAS(8,"STRAIGHT FLUSH",5);
            }
            if (W_GRUPO1+W_WILD == 4)
            {
                GANAS(4,"4 OF A KIND",4);
            }
            if (W_WILD == 3)
            {
                GANAS(4,"4 OF A KIND",4);
            }
            // Two pair plus one wild: 2 + 1 = 3 with the other group at 2 makes a full house; the
            // next check covers the wild joining the second group.
            if (W_GRUPO1+W_WILD == 3 && W_GRUPO2 == 2)
            {
                GANAS(4,"FULL HOUSE",3);
            }
            if (W_GRUPO2+W_WILD == 3 && W_GRUPO1 == 2)
            {
                GANAS(4,"FULL HOUSE",3);
            }
            if (W_COLOR)
            {
                GANAS(3,"FLUSH",2);
            }
            // Two wilds with no paired rank make three of a kind; one wild with a single pair is
            // caught by the next check.
            if (W_WILD == 2 && W_GRUPO1 == 0)
            {
                GANAS(1,"3 OF A KIND",0);
            }
            if (W_GRUPO1+W_WILD == 3 && W_GRUPO2 == 0)
            {
                GANAS(1,"3 OF A KIND",0);
            }
        }else  if (POKER_GENERICO.MODO == "ULTIMATE")
        {
            // Lines are listed in strictly descending payout, so only the first match passes the
            // TEMP_WIN test; GANAS_ULTIMATE credits the full multiplied amount, so this order has
            // to stay descending.
            TEMP_GANAR = false;
            if (W_ESCALERA_FIN-W_ESCALERA_INICIO == 4)
            {
                W_ESCALERA = true;
            }
            if (W_ESCALERA && WINNER_NUMEROS[0] + WINNER_NUMEROS[9] + WINNER_NUMEROS[10] + WINNER_NUMEROS[11] + WINNER_NUMEROS[12] == 5)
            {
                ROYAL = true;
            }
            if (W_ESCALERA && W_COLOR && ROYAL)
            {
                GANAS_ULTIMATE(400,2,"ROYAL FLUSH",8);
            }
            if (W_ESCALERA && W_COLOR)
            {
                GANAS_ULTIMATE(25,2,"STRAIGHT FLUSH",7);
            }
            if (W_POKER)
            {
                GANAS_ULTIMATE(10,2,"4 OF A KIND",6);
            }
            if (W_TRIO && W_PAREJA == 1)
            {
                GANAS_ULTIMATE(3,12,"FULL HOUSE",5);
            }
            if (W_COLOR)
            {
                GANAS_ULTIMATE(2.5f,11,"FLUSH",4);
            }
            if (W_ESCALERA)
            {
                GANAS_ULTIMATE(2,8,"STRAIGHT",3);
            }
            if (W_TRIO && W_PAREJA == 0)
            {
                GANAS_ULTIMATE(1.5f,4,"3 OF A KIND",2);
            }
            if (W_PAREJA == 2)
            {
                GANAS_ULTIMATE(1,3,"TWO PAIR",1);
            }
            if (W_PAREJA == 1 && W_FIGURA)
            {
                GANAS_ULTIMATE(0.5f,2,"JACKS OR BETTER",0);
            }
            // A hand that pays nothing resets the multiplier for the next hand.
            if(!TEMP_GANAR)
            {
                TEMP_MULTI = 1;
            }
        }else{
            // Any other mode uses the plain table, listed from highest to lowest so that only the
            // first match is credited.
            if (W_ESCALERA_FIN-W_ESCALERA_INICIO == 4)
            {
                W_ESCALERA = true;
            }
            if (W_ESCALERA && WINNER_NUMEROS[0] + WINNER_NUMEROS[9] + WINNER_NUMEROS[10] + WINNER_NUMEROS[11] + WINNER_NUMEROS[12] == 5)
            {
                ROYAL = true;
            }
            if (W_ESCALERA && W_COLOR && ROYAL)
            {
                GANAS(800,"ROYAL FLUSH",8);
            }
            if (W_ESCALERA && W_COLOR)
            {
                GANAS(50,"STRAIGHT FLUSH",7);
            }
            if (W_POKER)
            {
                GANAS(25,"4 OF A KIND",6);
            }
            if (W_TRIO && W_PAREJA == 1)
            {
                GANAS(7,"FULL HOUSE",5);
            }
            if (W_COLOR)
            {
                GANAS(5,"FLUSH",4);
            }
            if (W_ESCALERA)
            {
                GANAS(4,"STRAIGHT",3);
            }
            if (W_TRIO && W_PAREJA == 0)
            {
                GANAS(3,"3 OF A KIND",2);
            }
            if (W_PAREJA == 2)
            {
                GANAS(2,"TWO PAIR",1);
            }
            if (W_PAREJA == 1 && W_FIGURA)
            {
                GANAS(1,"JACKS OR BETTER",0);
            }
        }
    }
    /// <summary>
    /// Prepares the display for a new hand. In ULTIMATE mode it clears the next-multiplier sprites
    /// and shows the multiplier carried over from the last WINNER; the lookup repeats Start's in
    /// case this runs before Start.
    /// </summary>
    public void REINICIAR()
    {
        if (POKER_GENERICO == null)
        {
            POKER_GENERICO = GameObject.Find("DATA_MACHINE").GetComponent("POKER_GENERICO") as POKER_GENERICO;
        }
        WIN.SetActive(false);
        if (POKER_GENERICO.MODO == "ULTIMATE")
        {
            TEXT_ULTIMATE_NEXT.sprite = null;
            TEXT_ULTIMATE_NEXT_MULTI.sprite = null;
            if (TEMP_MULTI == 1)
            {
                TEXT_ULTIMATE.sprite = null;
            }else{
                StartCoroutine(animarmulti(TEMP_MULTI));
            }
        }
    }

    /// <summary>
    /// Blinks the multiplier sprite four times (0.2 s on, 0.1 s off) and leaves it shown, about 1.2
    /// s in all; ID indexes MULTI_ULTIMATE by multiplier value.
    /// </summary>
    public IEnumerator animarmulti(int ID)
    {
        TEXT_ULTIMATE.sprite = POKER_GENERICO.MULTI_ULTIMATE[ID];
            yield return new WaitForSeconds(0.2f);
        TEXT_ULTIMATE.sprite = null;
            yield return new WaitForSeconds(0.1f);
        TEXT_ULTIMATE.sprite = POKER_GENERICO.MULTI_ULTIMATE[ID];
            yield return new WaitForSeconds(0.2f);
        TEXT_ULTIMATE.sprite = null;
            yield return new WaitForSeconds(0.1f);
        TEXT_ULTIMATE.sprite = POKER_GENERICO.MULTI_ULTIMATE[ID];
            yield return new WaitForSeconds(0.2f);
        TEXT_ULTIMATE.sprite = null;
            yield return new WaitForSeconds(0.1f);
        TEXT_ULTIMATE.sprite = POKER_GENERICO.MULTI_ULTIMATE[ID];
            yield return new WaitForSeconds(0.2f);
        TEXT_ULTIMATE.sprite = null;
            yield return new WaitForSeconds(0.1f);
        TEXT_ULTIMATE.sprite = POKER_GENERICO.MULTI_ULTIMATE[ID];
    }

    /// <summary>
    /// Credits dinero times the multiplier earned on the previous hand, then stores multinext as
    /// the multiplier for the next one. Example: with TEMP_MULTI at 11, a 3 OF A KIND pays 1.5 x 11
    /// = 16.5 and sets TEMP_MULTI to 4.
    /// </summary>
    public void GANAS_ULTIMATE(float dinero, int multinext, string name, int color)
    {
        TEMP_GANAR = true;
        if (dinero > TEMP_WIN)
        {
            TEMP_WIN = dinero;
            WIN.SetActive(true);
            SR_WIN.material = POKER_GENERICO.COLOR_WINNER[color];
            // This text is replaced right away by the next call, which shows the amount scaled by
            // MIDENOM.
            TEXT_WIN.MI_SetText("GENERAL",name+"\n["+(dinero*TEMP_MULTI)+"]");
            TEXT_WIN.MI_SetText("GENERAL",name+"\n"+(dinero*POKER_GENERICO.MIDENOM).ToString("N0")+"x"+TEMP_MULTI+" = "+((dinero*POKER_GENERICO.MIDENOM)*TEMP_MULTI).ToString("N0")+string.Empty);
            TEXT_ULTIMATE_NEXT_MULTI.sprite = POKER_GENERICO.MULTI_ULTIMATE[multinext];
            TEXT_ULTIMATE_NEXT.sprite = POKER_GENERICO.MULTI_ULTIMATE[0];
            POKER_GENERICO.GANAS(dinero*TEMP_MULTI);
            TEMP_MULTI = multinext;
        }
    }

    /// <summary>
    /// Credits only the amount above TEMP_WIN, so several matching lines in one WINNER call add up
    /// to the best payout; the shown amount is scaled by MIDENOM, but the credit is not.
    /// </summary>
    public void GANAS(int dinero, string name, int color)
    {
        if (dinero > TEMP_WIN)
        {
            POKER_GENERICO.GANAS(dinero - TEMP_WIN);
            WIN.SetActive(true);
            SR_WIN.material = POKER_GENERICO.COLOR_WINNER[color];
            TEXT_WIN.MI_SetText("GENERAL",name+"\n"+((dinero*POKER_GENERICO.MIDENOM).ToString("n0"))+string.Empty);
            TEMP_WIN = dinero;
        }
    }

    /// <summary>
    /// Clears the held look of a card without changing CHECK_CARTA, so ISCHECK still reports the
    /// earlier state.
    /// </summary>
    public void SIN_HOLD(int id)
    {
        CS_ARRAY_CARTA[id].CHECK(false);
    }

    /// <summary>
    /// Toggles the hold flag and keeps the card's visual in step with it.
    /// </summary>
    public void CHECK(int id)
    {
        if (CHECK_CARTA[id])
        {
            CHECK_CARTA[id] = false;
            CS_ARRAY_CARTA[id].CHECK(false);
        }else{
            CHECK_CARTA[id] = true;
            CS_ARRAY_CARTA[id].CHECK(true);
        }
    }

    /// <summary>
    /// Reuses the existing card object when the slot is filled, otherwise spawns one as a child;
    /// slots sit 2.5 units apart, from x = -5 to x = 5.
    /// </summary>
    public void CREATE_CARTAS(int id, int carta)
    {
        if (GO_ARRAY_CARTA[id] == null)
        {
            GO_ARRAY_CARTA[id] = Instantiate(PF_CARTA, transform.position, transform.rotation) as GameObject;
            GO_ARRAY_CARTA[id].name = ("MAINCARTA_"+id);
            CS_ARRAY_CARTA[id] = GO_ARRAY_CARTA[id].GetComponent("CS_CARTA") as CS_CARTA;
            GO_ARRAY_CARTA[id].transform.parent = gameObject.transform;
            GO_ARRAY_CARTA[id].transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            GO_ARRAY_CARTA[id].transform.localPosition = new Vector3(-5 + (id * 2.5f), 0, 0);
            CS_ARRAY_CARTA[id].CARGAR_CARTA(carta);
        }else{
            CS_ARRAY_CARTA[id].CARGAR_CARTA(carta);
        }
        CARTA_ID[id] = carta;
    }
}
