/*
 * Shows a slot statistics panel that rebuilds its text every 0.5 s while endebug is true. OnEnable
 * starts a coroutine that starts a fresh copy of itself after each refresh. Unity stops it when
 * the object is deactivated, and OnEnable starts it again. The counters are only read here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DEBUG_SLOT : MonoBehaviour
{
    public CatlikeCoding.TextBox.TextBox tx_debugslot;
    public string text;
    public float jugadas;
    public float ganancias;
    public float MAJOR;
    public float SINPREMIOS;
    public float FREESPIN;
    public float RETIGGER;
    public bool endebug= true;
    public List<string> symbolos_nombre = new List<string>();
    public List<int> symbolos_veces = new List<int>();

    void OnEnable ()
    {
        StartCoroutine(refrescar());
    }
    IEnumerator refrescar()
    {
        yield return new WaitForSeconds(0.5f);
        if (endebug)
        {
            text = "JUGADOS:" + jugadas.ToString("n0") + "\n";
            text += "GANANCIAS:" + ganancias.ToString("n0") + "\n";
            // Winnings as a percentage of plays; for example 950 won over 1000 played shows
            // 95.0000%.
            text += "RAKE:" + ((ganancias / jugadas) * 100).ToString("N4") + "% \n";
            text += "MAJOR:" + MAJOR + "\n";
            text += "SINPREMIOS:" + SINPREMIOS + "\n";
            text += "EXITO:" + ((SINPREMIOS / jugadas) * 100).ToString("N2") + "%  \n";
            text += "FREESPIN:" + FREESPIN + "\n";
            text += "RETIGGER:" + RETIGGER + "\n";
            tx_debugslot.MI_SetText("GENERAL", text);
        }
        StartCoroutine(refrescar());
    }
}
