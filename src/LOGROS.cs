/*
 * Tracks six tiered achievement categories, each with a progress counter and a level stored in
 * ObscuredPrefs, and writes each category's goal, reward and percentage into six parallel TextBox
 * rows. Start fills the seven-tier goal tables and the shared reward tables, then renders every
 * row. The ADD methods run as progress happens: each compares its counter with the goal for the
 * current level, then either announces completion through CARTELES_HUB or redraws only the
 * percentage. The row index ties a category to its labels: 0 spin, 1 torneo, 2 bonus, 3 bigwin, 4
 * keno, 5 creditos.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using CatlikeCoding.TextBox;

public class LOGROS : MonoBehaviour
{

    public CARTELES_HUB CARTELES_HUB;

    /// <summary>
    /// Goal tables, one per category, indexed by that category's stored level from 0 to 6; a
    /// counter at or above the entry completes the tier.
    /// </summary>
    int[] LOGROSPIN= new int[7];
    int[] LOGROTORNEO = new int[7];
    int[] LOGROBONUS = new int[7];
    int[] LOGROBIGWIN = new int[7];
    int[] LOGROKENO = new int[7];
    /// <summary>
    /// This is long because the top tier, 10000000000, does not fit in an int.
    /// </summary>
    long[] LOGROCREDITOS = new long[7];

    /// <summary>
    /// Reward tables shared by all categories: the same level index picks the coin amount in _C and
    /// the P.VIP amount in _V, so level 2 in any category shows 25,000$ + 10 P.VIP.
    /// </summary>
    int[] LOGROS_PREMIO_C = new int[7];
    int[] LOGROS_PREMIO_V = new int[7];

    /// <summary>
    /// One TextBox per category row; each array holds six, so index 5 is the last row.
    /// </summary>
    public TextBox[] TX_NAME = new TextBox[6];
    public TextBox[] TX_PREMIO = new TextBox[6];
    public TextBox[] TX_PORCEN = new TextBox[6];
    // Start is called before the first frame update
    void Start()
    {
        // The tables must be filled before the refresh calls below, since each percentage divides
        // by a goal entry and an unset entry of 0 would throw a DivideByZeroException.
        LOGROS_PREMIO_C[0] = 1000;
        LOGROS_PREMIO_C[1] = 5000;
        LOGROS_PREMIO_C[2] = 25000;
        LOGROS_PREMIO_C[3] = 100000;
        LOGROS_PREMIO_C[4] = 250000;
        LOGROS_PREMIO_C[5] = 500000;
        LOGROS_PREMIO_C[6] = 2000000;

        LOGROS_PREMIO_V[0] = 1;
        LOGROS_PREMIO_V[1] =  5 ;
        LOGROS_PREMIO_V[2] = 10;
        LOGROS_PREMIO_V[3] =  15;
        LOGROS_PREMIO_V[4] = 20;
        LOGROS_PREMIO_V[5] = 30;
        LOGROS_PREMIO_V[6] = 50;


        //SPIN
        LOGROSPIN[0] = 100;
        LOGROSPIN[1] = 1000;
        LOGROSPIN[2] = 10000;
        LOGROSPIN[3] = 50000;
        LOGROSPIN[4] = 100000;
        LOGROSPIN[5] = 250000;
        LOGROSPIN[6] = 1000000;

        //TORNEO

        LOGROTORNEO[0] = 1;
        LOGROTORNEO[1] = 5;
        LOGROTORNEO[2] = 20;
        LOGROTORNEO[3] = 50;
        LOGROTORNEO[4] = 100;
        LOGROTORNEO[5] = 200;
        LOGROTORNEO[6] = 500;


        //BONUS
        LOGROBONUS[0] = 5;
        LOGROBONUS[1] = 10;
        LOGROBONUS[2] = 25;
        LOGROBONUS[3] = 50;
        LOGROBONUS[4] = 100;
        LOGROBONUS[5] = 250;
        LOGROBONUS[6] = 500;

        //BIGWIN
        LOGROBIGWIN[0] = 5;
        LOGROBIGWIN[1] = 10;
        LOGROBIGWIN[2] = 25;
        LOGROBIGWIN[3] = 50;
        LOGROBIGWIN[4] = 100;
        LOGROBIGWIN[5] = 250;
        LOGROBIGWIN[6] = 500;


        //KENO
        LOGROKENO[0] = 10;
        LOGROKENO[1] = 50;
        LOGROKENO[2] = 250;
        LOGROKENO[3] = 1000;
        LOGROKENO[4] = 5000;
        LOGROKENO[5] = 25000;
        LOGROKENO[6] = 100000;

        //CREDITOS
        LOGROCREDITOS[0] = 10000;
        LOGROCREDITOS[1] = 250000;
        LOGROCREDITOS[2] = 5000000;
        LOGROCREDITOS[3] = 25000000;
        LOGROCREDITOS[4] = 50000000;
        LOGROCREDITOS[5] = 100000000;
        LOGROCREDITOS[6] = 10000000000;






        // ObscuredPrefs.GetInt gives 0 for an unset key, so a new profile is measured against tier
        // 0. Spin and bigwin get the completed view when the stored count already meets the goal;
        // the other rows always get the progress view.
        if (ObscuredPrefs.GetInt("L_SPIN")>=LOGROSPIN[ObscuredPrefs.GetInt("L_SPIN_LEVEL")]){

            REFRESCARSPIN_WIN();
        }
        else
        {
            REFRESCARSPIN(true);
        }


        if (ObscuredPrefs.GetInt("L_BIGWIN") >= LOGROBIGWIN[ObscuredPrefs.GetInt("L_BIGWIN_LEVEL")])
        {

            REFRESCARBIGWIN_WIN();
        }
        else
        {
            REFRESCARBIGWIN(true);
        }


        REFRESCARTORNEO(true);
        REFRESCARBONUS(true);
        REFRESCARKENO(true);
        REFRESCARCREDITOS(true);








    }

    /// <summary>
    /// Compares the stored L_SPIN count as it is; this method does not change it. On completion it
    /// shows the banner with the goal, such as "JUEGA 100 SPIN" at level 0, and switches row 0 to
    /// the completed view.
    /// </summary>
    public void ADDSPIN()
    {
        if (ObscuredPrefs.GetInt("L_SPIN")>=LOGROSPIN[ObscuredPrefs.GetInt("L_SPIN_LEVEL")])
        {
            CARTELES_HUB.LOGROS_SHOW(true, "JUEGA " + LOGROSPIN[ObscuredPrefs.GetInt("L_SPIN_LEVEL")] + " SPIN", "COMPLETADO", true);
            REFRESCARSPIN_WIN();
           
        }
        else
        {

            REFRESCARSPIN(false);
        }
    }


    public void ADDBIGWIN()
    {
        // The counter is incremented before the check, so at level 0 the fifth call makes 5 >= 5
        // and announces completion.
        ObscuredPrefs.SetInt("L_BIGWIN", ObscuredPrefs.GetInt("L_BIGWIN" ) + 1);
        if (ObscuredPrefs.GetInt("L_BIGWIN") >= LOGROBIGWIN[ObscuredPrefs.GetInt("L_BIGWIN_LEVEL")])
        {
            CARTELES_HUB.LOGROS_SHOW(true, "GANA " + LOGROBIGWIN[ObscuredPrefs.GetInt("L_BIGWIN_LEVEL")] + " BIGWIN", "COMPLETADO", true);
            REFRESCARBIGWIN_WIN();
            Debug.Log("LOGRO DESBLOQUEADO");
        }
        else
        {

            REFRESCARBIGWIN(false);
        }
    }





    /// <summary>
    /// The argument is rounded to the nearest int before it is added, so 12.6 adds 13.
    /// </summary>
    public void ADDCREDITOS(float number)
    {
        ObscuredPrefs.SetInt("L_CREDITOS", ObscuredPrefs.GetInt("L_CREDITOS") + Mathf.RoundToInt(number));
        if (ObscuredPrefs.GetInt("L_CREDITOS") >= LOGROCREDITOS[ObscuredPrefs.GetInt("L_CREDITOS_LEVEL")])
        {
            CARTELES_HUB.LOGROS_SHOW(true, "GANA " + LOGROCREDITOS[ObscuredPrefs.GetInt("L_CREDITOS_LEVEL")] + " CR", "COMPLETADO", true);
            REFRESCARCREDITOS(false);
            Debug.Log("LOGRO DESBLOQUEADO");
        }
        else
        {

            REFRESCARCREDITOS(false);
        }
    }




    /// <summary>
    /// Shows row 0 as done: the percentage is written as a fixed 100% rather than computed, and
    /// "N0" formats the goal with the current culture's group separators, such as 10,000.
    /// </summary>
    public void REFRESCARSPIN_WIN()
    {


        TX_PREMIO[0].SetText("JUEGA " + LOGROSPIN[ObscuredPrefs.GetInt("L_SPIN_LEVEL")].ToString("N0") + " SPIN");
        TX_PREMIO[0].RenderText();

        TX_NAME[0].SetText(LOGROS_PREMIO_C[ObscuredPrefs.GetInt("L_SPIN_LEVEL")].ToString("N0") + "$ + " + LOGROS_PREMIO_V[ObscuredPrefs.GetInt("L_SPIN_LEVEL")] + " P.VIP");
        TX_NAME[0].RenderText();

        TX_PORCEN[0].SetText("100%");
        TX_PORCEN[0].RenderText();

    }

    /// <summary>
    /// With modo true the goal and reward labels are rewritten, as on first display; with false
    /// only the percentage is redrawn, which is all a progress update changes.
    /// </summary>
    public void REFRESCARSPIN(bool modo)
    {


        if (modo)
        {


            TX_NAME[0].SetText("JUEGA " + LOGROSPIN[ObscuredPrefs.GetInt("L_SPIN_LEVEL")].ToString("N0") + " SPIN");
            TX_NAME[0].RenderText();
            TX_PREMIO[0].SetText(LOGROS_PREMIO_C[ObscuredPrefs.GetInt("L_SPIN_LEVEL")].ToString("N0") + "$ + " + LOGROS_PREMIO_V[ObscuredPrefs.GetInt("L_SPIN_LEVEL")] + " P.VIP");
            TX_PREMIO[0].RenderText();
        }

        // Integer division truncates: 250 spins against the level 1 goal of 1000 gives 25000 /
        // 1000 = 25%, and 999 gives 99%. Values above 100% are not clamped.
        TX_PORCEN[0].SetText(((ObscuredPrefs.GetInt("L_SPIN") * 100) / LOGROSPIN[ObscuredPrefs.GetInt("L_SPIN_LEVEL")]) + "%");
        TX_PORCEN[0].RenderText();

    }


    public void REFRESCARTORNEO(bool modo)
    {


        if (modo)
        {



            // The same level picks both the goal and the entries from the shared reward tables, as
            // in every row.
            TX_NAME[1].SetText("TOP10 " + LOGROTORNEO[ObscuredPrefs.GetInt("L_TORNEO_LEVEL")].ToString("N0") + " TORNEO");
            TX_NAME[1].RenderText();
            TX_PREMIO[1].SetText(LOGROS_PREMIO_C[ObscuredPrefs.GetInt("L_TORNEO_LEVEL")].ToString("N0") + "$ + " + LOGROS_PREMIO_V[ObscuredPrefs.GetInt("L_TORNEO_LEVEL")] + " P.VIP");
            TX_PREMIO[1].RenderText();
        }

        // This follows the same truncating formula as row 0, so 3 against the level 1 goal of 5
        // shows 60%.
        TX_PORCEN[1].SetText(((ObscuredPrefs.GetInt("L_TORNEO") * 100) / LOGROTORNEO[ObscuredPrefs.GetInt("L_TORNEO_LEVEL")]) + "%");
        TX_PORCEN[1].RenderText();

    }



    public void REFRESCARBONUS(bool modo)
    {


        if (modo)
        {


            TX_NAME[2].SetText("SPIN " + LOGROBONUS[ObscuredPrefs.GetInt("L_BONUS_LEVEL")].ToString("N0") + " BONUSXL");
            TX_NAME[2].RenderText();
            TX_PREMIO[2].SetText(LOGROS_PREMIO_C[ObscuredPrefs.GetInt("L_BONUS_LEVEL")].ToString("N0") + "$ + " + LOGROS_PREMIO_V[ObscuredPrefs.GetInt("L_BONUS_LEVEL")] + " P.VIP");
            TX_PREMIO[2].RenderText();
        }

        TX_PORCEN[2].SetText(((ObscuredPrefs.GetInt("L_BONUS") * 100) / LOGROBONUS[ObscuredPrefs.GetInt("L_BONUS_LEVEL")]) + "%");
        TX_PORCEN[2].RenderText();

    }


    /// <summary>
    /// Completed view for row 3, the counterpart of REFRESCARSPIN_WIN; like it, the percentage is
    /// fixed at 100%.
    /// </summary>
    public void REFRESCARBIGWIN_WIN()
    {





        

            TX_PREMIO[3].SetText(string.Empty + LOGROBIGWIN[ObscuredPrefs.GetInt("L_BIGWIN_LEVEL")].ToString("N0") + " BIG WIN");
            TX_PREMIO[3].RenderText();
            TX_NAME[3].SetText(LOGROS_PREMIO_C[ObscuredPrefs.GetInt("L_BIGWIN_LEVEL")].ToString("N0") + "$ + " + LOGROS_PREMIO_V[ObscuredPrefs.GetInt("L_BIGWIN_LEVEL")] + " P.VIP");
            TX_NAME[3].RenderText();

        TX_PORCEN[3].SetText("100%");
        TX_PORCEN[3].RenderText();

    }


    public void REFRESCARBIGWIN(bool modo)
    {


        if (modo)
        {





            TX_NAME[3].SetText(string.Empty + LOGROBIGWIN[ObscuredPrefs.GetInt("L_BIGWIN_LEVEL")].ToString("N0") + " BIG WIN");
            TX_NAME[3].RenderText();
            TX_PREMIO[3].SetText(LOGROS_PREMIO_C[ObscuredPrefs.GetInt("L_BIGWIN_LEVEL")].ToString("N0") + "$ + " + LOGROS_PREMIO_V[ObscuredPrefs.GetInt("L_BIGWIN_LEVEL")] + " P.VIP");
            TX_PREMIO[3].RenderText();
        }

        // With L_BIGWIN at 7 and level 1 (goal 10) this gives 70%.
        TX_PORCEN[3].SetText(((ObscuredPrefs.GetInt("L_BIGWIN") * 100) / LOGROBIGWIN[ObscuredPrefs.GetInt("L_BIGWIN_LEVEL")]) + "%");
        TX_PORCEN[3].RenderText();

    }



    public void REFRESCARKENO(bool modo)
    {


        if (modo)
        {


            TX_NAME[4].SetText("KENO WIN " + LOGROKENO[ObscuredPrefs.GetInt("L_KENO_LEVEL")].ToString("N0") + " CR");
            TX_NAME[4].RenderText();
            TX_PREMIO[4].SetText(LOGROS_PREMIO_C[ObscuredPrefs.GetInt("L_KENO_LEVEL")].ToString("N0") + "$ + " + LOGROS_PREMIO_V[ObscuredPrefs.GetInt("L_KENO_LEVEL")] + " P.VIP");
            TX_PREMIO[4].RenderText();
        }

        // For example, 500 against the level 1 goal of 50 shows 1000%, since the result is not
        // capped.
        TX_PORCEN[4].SetText(((ObscuredPrefs.GetInt("L_KENO") * 100) / LOGROKENO[ObscuredPrefs.GetInt("L_KENO_LEVEL")]) + "%");
        TX_PORCEN[4].RenderText();

    }


    public void REFRESCARCREDITOS(bool modo)
    {


        if (modo)
        {

            TX_NAME[5].SetText("WIN " + LOGROCREDITOS[ObscuredPrefs.GetInt("L_CREDITOS_LEVEL")].ToString("N0") + " CR");
            TX_NAME[5].RenderText();
            TX_PREMIO[5].SetText(LOGROS_PREMIO_C[ObscuredPrefs.GetInt("L_CREDITOS_LEVEL")].ToString("N0") + "$ + " + LOGROS_PREMIO_V[ObscuredPrefs.GetInt("L_CREDITOS_LEVEL")] + " P.VIP");
            TX_PREMIO[5].RenderText();
        }

        // The counter is widened to long before the multiply, because an int count of 30,000,000
        // times 100 would exceed the int range; the divisor is already long. For example, 125,000
        // at level 1 (goal 250,000) shows 50%.
        TX_PORCEN[5].SetText((((long)ObscuredPrefs.GetInt("L_CREDITOS") * 100) / LOGROCREDITOS[ObscuredPrefs.GetInt("L_CREDITOS_LEVEL")]) + "%");
        TX_PORCEN[5].RenderText();

    }





}
