/*
 * Runs a bonus-round sequence on a sprite-based display, driving ten bill objects, two buttons and
 * LED frames through chained coroutines. The public coroutine ANIMAR_BONUS_PASO_1 opens the
 * sequence and leads into PASO_2 and then PASO_3. PASO_3 makes a weighted random draw of two to
 * four bills and sums their multipliers into multi_bet. PASO_4 then blinks two buttons until a
 * click on BOTON_OK or BOTON_NEXT sets STOP: OK goes to the ending in PASO_5, while NEXT raises
 * OFERTA and reruns PASO_3, and at OFERTA 3 PASO_4 goes straight to PASO_5. The steps share state
 * through fields, not return values: ESPERANDO gates clicks and STOP ends the blink loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;

public class BONUS_9 : MonoBehaviour {
    /// <summary>
    /// Ten bill objects, indexed 0 to 9 in step with multiplicador, int_rand and int_orden; every
    /// step toggles them by index, so the array needs at least ten entries.
    /// </summary>
    public GameObject[] billetes_GO;
    /// <summary>
    /// The two choice buttons; entries 0 and 1 are always shown and hidden together.
    /// </summary>
    public GameObject[] botones_GO;
    //-----------------------------  0		   1		    2
	public AudioClip[] sonidos_loop; //(suspenso1,loop_suspensorebote1,suspenso2)
    /// <summary>
    /// LED frames chosen by index: 12 is the idle frame, 4 to 7 follow OFERTA 0 to 3 in PASO_3, 8
    /// and 10 show while waiting, 9 goes on the side screens, and 11 and 1 are used at the end.
    /// </summary>
    public Sprite[] S_LED;

    /// <summary>
    /// Set by either button to end the PASO_4 blink loop; PASO_3 clears it again before the next
    /// wait.
    /// </summary>
    public bool STOP;
    public bool ENBONUS;
    public int DEMON;

    public TextBox TX_CURRENT;
    public TextBox TX_LEFT;
    public TextBox TX_FINAL;

    /// <summary>
    /// True only while PASO_4 waits for a choice; click() clears it on the first accepted press, so
    /// a second click cannot start another step.
    /// </summary>
    public bool ESPERANDO;
    /// <summary>
    /// Count of NEXT presses in this round, from 0 to 3; PASO_3 shows LED frame 4+OFERTA and PASO_4
    /// ends the choosing at 3.
    /// </summary>
    public int OFERTA;
    /// <summary>
    /// Sum of the multiplicador values of the bills drawn in the latest PASO_3, reset to 0 at each
    /// draw.
    /// </summary>
    public int multi_bet;
    /// <summary>
    /// Set to 3 - OFERTA in PASO_3, e.g. 3 on the first draw and 0 at the third NEXT.
    /// </summary>
    public int multi_num;
    /// <summary>
    /// Run counter for ANIMAR_PANTALLA: each call raises it, and an older run that sees a different
    /// value stops and leaves the sprite alone.
    /// </summary>
    public int TIRADA;
    public AudioSource sonido_b;
    public Material MAT_dolares;
    /// <summary>
    /// Guard that makes CAMBIAR ignore calls while a fade is still running.
    /// </summary>
    public bool CAMBIANDO;

    /// <summary>
    /// Tracks whether MAT_dolares is opaque; true matches the alpha of 1 that Start sets.
    /// </summary>
    public bool DOLARES  = true;
    public int[] multiplicador = new int[10];
    /// <summary>
    /// Per-bill hit threshold out of 100: a roll from 1 to 100 must be strictly below it, so 55
    /// gives a 54% chance.
    /// </summary>
    public int[] int_rand = new int[10];
    /// <summary>
    /// Order in which PASO_3 visits the bills; Start fills it with an ordering of 0 to 9, so every
    /// bill can be reached.
    /// </summary>
    public int[] int_orden = new int[10];
    //---- RANDOMS
    //55-30-55-30-60-60-60-40-30-15
    //1-200
    //2-2, 3-5, 4-3, 5-10, 6-3, 7-2, 8-5, 9-10, 10-25
    public GameObject PANTALLA_LED_GO;
    public GameObject ANIMA_DOLAR;
    public SpriteRenderer PANTALLA_LED;
    public SpriteRenderer PANTALLA_LED_R;
    public SpriteRenderer PANTALLA_LED_L;

    // Use this for initialization
    void Start () {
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

		int_orden[0] = 1;
        int_orden[1] = 6;
        int_orden[2] = 5;
        int_orden[3] = 3;
        int_orden[4] = 2;
        int_orden[5] = 7;
        int_orden[6] = 4;
        int_orden[7] = 8;
        int_orden[8] = 9;
        // 10-10 evaluates to 0, so bill 0 is visited last.
        int_orden[9] = 10-10;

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
        MAT_dolares.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Shows frame 1 and grows the screen scale from 0.35 toward 1 in steps of 0.018, about 37
    /// steps of 10 ms each, then holds 3 s and returns to frame 12. A newer call raises TIRADA,
    /// which makes an older run stop growing and skip the reset, so the older run does not
    /// overwrite the newer frame.
    /// </summary>
    public IEnumerator ANIMAR_PANTALLA()
    {
        TIRADA++;
        int tirada_m = TIRADA;
        PANTALLA_LED.sprite = S_LED[1];

        for (float a = 0.35f; a <= 1f; a += 0.018f)
        {
            if (TIRADA != tirada_m)
            {break; }
            PANTALLA_LED_GO.transform.localScale = new Vector3(0.8858579f * a, 0.8858579f * a, 0.4027007f);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(3f);
        if (TIRADA==tirada_m) {
            PANTALLA_LED.sprite = S_LED[12];
        }
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(0))
            {
                click();

        }
    }

    void click()
        {
            // A raycast with a zero direction tests only the point under the cursor, so
            // hit.collider is the clicked object, matched by its GameObject name.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                switch (hit.collider.gameObject.name)
                {
                    case "BOTON_OK":

                        if (ESPERANDO)
                        {
                        ESPERANDO = false;
                        STOP = true;

                        StartCoroutine(ANIMAR_BONUS_PASO_5());
                        Debug.Log("BOTON_OK");

                }
                        break;
                    case "BOTON_NEXT":
                        if (ESPERANDO)
                        {
                    ESPERANDO = false;
                    STOP = true;
                    // One more offer: PASO_3 receives the new count and draws again.
                    OFERTA ++;
                    StartCoroutine(ANIMAR_BONUS_PASO_3(OFERTA));

                    Debug.Log("BOTON_NEXT");
                }
                        break;

                default:
                        break;
                }
            }
        }

    /// <summary>
    /// Fades the MAT_dolares alpha out or in over about 28 steps of 0.036 with 5 ms waits, then
    /// sets the exact end value because the float steps stop short of 0 or 1, and flips DOLARES.
    /// </summary>
    public IEnumerator CAMBIAR()
    {
        if (!CAMBIANDO)
        {
            CAMBIANDO = true;
            if (DOLARES)
            {
                for (float a = 1; a >= 0; a -= 0.036f)
                {
                    MAT_dolares.color = new Color(1, 1, 1, a);
                    yield return new WaitForSeconds(0.005f);
                }
                MAT_dolares.color = new Color(1, 1, 1, 0);
                DOLARES = false;
            }
            else
            {

                for (float a = 0; a <= 1; a += 0.036f)
                {
                    MAT_dolares.color = new Color(1, 1, 1, a);
                    yield return new WaitForSeconds(0.005f);
                }
                MAT_dolares.color = new Color(1, 1, 1, 1);
                DOLARES = true;
            }
            CAMBIANDO = false;
        }
    }

    /// <summary>
    /// Alternates the main LED between frames A and B, C times at 0.4 s per cycle; PASO_1 passes 0,
    /// 13 and 6, which takes about 2.4 s and runs alongside the bill animation.
    /// </summary>
    public IEnumerator INTERCALAR(int A, int B, int C)
    {
        for (int a = 0; a < C; a++)
        {
            PANTALLA_LED.sprite = S_LED[A];
            yield return new WaitForSeconds(0.2f);
            PANTALLA_LED.sprite = S_LED[B];
            yield return new WaitForSeconds(0.2f);
        }

    }

    /// <summary>
    /// Starts a fade only when DOLARES is false, so the dollar material ends opaque, then waits 1.4
    /// s and stores the argument in DEMON.
    /// </summary>
    public IEnumerator ANIMAR_BONUS_PASO_1(int demon_e)
    {
        if (!DOLARES)
        {
            StartCoroutine(CAMBIAR());
        }

        yield return new WaitForSeconds(1.4f);
        ANIMA_DOLAR.SetActive(true);
        DEMON = demon_e;
        StartCoroutine(INTERCALAR(0, 13, 6));
        Debug.Log("PASO 1");


        //QUITAR BILLETES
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
        //PONER BILLETES

        for (int a = 0; a < 8; a++)
        {

            // Eight passes of the same pattern at 50 ms per frame; each pass ends with only bills
            // 0, 6 and 3 lit, and the next pass clears those first.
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

        // This closing run only switches bills on, so all ten end lit before PASO_2.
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
        //---------------------------- INICIO PASO 2
        StartCoroutine(ANIMAR_BONUS_PASO_2());
    }

    /// <summary>
    /// Keeps all ten bills lit, hides ANIMA_DOLAR, flashes frames 2 and 3 five times over 1.5 s,
    /// then starts PASO_3 with offer 0.
    /// </summary>
    IEnumerator ANIMAR_BONUS_PASO_2()
    {
        Debug.Log("PASO 2");
        //PONER BILLETES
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
        yield return new WaitForSeconds(0.1f);
        ANIMA_DOLAR.SetActive(false);
       for (int a = 0; a <5; a++)
        {
            Debug.Log("PASO 2/"+a);
            PANTALLA_LED.sprite = S_LED[2];
            yield return new WaitForSeconds(0.15f);

            PANTALLA_LED.sprite = S_LED[3];
            yield return new WaitForSeconds(0.15f);
        }


    OFERTA = 0;

        StartCoroutine(ANIMAR_BONUS_PASO_3(0));


    }

    /// <summary>
    /// On a repeat offer (non-zero) it first hides the buttons and side screens and relights the
    /// bills in a 30 ms cascade; then it clears every bill and draws a new set.
    /// </summary>
    IEnumerator ANIMAR_BONUS_PASO_3(int oferta)
    {
        OFERTA = oferta;

        Debug.Log("PASO 3");
       
        if (OFERTA != 0)
        {
            
            botones_GO[0].SetActive(false);
            botones_GO[1].SetActive(false);
            PANTALLA_LED_R.sprite = null;
            PANTALLA_LED_L.sprite = null;
            yield return new WaitForSeconds(0.03f);
            //PONER BILLETES

            billetes_GO[8].SetActive(true);
            yield return new WaitForSeconds(0.03f);
            billetes_GO[5].SetActive(true);
            yield return new WaitForSeconds(0.03f);
            billetes_GO[2].SetActive(true);
            billetes_GO[7].SetActive(true);
            yield return new WaitForSeconds(0.03f);
            billetes_GO[4].SetActive(true);
            billetes_GO[9].SetActive(true);
            yield return new WaitForSeconds(0.03f);
            billetes_GO[0].SetActive(true);
            billetes_GO[1].SetActive(true);
            billetes_GO[6].SetActive(true);
            yield return new WaitForSeconds(0.03f);
            billetes_GO[3].SetActive(true);

            yield return new WaitForSeconds(0.15f);

        }
        //QUITAR BILLETES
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

        //RANDOM
        //randomizar el numero de billetes:
        PANTALLA_LED.sprite = S_LED[4 + oferta];
        // The loop clip plays only when the stored integer under "V0021" equals 1; PASO_4 uses the
        // same check.
        if (ObscuredPrefs.GetInt("V0021") == 1) { sonido_b.clip = sonidos_loop[0]; sonido_b.Play(); }
        yield return new WaitForSeconds(1f);
        // Clearing STOP here readies the next PASO_4 wait after an earlier press set it.
        STOP = false;
		multi_bet = 0;
		multi_num = 0;

        // The integer Random.Range excludes its upper bound, so RandomS runs from 1 to 100: above
        // 82 (18%) gives 4 bills, 36 to 82 (47%) gives 3, and 1 to 35 (35%) gives 2.
        int RandomS = Random.Range(1, 101);
        int n_billetes;

        if (RandomS > 82)
        {
            n_billetes = 4;
        }
        else if (RandomS > 35)
        {
            n_billetes = 3;
        }
        else
        {
            n_billetes = 2;
        }
        multi_num = (oferta-3)*-1;

        bool[] billetes_select = new bool[10];
		billetes_select[0]=false;
		billetes_select[1]=false;
		billetes_select[2]=false;
		billetes_select[3]=false;
		billetes_select[4]=false;
		billetes_select[5]=false;
		billetes_select[6]=false;
		billetes_select[7]=false;
		billetes_select[8]=false;
		billetes_select[9]=false;
		
        // Walks int_orden and wraps after 10, giving each bill not yet chosen a roll against its
        // int_rand threshold until n_billetes are chosen. Example: the first visit is bill 1 with
        // threshold 30, so a roll of 1 to 29 picks it and adds 2 to multi_bet.
        int b = 0;
        while (n_billetes > 0)
        {
		 int y = int_orden[b];
		 if (!billetes_select[y]){
			 RandomS = Random.Range(1, 101);
			 if (RandomS < int_rand[y]){
			     multi_bet += multiplicador[y];
						n_billetes--;
		     Debug.Log("abriendo billete"+y);
			 billetes_select[y] = true;
			 }
		 }
            b++;
            b = b % 10;
        }

        // Reveals the chosen bills in index order, not draw order, 0.75 s apart.
        for (int a = 0; a < 10; a++)
        {
		  
            if (billetes_select[a])
            {
                billetes_GO[a].SetActive(true);
                yield return new WaitForSeconds(0.75f);
            }
        }
        yield return new WaitForSeconds(0.25f);
        sonido_b.Stop();

		yield return new WaitForSeconds(0.4f);
        StartCoroutine(ANIMAR_BONUS_PASO_4());
    }
	
	/// <summary>
	/// Maps a multiplier to an audio pitch that is lower for larger values: 2 gives 1.05, 200 gives
	/// 0.8, and any unlisted value gives 1.
	/// </summary>
	private float picth(int multi){
  switch (multi){
				  case 2 : 
				    return 1.05f;
				  case 3 :
				    return 1f;
				  case 5 :
				    return 0.95f;
				  case 10 :
				    return 0.9f;
				  case 25 : 
				    return 0.85f;
				  case 200 :
				   return 0.8f;
				  default :
				   return 1;
  }
	
	}

    /// <summary>
    /// At OFERTA 3 the choice is skipped and the ending starts. Otherwise it plays loop clip 1,
    /// shows frame 8, opens input through ESPERANDO and blinks the buttons every 0.25 s until a
    /// click sets STOP.
    /// </summary>
    IEnumerator ANIMAR_BONUS_PASO_4()
    {

		if(OFERTA==3){
		StartCoroutine(ANIMAR_BONUS_PASO_5());
		}else{
		if (ObscuredPrefs.GetInt("V0021") == 1) { sonido_b.clip = sonidos_loop[1]; sonido_b.Play(); }

        PANTALLA_LED.sprite = S_LED[8];
        yield return new WaitForSeconds(1f);
        ESPERANDO = true;
        // STOP is checked before both the hide phase and the show phase, so a click ends the loop
        // within one 0.25 s wait; afterwards the buttons and side screens are cleared whichever
        // phase it stopped in.
        for (int a = 0; a >=0; a++)
        {
            
            // From the eighth cycle (a = 7) the main frame becomes 10, and the side screens show
            // frame 9 while the buttons are hidden and clear while they show.
            if (a==7) { PANTALLA_LED.sprite = S_LED[10]; }

            if (STOP) { break; }
            botones_GO[0].SetActive(false);
            botones_GO[1].SetActive(false);
            if (a >= 7) {
                PANTALLA_LED_R.sprite = S_LED[9];
                PANTALLA_LED_L.sprite = S_LED[9];
            }
            yield return new WaitForSeconds(0.25f);
            if (STOP) { break; }
            botones_GO[0].SetActive(true);
            botones_GO[1].SetActive(true);
            if (a > 5) {
                PANTALLA_LED_R.sprite = null;
                PANTALLA_LED_L.sprite = null;
            }
            yield return new WaitForSeconds(0.25f);
			
        }
		sonido_b.Stop();
        botones_GO[0].SetActive(false);
        botones_GO[1].SetActive(false);
        PANTALLA_LED_R.sprite = null;
        PANTALLA_LED_L.sprite = null;
	    }
    }

    /// <summary>
    /// Shows frame 11 for 4 s, then lights all ten bills and sets frame 1; it starts no further
    /// step.
    /// </summary>
    IEnumerator ANIMAR_BONUS_PASO_5() //LLUEVE DINERO - FIN DEL JUEGO
    {
        //COIN MACHINE
        PANTALLA_LED.sprite = S_LED[11];
        yield return new WaitForSeconds(4f);
        //BILLETES MACHINE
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


    }
}
