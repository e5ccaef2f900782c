/*
 * Turns a stored denomination index ("DENOM" in ObscuredPrefs) into bet amounts and experience
 * gains, using two 22-entry tables that Start fills. It also chooses the highest denomination the
 * stored "BALANCE" can cover. Tiers whose flag in TRAMO_ACTIVO_DENOM is true are skipped by
 * DENOM_GETMAX and DENOM_ISBETMAX. DENOM_GET_TRAMOS sets those flags, and both methods index that
 * array up to 21.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DENOM : MonoBehaviour
{
    public int[] TRAMO_DENOM = new int[22];
    public long[] EXPERIENCE = new long[22];
    public bool[] TRAMO_ACTIVO_DENOM = new bool[22];
    /// <summary>
    /// Until Start runs, every table entry is zero, so the conversions and the max-bet search
    /// return 0 or pick index 0.
    /// </summary>
    void Start()
    {
        TRAMO_DENOM[0] = 100;
        TRAMO_DENOM[1] = 250;
        TRAMO_DENOM[2] = 500;
        TRAMO_DENOM[3] = 1000;
        TRAMO_DENOM[4] = 2500;
        TRAMO_DENOM[5] = 5000;
        TRAMO_DENOM[6] = 10000;
        TRAMO_DENOM[7] = 25000;
        TRAMO_DENOM[8] = 50000;
        TRAMO_DENOM[9] = 100000;
        TRAMO_DENOM[10] = 250000;
        TRAMO_DENOM[11] = 500000;
        TRAMO_DENOM[12] = 1000000;
        TRAMO_DENOM[13] = 2500000;
        TRAMO_DENOM[14] = 5000000;
        TRAMO_DENOM[15] = 10000000;
        TRAMO_DENOM[16] = 25000000;
        TRAMO_DENOM[17] = 50000000;
        TRAMO_DENOM[18] = 100000000;
        TRAMO_DENOM[19] = 250000000;
        TRAMO_DENOM[20] = 500000000;
        TRAMO_DENOM[21] = 1000000000;

        EXPERIENCE[0] = 4;
        EXPERIENCE[1] = 9;
        EXPERIENCE[2] = 16;
        EXPERIENCE[3] = 28;

        EXPERIENCE[4] = 62;
        EXPERIENCE[5] = 110;
        EXPERIENCE[6] = 200;
        EXPERIENCE[7] = 450;

        EXPERIENCE[8] = 800;
        EXPERIENCE[9] = 1400;
        EXPERIENCE[10] = 3100;
        EXPERIENCE[11] = 5600;

        EXPERIENCE[12] = 10000;
        EXPERIENCE[13] = 20000;
        EXPERIENCE[14] = 33000;
        EXPERIENCE[15] = 55000;

        EXPERIENCE[16] = 120000;
        EXPERIENCE[17] = 200000;
        EXPERIENCE[18] = 400000;
        EXPERIENCE[19] = 1000000;
        EXPERIENCE[20] = 2000000;
        EXPERIENCE[21] = 4000000;
    }

    public void DENOM_GET_TRAMOS(bool[] TRAMO)
    {
        // The caller's array is stored by reference, so later changes the caller makes to it
        // affect tier selection here.
        TRAMO_ACTIVO_DENOM = TRAMO;
    }

    public long ADDEXP()
    {
        // The experience for the current tier is scaled by the stored multiplier, e.g. tier 3 with
        // multiplier 2 gives 28 × 2 = 56.
        return EXPERIENCE[ObscuredPrefs.GetInt("DENOM")] * ObscuredPrefs.GetInt("EXP_MULTI");
    }

	public long ADDCERDITO()
    {
        return EXPERIENCE[ObscuredPrefs.GetInt("DENOM")];
    }

    public long DENOM_LONG_CREDIT_KENO(float CREDIT)
    {
    	
        Debug.Log("		"+"CREDIT" + CREDIT);
        long s_credit;
    	long s_denom = long.Parse(TRAMO_DENOM[ObscuredPrefs.GetInt("DENOM")].ToString());
        s_credit = (long)CREDIT;

        Debug.Log("string" + s_denom* s_credit);

        // Credit is truncated toward zero before scaling, e.g. 2.9 at tier 4 gives 2 × 2500 =
        // 5000.
        long t_credit = s_denom * s_credit;
        return t_credit;
    }


    public long DENOM_LONG_CREDIT(float CREDIT)
    {
        float f_credit;
        long l_credit;
        int i_agregar_cero;
        float f_bet_maxbet = ObscuredPrefs.GetInt("DENOM");
        float s_base = 1;
        // The leading digits repeat with period 3 across the table (10, 25, 5, …). DENOM % 3 picks
        // them, and ceil((DENOM+2)/3) counts the zeros to append.
        switch (ObscuredPrefs.GetInt("DENOM") % 3)
        {
            case 0:
                s_base = 10;
                break;

            case 1:
                s_base = 25;
                break;

            case 2:
                s_base = 5;
                break;
        }

        f_credit = CREDIT * s_base;

        i_agregar_cero = Mathf.CeilToInt((f_bet_maxbet + 2) / 3);
        // From three zeros on, two are applied as a power of ten before rounding and the rest as
        // an integer multiple. For example, DENOM 7 with CREDIT 1 gives round(25 × 100) × 10 =
        // 25000, which matches TRAMO_DENOM[7].
        if (i_agregar_cero >= 3)
        {
            i_agregar_cero -= 2;
            float nc  = Mathf.Round(f_credit * Mathf.Pow(10,2));
            l_credit = (long)nc;
        }
        else
        {
            float nlc = Mathf.Round(f_credit * Mathf.Pow(10, Mathf.CeilToInt((f_bet_maxbet + 2) / 3)));
            l_credit = (long)nlc;
            i_agregar_cero = 0;
        }

        if (i_agregar_cero > 0)
        {
            l_credit *= long.Parse(Mathf.Pow(10, i_agregar_cero).ToString());
        }
        return l_credit;
    }
    public int DENOM_int_id(int denom_id)
    {
        return TRAMO_DENOM[denom_id];
    }
    public int DENOM_int()
    {
        return TRAMO_DENOM[ObscuredPrefs.GetInt("DENOM")];
    }
    public string DENOM_string()
    {
        return TRAMO_DENOM[ObscuredPrefs.GetInt("DENOM")].ToString("N0");
    }
    public int DENOM_GETMAX()
    {
        bool continuar = true;
        int maxbet = 0;
        long credito = ObscuredPrefs.GetLong("BALANCE");
        // At or above the largest table value, the top tier is chosen with no search.
        if (credito >= 1000000000)
        {
            maxbet = 21;
            
        }
        else
        {
            int tramo_activo = 0;
			// The walk moves upward through the tiers and remembers the last unflagged one the
			// balance covers. For example, with balance 3000 and no flags, it stops at index 5
			// (5000) and returns 4.
			while(continuar && maxbet < 22)
			{
				if(TRAMO_ACTIVO_DENOM[maxbet] == false){
					if(TRAMO_DENOM[maxbet] <= credito){
						tramo_activo = maxbet;
						maxbet++;
					}else{
						continuar = false;
						if(maxbet != 0){
							maxbet = tramo_activo;
						}
						
						
					}
				}else{
					maxbet++;
				}
				
			}
			// When the walk runs off the end of the table, it returns the last affordable tier.
			if(maxbet == 22) maxbet = tramo_activo;
        }
        
        Debug.Log("DENOM_GETMAX " + maxbet);
        return maxbet;
    }

    public bool DENOM_ISBETMAX()
    {
        long credito = ObscuredPrefs.GetLong("BALANCE");
        int denom_actual = ObscuredPrefs.GetInt("DENOM");

        if (denom_actual == 21 && credito >= 1000000000)
        {
            return true;
        }
        else
        {
            if (denom_actual != 21)
            {
                bool sigue = false;
                int i = denom_actual+1;
                // This finds the next unflagged tier above the current one. The search stops at 21
                // even when 21 is flagged.
                while (!sigue && i < 21)
                {
                    if (TRAMO_ACTIVO_DENOM[i] == false)
                    {
                        sigue = true;
                    }
                    else
                    {
                        i = i + 1;
                        if (i == 21)
                        {
                            sigue = true;
                        }

                    }
                }
                // The result is true when the current tier is affordable but that next tier is
                // not. For example, DENOM 4 with balance 3000 gives 2500 ≤ 3000 < 5000.
                if (TRAMO_DENOM[denom_actual] <= credito && TRAMO_DENOM[i] > credito)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
