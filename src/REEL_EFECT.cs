/*
 * Sweeps a particle object in steps along a straight path from vectores[0,0] to vectores[0,1] as a
 * frame effect. ANIMAR_EFECTO and ANIMAR_EFECTO2 first stop any running sweep, then store the mode
 * and start ANIMAR_MARCO. That coroutine picks step size and delays for the mode and repeats the
 * pass until animar is cleared. ELIMINAR_EFECTO ends a sweep either at once or at its next step.
 */
using System.Collections;
using UnityEngine;

public class REEL_EFECT : MonoBehaviour
{

    public GameObject g_particulas;
    public ParticleSystem[] particulas;
    public Vector3[,] vectores = new Vector3[4,2];
    bool animar = false;
    public float VELOCIDAD;
    public float LAPSUS;
    public float startLifetime;
    public float startSize;
    public float rate;
    public float LAPSUS_TRAMO;
    public int N_PARTICULA;
    public Gradient color_over_time;
    public Gradient color_over_time2;
    public Gradient color_over_time3;
    public bool ANIMANDO_COLOR = true;
    
    public int MODO = 2;

    /// <summary>
    /// Caches the last structure so the path is only rebuilt when a different one is asked for.
    /// </summary>
    int OLD_ESTRUCTURA = -1;

    void Start()
    {
        ANIMAR_EFECTO2(1, 1);
    }
    
    public void ELIMINAR_EFECTO(int a)
    {

        // 99 stops every coroutine and hides the particles at once; any other value lets the loop
        // finish its current wait, exit and hide them.
        if (a == 99)
        {
            StopAllCoroutines();
            animar = false;
            g_particulas.SetActive(false);
        }
        else
        {
            animar = false;
        }

    }

    public void CREARESTRUCTURA(int ESTRUCTURA)
    {
        
        // The path runs from (1.8, -4) to (1.8, 4) whatever argument is passed.
        vectores[0, 0] = new Vector3(1.8f, -4, 0);
        vectores[0, 1] = new Vector3(1.8f, 4, 0);
    }

    public void ANIMAR_EFECTO2(int MODO2, int ESTRUCTURA)
    {

        if (ESTRUCTURA != OLD_ESTRUCTURA)
        {
            OLD_ESTRUCTURA = ESTRUCTURA;
            CREARESTRUCTURA(ESTRUCTURA);
        }
        ELIMINAR_EFECTO(99);//si mod =99 eliminar ya activos prft
        MODO = MODO2;
        switch (MODO)
        {
            case 1:
                animar = true;
                break;
            case 2:
                animar = true;
                break;
        }
        StartCoroutine(ANIMAR_MARCO());
    }

    public void ANIMAR_EFECTO(int MODO2)
    {
        ELIMINAR_EFECTO(99);//si mod =99 eliminar ya activos prft
        MODO = MODO2;
        switch (MODO)
        {
            case 1:
                animar = true;
                break;
            case 2:
                animar = true;
                break;
        }
        StartCoroutine(ANIMAR_MARCO());
    }


    public IEnumerator ANIMAR_MARCO()
    {
        yield return new WaitForSeconds(0.1f);

        // Modes outside 1 to 4 keep the timing values from the previous run.
        switch (MODO)
        {

            case 1:
                LAPSUS_TRAMO = 0.00f;
                LAPSUS = 0.05f;
                VELOCIDAD = .1f;
                startLifetime = 0.5f;
                startSize = 3;
                break;
            // Mode 2: T grows by 0.05 per 0.01 s wait, so a pass takes 20 steps, and longer when a
            // frame outlasts the wait.
            case 2:
                LAPSUS_TRAMO = 0.00f;
                LAPSUS = 0.01f;
                VELOCIDAD = .05f;
                startLifetime = 0.5f;
                startSize = 3;
                break;
            case 3:
                LAPSUS_TRAMO = 0f;
                LAPSUS = 0.01f;
                VELOCIDAD = 0.1f;
                startLifetime = 0.75f;
                startSize = 3;
                rate = 3;
                break;

            case 4:
                LAPSUS_TRAMO = 0.5f;
                LAPSUS = 0.01f;
                VELOCIDAD = 1f;
                startLifetime = 1f;
                startSize = 3;
                rate = 1;
                break;
        }
        animar = true;
        int tramo = 0;

        g_particulas.transform.localPosition = vectores[0, 0];
        g_particulas.SetActive(true);
        float T = 0;
        while (animar)
        { 
            // T is reset before it is applied, so the end point itself is never reached; with
            // VELOCIDAD 1 the object stays at the start.
            if (T >= 1)
            {
                T = 0;
                tramo++;
                if (LAPSUS_TRAMO != 0)
                {
                    // Pause between passes, only nonzero in mode 4.
                    yield return new WaitForSeconds(LAPSUS_TRAMO);
                }
            }
            g_particulas.transform.localPosition = Vector3.Lerp(vectores[0, 0], vectores[0, 1], T);
            T += VELOCIDAD;
                
            yield return new WaitForSeconds(LAPSUS);
        }
        g_particulas.SetActive(false);
    }
}
