/*
 * Runs a two-wheel prize roulette: a prize wheel of 24 sectors, 15 degrees apart, and a multiplier
 * wheel of 12 slots, 30 degrees apart. It offers a daily spin every 24 hours and a x25 spin on
 * demand. A spin draws both results first, and PULSE turns the wheels each tick at
 * velocidad_premio and velocidad_multi. GIRAR_PREMIOS ramps those speeds up and waits for each
 * wheel to pass its target, then PARARPREMIOS and PARARMULTI take over each wheel, ease it onto
 * its target and pay out. Three self-restarting coroutines refresh the countdown every real
 * second, blink the streak lamps and animate the multiplier materials. Progress lives in
 * ObscuredPrefs keys such as TIME_DIARY, HOY_TIME, RACHA_DIARY, VIP, LEVEL and TUTO.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using CatlikeCoding.TextBox;

public class RULETA_CS : MonoBehaviour {

    /// <summary>
    /// Spin mode: 1 marks the daily spin and SPIN_x25 sets 50. Every check compares against 1, so
    /// any other value is paid and shown as a x25 spin.
    /// </summary>
    private int M_SPIN = 1;
    public SONIDO SONIDO;
    CARTEL_INGAME CARTEL_INGAME;
    TIMEAPP TIMEAPP;
    public AnimationCurve GIRO_PITCH;
    public AudioSource SONIDO_GIRO;
    public AudioSource SONIDO_GIRO2;
    public AnimationCurve acceleracion;
    public AnimationCurve paron;
    public GameObject RUEDA_PREMIOS, BONUS_READY, RUEDA_MULTI,PRESS;
    public GameObject[] GO_RACHA;
    
    /// <summary>
    /// Drawn result of the current spin: fin_premio is a sector 0..23 and fin_premio_GRADO is
    /// sector × 15. fin_multi is a slot 0..11 and fin_multi_GRADO is slot × 30 until PARARMULTI
    /// divides it back to the slot index.
    /// </summary>
    int fin_premio, fin_premio_GRADO, fin_multi, fin_multi_GRADO;
    float velocidad_premio, velocidad_multi;
    bool pulse_b = false;
    public TextBox TX_TEST, TX_RACHA;
    /// <summary>
    /// ESPERAR keeps GIRAR_PREMIOS polling. STOP_PREMIO and STOP_MULTI tell PULSE to leave a wheel
    /// alone once its stop coroutine owns the transform. PRESSBOTON_B records that the button is
    /// shown pressed, so the release runs once.
    /// </summary>
    bool ESPERAR, STOP_PREMIO, STOP_MULTI, PRESSBOTON_B;
    public TextBox TX_VIP1, TX_VIP2;
    /// <summary>
    /// Last angle PULSE read from each wheel, rounded to whole degrees, which GIRAR_PREMIOS
    /// compares against the targets.
    /// </summary>
    int grado_premio_now, grado_multi_now;
    HUB HUB_G;
    public Material[] material_multi;
    /// <summary>
    /// ENSPIN stays true from the start of a spin until PARARMULTI ends it, and it blocks a second
    /// SPIN. ENSPIN_LUZ switches animar_material to its fast blink and is cleared after the bonus
    /// banner.
    /// </summary>
    bool ENSPIN, ENSPIN_LUZ;
    /// <summary>
    /// Cached streak; CONTADOR compares it with RACHA_DIARY so the lamps are redrawn only on
    /// change.
    /// </summary>
    int RACHA;
    /// <summary>
    /// Starts at -1, so the first CONTADOR pass always fills the VIP texts, because stored VIP
    /// levels start at 0.
    /// </summary>
    int VIP = -1;
    VALUES VALUES;
    float[] MULTI_RACHA, MULTI_VIP;
    float[] TIER_MULTI_RULETA;
    /// <summary>
    /// Per-slot count that MULTI adds to each slot's base tier; CARGAR_NUMEROS fills it from the
    /// player level.
    /// </summary>
    public int[] MULTI_SUMAN;
    string[] MULTI_NAME;
    public bool jugada;
    public MeshRenderer[] numeros_renderer;
    public Material[] numeros_tier;
    public Camera C_3D;
    /// <summary>
    /// Builds the lookup tables, finds shared scene objects by name, starts the looping coroutines
    /// and paints the slot numbers. The tables are filled first because CONTADOR and CARGAR_NUMEROS
    /// index them.
    /// </summary>
    void Start () {
        // Multiplier tier values, indexed by MULTI(slot) from 0 to 15.
        TIER_MULTI_RULETA = new float[16];
        TIER_MULTI_RULETA[0] = 1;
        TIER_MULTI_RULETA[1] = 2;
        TIER_MULTI_RULETA[2] = 3;
        TIER_MULTI_RULETA[3] = 4;
        TIER_MULTI_RULETA[4] = 5;
        TIER_MULTI_RULETA[5] = 6;
        TIER_MULTI_RULETA[6] = 8;
        TIER_MULTI_RULETA[7] = 10;
        TIER_MULTI_RULETA[8] = 12;
        TIER_MULTI_RULETA[9] = 15;
        TIER_MULTI_RULETA[10] = 20;
        TIER_MULTI_RULETA[11] = 25;
        TIER_MULTI_RULETA[12] = 30;
        TIER_MULTI_RULETA[13] = 35;
        TIER_MULTI_RULETA[14] = 40;
        TIER_MULTI_RULETA[15] = 45;
        MULTI_SUMAN = new int[12];
        MULTI_VIP = new float[9];
        MULTI_NAME = new string[9];
        // Streak bonus percents indexed by RACHA_DIARY 0..9; PARARMULTI caps the streak at 9 to
        // stay inside these 10 entries.
        MULTI_RACHA = new float[10];
        MULTI_RACHA[0] = 0;
        MULTI_RACHA[1] = 25;
        MULTI_RACHA[2] = 50;
        MULTI_RACHA[3] = 100;
        MULTI_RACHA[4] = 150;
        MULTI_RACHA[5] = 200;
        MULTI_RACHA[6] = 250;
        MULTI_RACHA[7] = 300;
        MULTI_RACHA[8] = 400;
        MULTI_RACHA[9] = 500;
        // VIP bonus percents, paired by index with the tier names in MULTI_NAME, so VIP must stay
        // within 0..8.
        MULTI_VIP[0] = 0;
        MULTI_VIP[1] = 10;
        MULTI_VIP[2] = 25;
        MULTI_VIP[3] = 50;
        MULTI_VIP[4] = 100;
        MULTI_VIP[5] = 200;
        MULTI_VIP[6] = 300;
        MULTI_VIP[7] = 400;
        MULTI_VIP[8] = 500;
        MULTI_NAME[0] = "BRONZE";
        MULTI_NAME[1] = "SILVER";
        MULTI_NAME[2] = "GOLD";
        MULTI_NAME[3] = "SAPPHIRE";
        MULTI_NAME[4] = "EMERALD";
        MULTI_NAME[5] = "RUBY";
        MULTI_NAME[6] = "DIAMOND";
        MULTI_NAME[7] = "BLACK DIAMOND";
        MULTI_NAME[8] = "MYSTIC DIAMOND";
        SONIDO = GameObject.Find("SONIDO").GetComponent("SONIDO") as SONIDO;
        HUB_G = GameObject.Find("SCRIPT").GetComponent("HUB") as HUB;
        CARTEL_INGAME = GameObject.Find("CARTEL_INGAME").GetComponent("CARTEL_INGAME") as CARTEL_INGAME;
        TIMEAPP = GameObject.Find("TIMESCALE").GetComponent("TIMEAPP") as TIMEAPP;
        VALUES = GameObject.Find("VALUES").GetComponent<VALUES>();
        C_3D = GameObject.Find("3D_CAMERA").GetComponent<Camera>();
        StartCoroutine(animar_material());
        StartCoroutine(CONTADOR());
        StartCoroutine(PARPADEO());
        CARGAR_NUMEROS();
	}
    /// <summary>
    /// Raises each multiplier slot with the player level, capped at 100: slot i gains one for each
    /// of i, i+12, i+24, ... that does not exceed the level. At level 30, slot 5 counts 5, 17 and
    /// 29 for 3, and slot 7 counts 7 and 19 for 2. At level 100, slot 0 counts 9 and MULTI(0)
    /// reaches 15, the last tier. Counts add onto the zeroed array from Start.
    /// </summary>
    void CARGAR_NUMEROS()
    {
        int a = ObscuredPrefs.GetInt("LEVEL");
        int b=0;
        if (a > 100)
        {
            a = 100;
        }
        for (int i = 0; i < 12; i++)
        {
            b = 0;
            while(i+ b * 12 <= a)
            {
                MULTI_SUMAN[i]++;
                b++;
            }
            numeros_renderer[i].material = numeros_tier[MULTI(i)];
        }
        
       
    }
    /// <summary>
    /// Casts a ray from the 3D camera through the pointer and presses the spin button only when the
    /// collider hit is named RULETA_SPIN.
    /// </summary>
    void PULSAR_DOWN()
    {
        Ray ray = C_3D.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider != null)
            {
                switch (hit.collider.gameObject.name)
                {
                    case "RULETA_SPIN":
                        PRESSBOTON();
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Shows the button pressed by nudging PRESS and plays the press sound; PULSAR_UP restores it
    /// on release.
    /// </summary>
    public void PRESSBOTON()
    {
        PRESSBOTON_B = true;
        SONIDO.SONAR(15);
        PRESS.gameObject.transform.localPosition = new Vector3(0, 0.00021f, -0.00017f);
    }
    void PULSAR_UP()
    {
        // Guard so the release sound and position reset follow a press, not every mouse release.
        if (PRESSBOTON_B)
        {
            PRESSBOTON_B = false;
            SONIDO.SONAR(16);
            PRESS.gameObject.transform.localPosition = new Vector3(0, 0, 0f);
        }
    }
    void Update()
    {
        // Release is checked before press, so a click that goes down and up in one frame leaves
        // the button pressed until the next release.
        if (Input.GetMouseButtonUp(0))
        {
            PULSAR_UP();
        }
        if (Input.GetMouseButtonDown(0))
        {
            PULSAR_DOWN();
        }
    }

    /// <summary>
    /// Refreshes the bonus state once per real second and restarts itself, so it keeps running even
    /// when time scale is zero.
    /// </summary>
    public IEnumerator CONTADOR()
    {
        // QUEDA counts the seconds left until TIME_DIARY. Below -86400, more than a day has passed
        // since the spin came due, so the streak drops to 0.
        if (QUEDA() < -86400)
        {
            ObscuredPrefs.SetInt("RACHA_DIARY", 0);
        }
        // The bonus badge is hidden during a spin.
        if (ENSPIN)
        {
            BONUS_READY.SetActive(false);
        }
        else if (ObscuredPrefs.GetString("TIME_DIARY") == "null")
        {
            // The string "null" in TIME_DIARY means no spin has been taken yet, so the bonus shows
            // as ready.
            TX_TEST.MI_SetText("SCOREBET", string.Empty);
            BONUS_READY.SetActive(true);
        }
        else if (QUEDA() >= 0)
        {
            // Cooldown still running: shows the remaining time and the next streak bonus. At
            // exactly 0 this branch still shows the timer, while SPIN already accepts a spin.
            TX_TEST.MI_SetText("SCOREBET", "<ICON_2>5</ICON_2> " + (System.DateTime.Parse(ObscuredPrefs.GetString("TIME_DIARY")) - System.DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"))) + "\nNEXT: +" + MULTI_RACHA[ObscuredPrefs.GetInt("RACHA_DIARY")] + "%");
            BONUS_READY.SetActive(false);
        }
        else
        {
            TX_TEST.MI_SetText("SCOREBET", string.Empty);
            BONUS_READY.SetActive(true);
        }
        // Lamps and VIP texts are redrawn only when the stored values change.
        if (RACHA != ObscuredPrefs.GetInt("RACHA_DIARY"))
        {
            RACHA = ObscuredPrefs.GetInt("RACHA_DIARY");
            Debug.Log("RACHA" + RACHA + " RACHA2 " + ObscuredPrefs.GetInt("RACHA_DIARY"));
            CAMBIARRACHA();
        }
        if(VIP != ObscuredPrefs.GetInt("VIP"))
        {
            CAMBIARVIP();
            VIP = ObscuredPrefs.GetInt("VIP");
        }
        yield return new WaitForSecondsRealtime(1);
        StartCoroutine(CONTADOR());
    }

    /// <summary>
    /// Lamp show for the streak. With RACHA_DIARY at 3, lamps 0..3 go dark, light one by one 0.1 s
    /// apart, and lamp 3 blinks four times. They then switch off from 3 down to 0, and the show
    /// restarts after 1 s. Lamp 0 takes part even at streak 0.
    /// </summary>
    public IEnumerator PARPADEO()
    {
        int MAXIMO = ObscuredPrefs.GetInt("RACHA_DIARY");
        if (MAXIMO >= 10)
        {
            MAXIMO = 9;
        }
        for (int a = 0; a <= MAXIMO; a ++)
        {
            GO_RACHA[a].SetActive(false);
        }
        for (int a = 0; a <= MAXIMO; a++)
        {
            yield return new WaitForSecondsRealtime(0.1f);
            GO_RACHA[a].SetActive(true);
        }
        yield return new WaitForSecondsRealtime(0.8f);
        GO_RACHA[MAXIMO].SetActive(false);
        yield return new WaitForSecondsRealtime(0.2f);
        GO_RACHA[MAXIMO].SetActive(true);
        yield return new WaitForSecondsRealtime(0.2f);
        GO_RACHA[MAXIMO].SetActive(false);
        yield return new WaitForSecondsRealtime(0.2f);
        GO_RACHA[MAXIMO].SetActive(true);
        yield return new WaitForSecondsRealtime(0.2f);
        GO_RACHA[MAXIMO].SetActive(false);
        yield return new WaitForSecondsRealtime(0.2f);
        GO_RACHA[MAXIMO].SetActive(true);
        yield return new WaitForSecondsRealtime(0.2f);
        GO_RACHA[MAXIMO].SetActive(false);
        yield return new WaitForSecondsRealtime(0.2f);
        GO_RACHA[MAXIMO].SetActive(true);
        yield return new WaitForSecondsRealtime(0.8f);
        for (int a = MAXIMO; a >= 0; a--)
        {
            yield return new WaitForSecondsRealtime(0.1f);
            GO_RACHA[a].SetActive(false);
        }
        yield return new WaitForSecondsRealtime(1);
        StartCoroutine(PARPADEO());
    }

    void CAMBIARVIP()
    {
        TX_VIP1.MI_SetText("SCOREBET", MULTI_NAME[ObscuredPrefs.GetInt("VIP")]);
        TX_VIP2.MI_SetText("SCOREBET", MULTI_VIP[ObscuredPrefs.GetInt("VIP")] + "%");
    }
    /// <summary>
    /// Lights the first RACHA_DIARY lamps of ten and hides the rest, so GO_RACHA needs at least 10
    /// entries.
    /// </summary>
    void CAMBIARRACHA()
    {
        Debug.Log("CAMBIARRACHA");
        for (int a = 0; a < 10; a++)
        {
            if (a < ObscuredPrefs.GetInt("RACHA_DIARY"))
            {
                GO_RACHA[a].SetActive(true);
            }
            else
            {
                GO_RACHA[a].SetActive(false);
            }

        }
    }

    /// <summary>
    /// Alternates the two multiplier materials between full and half brightness, then restarts
    /// itself. During a spin it switches every 0.15 s and toggles the outline between gray and
    /// blue; otherwise every 0.5 s. Unlike CONTADOR it waits in scaled time.
    /// </summary>
    IEnumerator animar_material()
    {

        if (ENSPIN_LUZ)
        {
            material_multi[0].color = new Color(1, 1, 1);
            material_multi[1].color = new Color(0.5f, 0.5f, 0.5f);
            material_multi[2].SetColor("_Color2out", new Color(0.21568628f, 0.21568628f, 0.21568628f));
            material_multi[2].SetColor("_Color1out", new Color(0.21568628f, 0.21568628f, 0.21568628f));
            yield return new WaitForSeconds(0.15f);
            material_multi[0].color = new Color(0.5f, 0.5f, 0.5f);
            material_multi[1].color = new Color(1, 1, 1);
            material_multi[2].SetColor("_Color2out", new Color(0f, 0.7921569f, 1f));
            material_multi[2].SetColor("_Color1out", new Color(1, 1, 1));
            yield return new WaitForSeconds(0.15f);
        }
        else
        {
            material_multi[2].SetColor("_Color2out", new Color(0f, 0.7921569f, 1f));
            material_multi[2].SetColor("_Color1out", new Color(1, 1, 1));
            material_multi[0].color = new Color(1, 1, 1);
            material_multi[1].color = new Color(0.5f, 0.5f, 0.5f);
            yield return new WaitForSeconds(0.5f);
            material_multi[0].color = new Color(0.5f, 0.5f, 0.5f);
            material_multi[1].color = new Color(1, 1, 1);
            yield return new WaitForSeconds(0.5f);
        }



        
        StartCoroutine(animar_material());

    }
    /// <summary>
    /// Seconds from HOY_TIME to TIME_DIARY: positive while the cooldown runs and zero or negative
    /// once the spin is due. It returns 0 when TIME_DIARY holds "null".
    /// </summary>
    int QUEDA()
    {
        if(ObscuredPrefs.GetString("TIME_DIARY") != "null")
        {
            return int.Parse((System.DateTime.Parse(ObscuredPrefs.GetString("TIME_DIARY")) - System.DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"))).TotalSeconds.ToString());
        }
        return 0;
    }
    /// <summary>
    /// Prize for a prize-wheel angle; only multiples of 15 from 0 to 360 match, and any other angle
    /// pays 0. Drawn angles run 0..345, so the 360 case repeats 0.
    /// </summary>
    int PREMIO(int angulo)
    {
        switch (angulo)
        {
            case 0 : return 1000;
            case 15: return 3000;
            case 30: return 1500;
            case 45: return 600;
            case 60: return 850;
            case 75: return 1000;
            case 90: return 2000;
            case 105: return 500;
            case 120: return 750;
            case 135: return 1500;
            case 150: return 850;
            case 165: return 1250;
            case 180: return 5000;
            case 195: return 750;
            case 210: return 2500;
            case 225: return 1500;
            case 240: return 2000;
            case 255: return 750;
            case 270: return 500;
            case 285: return 1250;
            case 300: return 600;
            case 315: return 1000;
            case 330: return 1250;
            case 345: return 500;
            case 360: return 1000;
            default: return 0;
        }
    }
    /// <summary>
    /// Tier index for a multiplier slot: a fixed base per slot plus its level count. At level 30,
    /// slot 4 counts 4, 16 and 28 for 3, giving index 6 and tier value 8. Slots outside 0..11 give
    /// 0.
    /// </summary>
    int MULTI(int casilla)
    {
        switch (casilla)
        {
            case 0: return 6 + MULTI_SUMAN[casilla];
            case 11: return 1 + MULTI_SUMAN[casilla];
            case 10: return 4 + MULTI_SUMAN[casilla];
            case 9: return 1 + MULTI_SUMAN[casilla];
            case 8: return 0 + MULTI_SUMAN[casilla];
            case 7: return 2 + MULTI_SUMAN[casilla];
            case 6: return 4 + MULTI_SUMAN[casilla];
            case 5: return 1 + MULTI_SUMAN[casilla];
            case 4: return 3 + MULTI_SUMAN[casilla];
            case 3: return 0 + MULTI_SUMAN[casilla];
            case 2: return 2 + MULTI_SUMAN[casilla];
            case 1: return 0 + MULTI_SUMAN[casilla];
            default: return 0;
        }
    }

    /// <summary>
    /// Tick sound tied to prize-wheel speed: every 5 ms velocidad_premio is added up, and a tick
    /// plays when the sum passes the next multiple of 5. At full speed 1 a tick comes about every
    /// fifth step, and ticks slow as PARARPREMIOS lowers the speed.
    /// </summary>
    public IEnumerator SONIDOS()
    {
        float tiempo = 0;
        float range = 5;
        while (ENSPIN)
        {
            yield return new WaitForSeconds(0.005f);
            tiempo += velocidad_premio;
            if (tiempo > range)
            {
                range+=5;
                SONIDO.SONAR(5);
            }
        }
    }
    /// <summary>
    /// x25 spin: the same start sequence as SPIN, with no cooldown check and M_SPIN set to 50. The
    /// payout becomes prize × tier × 25, and the daily timer and streak stay untouched.
    /// </summary>
    public IEnumerator SPIN_x25()
    {
        Debug.Log("TIRANDO SPIN X25");
        StartCoroutine(HUB_G.CARGAR_FULL("RULETA", false));
        M_SPIN = 50;
        ENSPIN = true;
        ENSPIN_LUZ = true;
        HUB_G.BLOCK_MENUS = true;
        SONIDO.SONAR(27);
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(SONIDOS());

        HUB_G.BLOCK_RULETA();
        TX_TEST.MI_SetText("SCOREBET", "GOOD LUCK\nx25");
        BONUS_READY.SetActive(false);
        STOP_PREMIO = false;
        STOP_MULTI = false;
        grado_premio_now = 1;
        pulse_b = true;
        StartCoroutine(PULSE());

        // Results are drawn before the wheels move; Random.Range with ints excludes the upper
        // bound, giving sectors 0..23 and slots 0..11.
        fin_premio = Random.Range(0, 24);
        fin_premio_GRADO = fin_premio * 15;


        fin_multi = Random.Range(0, 12);
        fin_multi_GRADO = fin_multi * 30;

        Debug.Log(fin_premio);
        Debug.Log(fin_multi);
        Debug.Log("GRADO PREMIO" + fin_premio_GRADO);
        Debug.Log("GRADO MULTI" + fin_multi_GRADO);

        yield return new WaitForSeconds(0.01f);
        StartCoroutine(GIRAR_PREMIOS());

    }
    /// <summary>
    /// Locks the roulette, shows the HUB cone and polls every 0.2 s until PARARMULTI sets jugada.
    /// </summary>
    public IEnumerator ESPERAR_FIN()
    {
        HUB_G.BLOCK_RULETA();
        HUB_G.CONO_RULETA(true);
        while (!jugada)
        {
            yield return new WaitForSeconds(0.2f);
        }
        HUB_G.CONO_RULETA(false);
        yield return new WaitForSeconds(0.2f);
    }
    /// <summary>
    /// Daily spin entry, ignored while a spin runs. Once the cooldown is over, it runs the same
    /// start as SPIN_x25 with M_SPIN 1 and shows the streak and VIP bonuses. Otherwise, once TUTO
    /// is above 2, it opens the RULETA screen through the HUB instead.
    /// </summary>
    public IEnumerator SPIN()
    {
        PRESSBOTON();
        if (!ENSPIN)
        {
            if (QUEDA() <= 0)
            {
                HUB_G.CONO_RULETA(false);
                M_SPIN = 1;
                ENSPIN = true;
                ENSPIN_LUZ = true;
                HUB_G.BLOCK_MENUS = true;
                SONIDO.SONAR(27);
                yield return new WaitForSeconds(0.2f);
                StartCoroutine(SONIDOS());

                HUB_G.BLOCK_RULETA();
                TX_TEST.MI_SetText("SCOREBET", "GOOD LUCK\n" + MULTI_RACHA[ObscuredPrefs.GetInt("RACHA_DIARY")] + "% +<ICON_2>2 3</ICON_2> " + MULTI_VIP[ObscuredPrefs.GetInt("VIP")] + "%");
                BONUS_READY.SetActive(false);
                STOP_PREMIO = false;
                STOP_MULTI = false;
                grado_premio_now = 1;
                pulse_b = true;
                StartCoroutine(PULSE());

                fin_premio =  Random.Range(0,24);
                fin_premio_GRADO = fin_premio * 15;


                fin_multi = Random.Range(0, 12);
                fin_multi_GRADO = fin_multi * 30;

                Debug.Log(fin_premio);
                Debug.Log(fin_multi);
                Debug.Log("GRADO PREMIO" + fin_premio_GRADO);
                Debug.Log("GRADO MULTI" + fin_multi_GRADO);

                yield return new WaitForSeconds(0.01f);
                StartCoroutine(GIRAR_PREMIOS());
            }
            else
            {
                if(ObscuredPrefs.GetInt("TUTO") > 2)
                {
                    HUB_G.BLOCK_RULETA();
                    StartCoroutine(HUB_G.CARGAR_FULL("RULETA",true));
                }
            }
        }
    }
    /// <summary>
    /// Ramps both speeds along the acceleracion curve, with the multiplier wheel turning the other
    /// way. The timer grows by 0.15 × multiplicador, so at 1 the ramp takes seven steps. It then
    /// polls until a read of the prize wheel lands within 2 degrees of its target and starts
    /// PARARPREMIOS. After 0.1 s it does the same for the multiplier wheel and PARARMULTI.
    /// </summary>
    public IEnumerator GIRAR_PREMIOS()
    {
        float timer = 0.0f;
        while (timer < 1.0f)
        {
            timer += 0.15f * TIMEAPP.multiplicador;
            yield return new WaitForSeconds(0.01f);
            velocidad_premio = Mathf.Lerp(0f, 1f, acceleracion.Evaluate(timer));
            velocidad_multi = Mathf.Lerp(0f, -1f, acceleracion.Evaluate(timer));
        }
        velocidad_premio = 1;
        velocidad_multi = -1;
        ESPERAR = true;
        while (ESPERAR)
        {
            yield return new WaitForSeconds(0.001f);
            if (grado_premio_now <= fin_premio_GRADO + 2 && grado_premio_now >= fin_premio_GRADO - 2)
            {
                ESPERAR = false;
                StartCoroutine(PARARPREMIOS());
            }
        }
        yield return new WaitForSeconds(0.100f);
        ESPERAR = true;
        while (ESPERAR)
        {
            yield return new WaitForSeconds(0.001f);
            if (grado_multi_now <= fin_multi_GRADO + 2 && grado_multi_now >= fin_multi_GRADO - 2)
            {
                ESPERAR = false;
                StartCoroutine(PARARMULTI());
            }
        }
        yield break;
    }
    /// <summary>
    /// Takes the prize wheel from PULSE and eases it onto the target. i runs from 1 past 360 in
    /// growing steps of multidelta/3 + i/180. The angle is the target minus a full turn scaled by
    /// the paron curve, and velocidad_premio follows GIRO_PITCH down so the ticks slow. The wheel
    /// then snaps exactly to the target.
    /// </summary>
    public IEnumerator PARARPREMIOS()
    {
        STOP_PREMIO = true;
        float i = 1;
        while (i <= 360)
        {
            velocidad_premio = GIRO_PITCH.Evaluate((i / 360 * -1) + 1);
            i = i + TIMEAPP.multidelta / 3 + (i / 360 * 2);
            yield return new WaitForSeconds(0.04f * (Time.deltaTime*10));
            float R_now = Mathf.Lerp(0f, 360f, paron.Evaluate(float.Parse((i / 360).ToString())));
            RUEDA_PREMIOS.gameObject.transform.localEulerAngles = new Vector3(-90, 0, fin_premio_GRADO - R_now);
        }
        SONIDO.SONAR(9);
        RUEDA_PREMIOS.gameObject.transform.localEulerAngles = new Vector3(-90, 0, fin_premio_GRADO);
        TX_TEST.MI_SetText("SCOREBET", string.Empty + PREMIO(fin_premio_GRADO));
        SONIDO.SONAR(22);
    }
    /// <summary>
    /// Same ease-out for the multiplier wheel, turned the opposite way. It then shows the result,
    /// pays out and closes the spin, and the order of these steps matters.
    /// </summary>
    public IEnumerator PARARMULTI()
    {
        STOP_MULTI = true;
        float i = 1;
        while (i <= 360)
        {
            i = i + TIMEAPP.multidelta / 3 + (i / 360 * 2);
            velocidad_multi = GIRO_PITCH.Evaluate((i / 360 * -1) + 1) *-1;
            yield return new WaitForSeconds(0.04f * (Time.deltaTime * 10));
            float R_now = Mathf.Lerp(0f, 360f, paron.Evaluate(float.Parse((i / 360).ToString())));
            RUEDA_MULTI.gameObject.transform.localEulerAngles = new Vector3(-90, 0, fin_multi_GRADO + R_now);
        }
        RUEDA_MULTI.gameObject.transform.localEulerAngles = new Vector3(-90, 0, fin_multi_GRADO);
        // Converts the angle back to the slot index. PANTALLA_MARCADOR and the payout read
        // fin_multi_GRADO through MULTI, so they must run after this.
        fin_multi_GRADO = fin_multi_GRADO / 30;
        SONIDO.SONAR(17);
        
        TX_TEST.MI_SetText("SCOREBET", string.Empty + PREMIO(fin_premio_GRADO) + " x " + TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)]);
        SONIDO.SONAR(22);

        velocidad_premio = 0;
        velocidad_multi = 0;
        // Stops PULSE from rescheduling itself.
        pulse_b = false;
        yield return PANTALLA_MARCADOR();
        
        // Daily payout is prize × tier × (100 + streak% + VIP%) / 100, rounded. Prize 1500, tier
        // 4, streak index 2 (50) and VIP 1 (10) give 1500 × 4 × 1.6 = 9600.
        if (M_SPIN == 1)
        {
            VALUES.CHANGE_BALANCE(long.Parse(Mathf.RoundToInt((PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] * ((100 + MULTI_RACHA[ObscuredPrefs.GetInt("RACHA_DIARY")] + MULTI_VIP[ObscuredPrefs.GetInt("VIP")]) / 100))).ToString()));
        }
        else
        {
            VALUES.CHANGE_BALANCE(long.Parse(Mathf.RoundToInt((PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] * 25)).ToString()));
        }
        if (ObscuredPrefs.GetInt("TUTO") == 0)
        {
            ObscuredPrefs.SetInt("TUTO",1);
        }
        // The banner recomputes the same amount. The streak is raised only after this, so the
        // banner matches the credited balance.
        if (M_SPIN == 1)
        {
            yield return StartCoroutine(CARTEL_INGAME.M_BONUS(long.Parse(Mathf.RoundToInt((PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] * ((100 + MULTI_RACHA[ObscuredPrefs.GetInt("RACHA_DIARY")] + MULTI_VIP[ObscuredPrefs.GetInt("VIP")]) / 100))).ToString()), false));
        }
        else
        {
            yield return StartCoroutine(CARTEL_INGAME.M_BONUS(long.Parse(Mathf.RoundToInt((PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] * 25)).ToString()), false));
        }


        ENSPIN_LUZ = false;

        // Daily spin only: the next spin comes due 24 h after HOY_TIME, a reminder is scheduled
        // and the streak grows by one, capped at 9.
        if (M_SPIN == 1)
        {
            ObscuredPrefs.SetString("TIME_DIARY", System.DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME")).AddHours(24).ToString());
            OneSignal.ONE_NOTIFICATION("RULETA");
            ObscuredPrefs.SetInt("RACHA_DIARY", ObscuredPrefs.GetInt("RACHA_DIARY") + 1);
            if (ObscuredPrefs.GetInt("RACHA_DIARY") >= 9)
            {
                ObscuredPrefs.SetInt("RACHA_DIARY", 9);
            }
        }

        // Setting jugada releases ESPERAR_FIN, and clearing ENSPIN allows the next spin. Menus
        // unlock only when TUTO is above 1.
        HUB_G.DESBLOCK_SALA();
        jugada = true;
        ENSPIN = false;
        HUB_G.BLOCK_RULETA();
        Debug.Log("tuto "+ ObscuredPrefs.GetInt("TUTO"));
        if (ObscuredPrefs.GetInt("TUTO") > 1)
        {
            HUB_G.BLOCK_MENUS = false;
            StartCoroutine(HUB_G.CARGAR_FULL("RULETA", true));
        }
    }
    /// <summary>
    /// Reveals the result in three steps 0.5 s apart: prize × tier, then the bonus line, then the
    /// total with thousands separators. The daily total uses the same formula as the payout, and
    /// the x25 total multiplies by 25.
    /// </summary>
    IEnumerator PANTALLA_MARCADOR()
    {
        if (M_SPIN == 1)
        {
            
            yield return new WaitForSeconds(0.5f);
            TX_TEST.MI_SetText("SCOREBET", string.Empty + PREMIO(fin_premio_GRADO) + " x " + TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] + " = " + (PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)]));
            SONIDO.SONAR(22);
            yield return new WaitForSeconds(0.5f);
            TX_TEST.MI_SetText("SCOREBET", string.Empty + PREMIO(fin_premio_GRADO) + " x " + TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] + " = " + (PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)]) + "\n" + (MULTI_RACHA[ObscuredPrefs.GetInt("RACHA_DIARY")] + "% +<ICON_2>2 3</ICON_2> " + MULTI_VIP[ObscuredPrefs.GetInt("VIP")] + "%"));
            SONIDO.SONAR(22);
            yield return new WaitForSeconds(0.5f);
            TX_TEST.MI_SetText("SCOREBET", string.Empty + PREMIO(fin_premio_GRADO) + " x " + TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] + " = " + (PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)]) + "\n" + (MULTI_RACHA[ObscuredPrefs.GetInt("RACHA_DIARY")] + "% +<ICON_2>2 3</ICON_2> " + MULTI_VIP[ObscuredPrefs.GetInt("VIP")] + "%\n") + (PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] * ((100 + MULTI_RACHA[ObscuredPrefs.GetInt("RACHA_DIARY")] + MULTI_VIP[ObscuredPrefs.GetInt("VIP")]) / 100)).ToString("n0"));
            SONIDO.SONAR(22);
            yield return new WaitForSeconds(0.5f);
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            TX_TEST.MI_SetText("SCOREBET", string.Empty + PREMIO(fin_premio_GRADO) + " x " + TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] + " = " + (PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)]));
            SONIDO.SONAR(22);
            yield return new WaitForSeconds(0.5f);
            TX_TEST.MI_SetText("SCOREBET", string.Empty + PREMIO(fin_premio_GRADO) + " x " + TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] + " = " + (PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)]) + "\nx25");
            SONIDO.SONAR(22);
            yield return new WaitForSeconds(0.5f);
            TX_TEST.MI_SetText("SCOREBET", string.Empty + PREMIO(fin_premio_GRADO) + " x " + TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] + " = " + (PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)]) + "\nx25\n" + (PREMIO(fin_premio_GRADO) * TIER_MULTI_RULETA[MULTI(fin_multi_GRADO)] * 25).ToString("n0"));
            SONIDO.SONAR(22);
            yield return new WaitForSeconds(0.5f);
        }



    }


    /// <summary>
    /// Moves the wheels one step per call and reschedules itself while pulse_b holds, with a delay
    /// that scales with frame time. Each wheel's angle is read before it rotates by speed ×
    /// multidelta. A wheel whose STOP flag is set is left to its stop coroutine.
    /// </summary>
    public IEnumerator PULSE()
    {
        yield return new WaitForSeconds(0.04f * (Time.deltaTime*10));
        if (pulse_b == true)
        {
            if (!STOP_PREMIO)
            {
                grado_premio_now = Mathf.RoundToInt(RUEDA_PREMIOS.gameObject.transform.localEulerAngles.y);
                RUEDA_PREMIOS.gameObject.transform.Rotate(Vector3.back * (velocidad_premio * TIMEAPP.multidelta));
            }
            if (!STOP_MULTI)
            {
                grado_multi_now = Mathf.RoundToInt(RUEDA_MULTI.gameObject.transform.localEulerAngles.y);
                RUEDA_MULTI.gameObject.transform.Rotate(Vector3.back * (velocidad_multi * TIMEAPP.multidelta));
            }
            StartCoroutine(PULSE());
        }
    }
}
