/*
 * Drives an idle slot-machine display through several coroutine loops started in OnEnable, each
 * restarting itself with StartCoroutine. BOTONES alternates five button materials every 0.25 s.
 * PLAY pulls the lever along CURVA_PALANCA, shows the moving reel material for 3 s, then waits for
 * the prize blink in ANIMAR_PREMIO before pulling again. ANIMAR_ROTULOS pulses the brightness of
 * M_MAQUINA, and ANIMAR_TOP flashes the top lights in pairs. The lever and sign loops scale their
 * speed by TIMEAPP.multiplicador, read from the TIMESCALE object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ANIMATION_MAQ : MonoBehaviour
{
    public AnimationCurve CURVA_PALANCA;
    public Material M_MAQUINA;
    public Material REEL_MOVE;
    public TIMEAPP TIMEAPP;
    public MeshRenderer REEL;
    public GameObject[] GO_LUZ;
    public GameObject PALANCA;
    public GameObject PAYOUT;
    public GameObject[] REEL_SPRITE;
    public AnimationCurve curvacolor;
    public MeshRenderer[] BOTONES_MESH;
    public Material BOTON_ILUMINADO;
    public Material BOTON_APAGADO;


    int LUZ;
    public int CONTADOR_BOTTON;
    public float intcolor;
    public float pose;
    private void OnEnable()
    {
        StartCoroutine(BOTONES());
        // Looked up before PLAY and ANIMAR_ROTULOS start, since both read TIMEAPP.multiplicador.
        TIMEAPP = GameObject.Find("TIMESCALE").GetComponent("TIMEAPP") as TIMEAPP;
        // REEL is optional; without it the lever-and-reel cycle does not run at all.
        if (REEL != null)
        {
            REEL.material = M_MAQUINA;
            StartCoroutine(PLAY(true));
        }
        StartCoroutine(ANIMAR_ROTULOS(true));
        // The top-light loop runs only when lights are assigned.
        if (GO_LUZ.Length != 0)
            StartCoroutine(ANIMAR_TOP(true));

    }
    IEnumerator BOTONES()
    {
        // Even counts light buttons 1 and 3, odd counts light 0, 2 and 4, so the pattern swaps
        // every 0.25 s; BOTONES_MESH needs at least five entries.
        if (CONTADOR_BOTTON % 2 == 0)
        {
            BOTONES_MESH[0].material = BOTON_APAGADO;
            BOTONES_MESH[1].material = BOTON_ILUMINADO;
            BOTONES_MESH[2].material = BOTON_APAGADO;
            BOTONES_MESH[3].material = BOTON_ILUMINADO;
            BOTONES_MESH[4].material = BOTON_APAGADO;
        }
        else
        {
            BOTONES_MESH[0].material = BOTON_ILUMINADO;
            BOTONES_MESH[1].material = BOTON_APAGADO;
            BOTONES_MESH[2].material = BOTON_ILUMINADO;
            BOTONES_MESH[3].material = BOTON_APAGADO;
            BOTONES_MESH[4].material = BOTON_ILUMINADO;
        }
        CONTADOR_BOTTON++;
        yield return new WaitForSeconds(0.25f);
        StartCoroutine(BOTONES());
        
    }
    IEnumerator PLAY(bool inicio)
    {
        if (inicio)
            yield return new WaitForSeconds(Random.Range(0.5f,2f));
   
        float i = 0;
        while (i < 1f)
        {
            // At multiplier 1, i grows by 0.03 per wait, so the curve is sampled about 34 times;
            // at multiplier 2, about 17 times. The last sample can pass 1.
            i += 0.03f * TIMEAPP.multiplicador;
            PALANCA.transform.localEulerAngles = new Vector3(CURVA_PALANCA.Evaluate(i), 0, 0);
          

            yield return new WaitForSeconds(0.01f);
        }
        PALANCA.transform.localEulerAngles = new Vector3(0, 0, 0);
        // The moving-reel material stays on for 3 s to show a spin, then the static material
        // returns.
        REEL.material = REEL_MOVE;
      
        yield return new WaitForSeconds(3);
        REEL.material = M_MAQUINA;
        
        // The next lever pull waits until the prize blink has finished.
        yield return StartCoroutine(ANIMAR_PREMIO());
        StartCoroutine(PLAY(false));
    }
    IEnumerator ANIMAR_PREMIO()
    {


        bool animar = true;
        int contador = 0;
        // Integer Random.Range excludes the upper bound, so LIMITE is 15 to 24 and the blink lasts
        // about (LIMITE − 1) × 0.25 s.
        int LIMITE = Random.Range(15, 25);
        while (animar)
        {
           
                contador++;

                // On the last count, every sprite and PAYOUT are hidden and the loop ends without
                // a further wait.
                if (contador == LIMITE)
                {
                    for (int u = 0; u < REEL_SPRITE.Length; u++)
                    {
                        REEL_SPRITE[u].SetActive(false);
                    }
                    PAYOUT.SetActive(false);
                    animar = false;
                }
                else
                {

                    yield return new WaitForSeconds(0.25f);

                   
                    // PAYOUT blinks, visible on odd counts and hidden on even ones.
                    if (contador % 2 == 0)
                        PAYOUT.SetActive(false);
                    else
                        PAYOUT.SetActive(true);
                for (int u = 0; u < REEL_SPRITE.Length; u++)
                {

                    // Exactly one reel sprite is visible at a time, chosen by count modulo length;
                    // with 3 sprites, counts 1, 2, 3, 4 show sprites 1, 2, 0, 1.
                    if (contador % REEL_SPRITE.Length == u)
                        REEL_SPRITE[u].SetActive(true);
                    else
                        REEL_SPRITE[u].SetActive(false);
                   
                }

            }
        }
        
    }
IEnumerator ANIMAR_ROTULOS(bool bo)
{
    if (bo)
        yield return new WaitForSeconds(Random.Range(0, 1.01f));

    // At multiplier 1, pose advances 0.01 per 0.01 s wait, so one brightness pulse takes about 100
    // steps.
    for (pose = 0; pose < 1f; pose += 0.01f * TIMEAPP.multiplicador)
    {
        intcolor = curvacolor.Evaluate(pose);
        // This changes the Material object itself, so every renderer using it changes brightness
        // together, including REEL while it shows M_MAQUINA.
        M_MAQUINA.color = new Color(intcolor, intcolor, intcolor, 1);
        yield return new WaitForSeconds(0.01f);


    }

    StartCoroutine(ANIMAR_ROTULOS(false));
}

IEnumerator ANIMAR_TOP(bool bo)
{
    if (bo)
        yield return new WaitForSeconds(Random.Range(0, 0.05f));

    // Ten toggles per cycle; with exactly two lights each toggle waits 0.5 s, otherwise 0.15 s.
    for (int OTRO = 0; OTRO < 10; OTRO++)
    {
        if (GO_LUZ.Length == 2)
        { yield return new WaitForSeconds(0.5f); }
        else
            yield return new WaitForSeconds(0.15f);

        LUZ = 0;
        // Lights are handled in pairs (LUZ, LUZ+1): even passes light the first of each pair, odd
        // passes the second. With an odd count, the modulo wraps the last pair to light 0; with 3
        // lights the pairs are (0,1) then (2,0).
        while (LUZ < GO_LUZ.Length)
        {

            if (OTRO % 2 == 0)
            {

                GO_LUZ[LUZ].SetActive(true);
                GO_LUZ[(LUZ + 1) % GO_LUZ.Length].SetActive(false);

            }
            else
            {
                GO_LUZ[LUZ].SetActive(false);
                GO_LUZ[(LUZ + 1) % GO_LUZ.Length].SetActive(true);


            }
            LUZ = LUZ + 2;

        }
    }
    StartCoroutine(ANIMAR_TOP(false));
}
}
