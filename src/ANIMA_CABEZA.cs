/*
 * Animates a head sprite by stepping an index through CUERPO_HYDRA.CABEZA every 0.15 seconds,
 * bouncing between a lower and an upper turning point and picking new ones after each turn.
 */
using UnityEngine;
using System.Collections;

public class ANIMA_CABEZA : MonoBehaviour
{
    public CUERPO_HYDRA CUERPO_HYDRA;
    public SpriteRenderer head;
    public int POS, INI, FIN;
    public bool INC;

    void OnEnable()
    {
        // Integer Random.Range excludes its maximum, so POS starts at 4 or 5, INI at 0 to 2 and
        // FIN at 7 to 9; INC keeps its value from the last enable.
        POS = Random.Range(4, 6);
        INI = Random.Range(0, 3);
        FIN = Random.Range(7, 10);

        StartCoroutine(movercabeza());
    }

    IEnumerator movercabeza()
    {
        head.sprite = CUERPO_HYDRA.CABEZA[POS];
        yield return new WaitForSeconds(0.15f);

        if (INC)
        {
            // The bounds always straddle POS, so both equality tests are reached. POS can reach 9,
            // so CABEZA needs at least ten sprites.
            if (POS == FIN)
            {
                POS--;
                INC = false;
                FIN = Random.Range(6, 10);
                yield return new WaitForSeconds(Random.Range(0.1f, 0.3f));
            }
            else
            {
                POS++;
            }
        }
        else
        {
            if (POS == INI)
            {
                POS++;
                INC = true;
                INI = Random.Range(0, 4);
                yield return new WaitForSeconds(Random.Range (0.1f, 0.3f));
            }
            else
            {
                POS--;
            }
        }

        StartCoroutine(movercabeza());
    }
}
