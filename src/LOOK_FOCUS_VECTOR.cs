/*
 * Rotates the object through the POSICIONES angles in a loop. On enable it waits LAPSUS seconds,
 * eases the local Euler angles from each point to the next along curva, and restarts itself with
 * no delay after the last point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LOOK_FOCUS_VECTOR : MonoBehaviour
{


    public AnimationCurve curva;

    public float LAPSUS;

    public Vector3[] POSICIONES;

    public Vector3 TEMP_POS;


    private void OnEnable()
    {

        StartCoroutine(MOVER_FOCO(LAPSUS));

    }


    IEnumerator MOVER_FOCO(float lapsus)
    {

        yield return new WaitForSeconds(lapsus);


        for (int punto = 0; punto < POSICIONES.Length; punto++)
        {



            if (punto==0)
            {
                // Index 0 starts from the last point, which closes the loop.
                TEMP_POS = POSICIONES[POSICIONES.Length-1];
            }
            else
            {
                TEMP_POS = POSICIONES[punto-1];
            }


            // The 100 steps of 0.01 use unscaled 0.005 s waits, so each leg takes at least 0.5 s
            // and ignores Time.timeScale.
            for (float i = 0; i < 1; i+=0.01f)
            {

                transform.localEulerAngles = Vector3.Lerp(TEMP_POS, POSICIONES[punto], curva.Evaluate(i));

                yield return new WaitForSecondsRealtime(0.005f);

            }




        }


        StartCoroutine(MOVER_FOCO(0));




    }



}
