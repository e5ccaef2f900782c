/*
 * Sweeps a glint sprite from local x 0 to FIN_GUIA while its alpha follows CURVA_ALPHA, optionally
 * emitting particles along the way. After an initial LAPSUS_INI delay, each sweep is followed by a
 * LAPUS pause and repeats. OnDisable stops every coroutine and leaves the sprite fully
 * transparent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ANIMA_DESTELLO : MonoBehaviour
{
    public AnimationCurve CURVA_ALPHA;
    public SpriteRenderer SR_ANI;
    public GameObject GO_ANI;
    public ParticleSystem PARTICLE_ANI;
    public bool PARTICLE;
    public float LAPSUS_INI;
    public float LAPUS;
    public float VELOCIDAD;
    public float FIN_GUIA;

    bool Stop;
    private void OnDisable()
    {
        Stop = true;
        // Ends any pending wait or restart, so re-enabling begins a single fresh loop from
        // INICIAR.
        StopAllCoroutines();
        SR_ANI.color = new Color(1, 1, 1, 0);
    }
    private void OnEnable()
    {
        Stop = false;
        StartCoroutine(INICIAR());
    }


    IEnumerator INICIAR()
    {
        yield return new WaitForSeconds(LAPSUS_INI);
        StartCoroutine(MOSTRAR_DESTELLO());
    }
    IEnumerator MOSTRAR_DESTELLO()
    {
        for (float paso = 0f; paso <= 1f; paso += VELOCIDAD)
        {
            if (Stop)
                break;
            yield return new WaitForSeconds(0.01f);

            GO_ANI.transform.localPosition = new Vector3(Mathf.Lerp(0, FIN_GUIA, paso), 0, 0);
            SR_ANI.color = new Color(1, 1, 1, CURVA_ALPHA.Evaluate(paso));
            // Random.Range(0, 3) returns 0, 1 or 2, so roughly one step in three emits a particle.
            if (PARTICLE && Random.Range(0, 3) == 0)
                PARTICLE_ANI.Emit(1);

            
        }
        // The LAPUS pause separates consecutive sweeps.
        yield return new WaitForSeconds(LAPUS);
        StartCoroutine(MOSTRAR_DESTELLO());
    }
}
