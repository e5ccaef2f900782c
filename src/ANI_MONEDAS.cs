/*
 * Plays a coin-burst effect. Coins are cloned from PR_MONEDA under this object, scatter a short
 * way from a start point while growing in, then fly to the TRAMO_F target and are destroyed.
 * ANIMAR and ANIMAR2 both aim at TRAMO_F_CERDITO and start animation_monedas, which spawns
 * N_MONEDAS coins and runs ANIMAR_UNIDAD on each. ANIMAR2 first maps the given position by an
 * offset and scale. ANIMAR_CERDIDTO separately emits three particles and briefly sets the CERDITO
 * animator's ANIMAR flag. CREAR_CERDITOS with ANIMAR_UNIDAD_CERDITO is a variant with a tighter
 * scatter that places coins directly at their scatter points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ANI_MONEDAS : MonoBehaviour
{
    public AnimationCurve CURVA_1;
    public AnimationCurve CURVA_2;
    public GameObject PR_MONEDA;
    public GameObject TRAMO_F_MONEDAS;
    public GameObject TRAMO_F_CERDITO;
    public GameObject TRAMO_F;
    /// <summary>
    /// Holds only the most recently spawned coin; each coroutine receives its own coin as an
    /// argument.
    /// </summary>
    public GameObject TEMP_MONEDAS;
    public ParticleSystem PS_MONEDAS;
    public Animator CERDITO;

    /// <summary>
    /// Coins per burst; Start sets it to 4, replacing any Inspector value.
    /// </summary>
    public int N_MONEDAS;
    // Start is called before the first frame update
    void Start()
    {
        N_MONEDAS = 4;
    }

    
    

    public void ANIMAR(Vector3 posicion)
    {
        TRAMO_F = TRAMO_F_CERDITO;
        // The start point gets z −2, while the flight target later uses z 0.
        StartCoroutine(animation_monedas(new Vector3(posicion.x, posicion.y, -2.0f)));
    }
    public void ANIMAR2(Vector3 posicion)
    {
        TRAMO_F = TRAMO_F_CERDITO;
        // Example: position (1, 20) becomes (3, 1.8, −2).
        StartCoroutine(animation_monedas(new Vector3(posicion.x * 3, (posicion.y - 19.4f) * 3, -2.0f)));
    }
    IEnumerator aniamtioncerdito()
    {
        yield return new WaitForSeconds(1.2f);
        // ANIMAR is true for only 0.1 s, after a 1.2 s delay.
        CERDITO.SetBool("ANIMAR", true);
        yield return new WaitForSeconds(0.1f);
        CERDITO.SetBool("ANIMAR", false);
    }
    public void ANIMAR_CERDIDTO()
    {

        StartCoroutine(aniamtioncerdito());
        PS_MONEDAS.Emit(3);
    }
    void CREAR_CERDITOS(Vector3 INICIAL)
    {

        // Always four coins, one for each quadrant case in ANIMAR_UNIDAD_CERDITO.
        for (int u = 0; u < 4; u++)
        {
            TEMP_MONEDAS = Instantiate(PR_MONEDA);
            TEMP_MONEDAS.gameObject.transform.parent = gameObject.transform;
            TEMP_MONEDAS.gameObject.transform.localPosition = new Vector3(0, 0, 0);
            TEMP_MONEDAS.gameObject.transform.localScale = new Vector3(0, 0, 0);
            StartCoroutine(ANIMAR_UNIDAD_CERDITO(TEMP_MONEDAS, u, INICIAL));
        }
    }
    IEnumerator ANIMAR_UNIDAD_CERDITO(GameObject GO_MONEDA, int NUMERO, Vector3 INICIAL)
    {
        Vector3 TRAMO_1 = INICIAL;
        Vector3 TRAMO = INICIAL;
        // The target is read once, so later changes to TRAMO_F or moves of the target do not
        // redirect this coin.
        Vector3 TRAMO_FINAL = TRAMO_F.transform.position;

        // Coins 0 to 3 each go to one quadrant (up-right, up-left, down-left, down-right) with
        // 0.15 to 0.51 per axis; higher numbers get a random offset.
        if (NUMERO < 4)
        {
            switch (NUMERO)
            {
                case 0:
                    {
                        TRAMO = new Vector3(TRAMO_1.x + Random.Range(0.15f, 0.51f), TRAMO_1.y + Random.Range(0.15f, 0.51f), TRAMO_1.z);
                    }
                    break;
                case 1:
                    {
                        TRAMO = new Vector3(TRAMO_1.x + Random.Range(-0.15f, -0.51f), TRAMO_1.y + Random.Range(0.15f, 0.51f), TRAMO_1.z);
                    }
                    break;
                case 2:
                    {
                        TRAMO = new Vector3(TRAMO_1.x + Random.Range(-0.15f, -0.51f), TRAMO_1.y + Random.Range(-0.15f, -0.51f), TRAMO_1.z);
                    }
                    break;
                case 3:
                    {
                        TRAMO = new Vector3(TRAMO_1.x + Random.Range(0.15f, 0.51f), TRAMO_1.y + Random.Range(-0.15f, -0.51f), TRAMO_1.z);
                    }
                    break;

            }
        }
        else
        {
            TRAMO = new Vector3(TRAMO_1.x + Random.Range(-1.01f, 0.51f), TRAMO_1.y + Random.Range(-1.01f, 0.51f), TRAMO_1.z);
        }
        Vector3 TRAMO_2 = TRAMO;
        // The coin appears directly at its scattered point instead of sliding out from INICIAL.
        GO_MONEDA.transform.position = TRAMO;
        yield return new WaitForSeconds(Random.Range(0.01f, 0.3f));

        // Each coin gets its own final size, 0.4 to 0.6, and its own speed.
        float sizemoneda = Random.Range(0.4f, 0.6f);
        float velocidad = Random.Range(0.018f, 0.025f);

        // With velocidad 0.018 to 0.025 the loop runs about 41 to 56 steps, each wait lasting at
        // least one frame.
        for (float f = 0f; f <= 1f; f += velocidad)
        {

            GO_MONEDA.transform.localScale = Vector3.Lerp(new Vector3(0, 0, 0), new Vector3(sizemoneda, sizemoneda, sizemoneda), CURVA_1.Evaluate(f));

            yield return new WaitForSeconds(0.005f);
        }
        yield return new WaitForSeconds(Random.Range(0.01f, 0.3f));
        velocidad = Random.Range(0.018f, 0.025f);
        for (float f = 0f; f <= 1f; f += velocidad)
        {

            // Flies from the scatter point to the target on z 0, eased by CURVA_2.
            GO_MONEDA.transform.position = Vector3.Lerp(TRAMO_2, new Vector3(TRAMO_FINAL.x, TRAMO_FINAL.y, 0), CURVA_2.Evaluate(f));

            yield return new WaitForSeconds(0.005f);
        }

        yield return new WaitForSeconds(0.25f);
            // The clone is destroyed 0.25 s after reaching the target.
            Destroy(GO_MONEDA.gameObject);
    }
    IEnumerator animation_monedas(Vector3 INICIAL)
    {
        // Spawning is deferred by at least one frame.
        yield return new WaitForSeconds(0.01f);
        Debug.Log("animation_monedas");
        // Every coin starts its own coroutine at once; the random delays inside ANIMAR_UNIDAD
        // stagger them.
        for (int u = 0; u < N_MONEDAS; u++)
        {
            TEMP_MONEDAS = Instantiate(PR_MONEDA);
            TEMP_MONEDAS.gameObject.transform.parent = gameObject.transform;
            TEMP_MONEDAS.gameObject.transform.localPosition = new Vector3(0, 0, 0);
            TEMP_MONEDAS.gameObject.transform.localScale = new Vector3(0, 0, 0);
            StartCoroutine(ANIMAR_UNIDAD(TEMP_MONEDAS, u, INICIAL));
        }
        yield return new WaitForSeconds(0.2f);


       
    }
    IEnumerator ANIMAR_UNIDAD(GameObject GO_MONEDA, int NUMERO, Vector3 INICIAL)
    {
        Debug.Log("ANIMAR_UNIDAD");
        Vector3 TRAMO_1 = INICIAL;
        Vector3 TRAMO = INICIAL;
        // The target is read once, when the coroutine starts.
        Vector3 TRAMO_FINAL = TRAMO_F.transform.position;

        // Same quadrant scheme with a wider 0.15 to 1.01 offset; coins beyond the fourth scatter
        // within ±1.01 on each axis.
        if (NUMERO < 4)
        {
            switch (NUMERO)
            {
                case 0:
                    {
                        TRAMO = new Vector3(TRAMO_1.x + Random.Range(0.15f, 1.01f), TRAMO_1.y + Random.Range(0.15f, 1.01f), TRAMO_1.z);
                    }
                    break;
                case 1:
                    {
                        TRAMO = new Vector3(TRAMO_1.x + Random.Range(-0.15f, -1.01f), TRAMO_1.y + Random.Range(0.15f, 1.01f), TRAMO_1.z);
                    }
                    break;
                case 2:
                    {
                        TRAMO = new Vector3(TRAMO_1.x + Random.Range(-0.15f, -1.01f), TRAMO_1.y + Random.Range(-0.15f, -1.01f), TRAMO_1.z);
                    }
                    break;
                case 3:
                    {
                        TRAMO = new Vector3(TRAMO_1.x + Random.Range(0.15f, 1.01f), TRAMO_1.y + Random.Range(-0.15f, -1.01f), TRAMO_1.z);
                    }
                    break;

            }
        }
        else
        {
            TRAMO = new Vector3(TRAMO_1.x + Random.Range(-1.01f, 1.01f), TRAMO_1.y + Random.Range(-1.01f, 1.01f), TRAMO_1.z);
        }
        Vector3 TRAMO_2 = TRAMO;
        // During this delay the coin stays at this object's origin at zero scale, so it is not yet
        // visible.
        yield return new WaitForSeconds(Random.Range(0.01f, 0.3f));

        float sizemoneda = Random.Range(0.4f, 0.6f);
        float velocidad = Random.Range(0.018f, 0.025f);
        for (float f = 0f; f <= 1f; f += velocidad)
        {

            // Position and scale share the CURVA_1 ease, so the coin grows while sliding from
            // INICIAL to its scatter point.
            GO_MONEDA.transform.position = Vector3.Lerp(TRAMO_1, TRAMO, CURVA_1.Evaluate(f));
            GO_MONEDA.transform.localScale = Vector3.Lerp(new Vector3(0, 0, 0), new Vector3(sizemoneda, sizemoneda, sizemoneda), CURVA_1.Evaluate(f));

            yield return new WaitForSeconds(0.005f);
        }
        yield return new WaitForSeconds(Random.Range(0.01f, 0.3f));
        velocidad = Random.Range(0.018f, 0.025f);
        for (float f = 0f; f <= 1f; f += velocidad)
        {

            GO_MONEDA.transform.position = Vector3.Lerp(TRAMO_2, new Vector3(TRAMO_FINAL.x, TRAMO_FINAL.y, 0), CURVA_2.Evaluate(f));

            yield return new WaitForSeconds(0.005f);
        }

        yield return new WaitForSeconds(0.25f);
        Destroy(GO_MONEDA.gameObject);
    }
}
