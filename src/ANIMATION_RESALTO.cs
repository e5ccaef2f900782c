/*
 * Pulses GO_ANI's scale along CURVA_SCALA while enabled. After an initial LAPSUS_INI delay, it
 * samples the curve in VELOCIDAD steps every 0.01 s, waits LAPUS, and repeats. OnDisable sets Stop
 * to end the loop and restores scale 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ANIMATION_RESALTO : MonoBehaviour
{
    public AnimationCurve CURVA_SCALA;
    public GameObject GO_ANI;
    public float LAPSUS_INI;
    public float LAPUS;
    public float VELOCIDAD;
    private bool Stop;
    private void OnDisable()
    {
        Stop = true;
        GO_ANI.transform.localScale = new Vector3(1, 1, 1);
    }
    private void OnEnable()
    {
        Stop = false;
        StartCoroutine(INICIAR());
    }


    IEnumerator INICIAR()
    {
        yield return new WaitForSeconds(LAPSUS_INI);
        StartCoroutine(MOSTRAR_RESALTO());
    }
    IEnumerator MOSTRAR_RESALTO()
    {
        // VELOCIDAD sets the step count; 0.25 samples 0, 0.25, 0.5, 0.75 and 1.
        for (float paso = 0f; paso <= 1f; paso += VELOCIDAD)
        {
            if (Stop)
                break;
            yield return new WaitForSeconds(0.01f);

            GO_ANI.transform.localScale = new Vector3(CURVA_SCALA.Evaluate(paso), CURVA_SCALA.Evaluate(paso), CURVA_SCALA.Evaluate(paso));
        }

        // The next pulse is scheduled only when not stopped, so disabling ends the chain.
        if (!Stop)
        {
            yield return new WaitForSeconds(LAPUS);
            StartCoroutine(MOSTRAR_RESALTO());
        }
    }
}
