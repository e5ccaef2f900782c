/*
 * Publishes frame-time figures every frame: the raw delta, a frame multiplier that never goes
 * below 1, delta times 100, and a whole-second counter.
 */
using UnityEngine;

public class TIMEAPP : MonoBehaviour
{
    public float multidelta;

    public float multiplicador;
    public float multiplicadorrell;
    public float DELTA;
    
    private float mediaframe = 0f;
    
    private float media = 0f;

    private float temp = 0f;

    private int times = 0;

    public float FRACCION;

    public int SEGUNDOS;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        DELTA = Time.deltaTime;
        
        // At 60 fps, delta × 50 is about 0.83, so the multiplier stays 1; at 20 fps it becomes
        // 2.5.
        temp = Time.deltaTime * 50f;
        
        if (temp < 1f)
        {
            multiplicador = 1f;
        }
        else
        {
            multiplicador = temp;
        }

        multiplicadorrell = multiplicador;

        FRACCION += Time.deltaTime;
        
        multidelta = Time.deltaTime * 100f;

        if (FRACCION >= 1)
        {
            // Subtracting 1 keeps the leftover fraction, so the second count does not drift.
            FRACCION -= 1;
            SEGUNDOS += 1;
        }
    }
}
