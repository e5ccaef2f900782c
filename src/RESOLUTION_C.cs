/*
 * Fits the HUB and 3D layout to the screen aspect once at start. It sets the HUB camera size and
 * spreads the top and bottom HUB bars. It also pushes the lobby and 3D signs in depth and places
 * the split between the near and far 3D cameras.
 */
using UnityEngine;

public class RESOLUTION_C : MonoBehaviour
{
    public Camera CAMERA_HUB;
    public Camera CAMERA_3D;
    public Camera CAMERA_3D_LEJOS;
    public GameObject CAMERA_3D_G;
    public GameObject HUB_TOP;
    public GameObject HUB_BOTTON;
    public GameObject LOBBY;
    public GameObject CARTELES3D;
    public AnimationCurve CURVA_RESOLUCION;
    private Vector3 temp_vect;
    private float variable_temp;

    private float subir;
    float PROPORCION;
    private void Start()
    {
        // c is the aspect ratio minus one, rounded to two decimals: 16:9 gives 0.78 and 4:3 gives
        // 0.33, which map PROPORCION to 1 and 0.
        float c = (((float)(Screen.width))) / ((float)(Screen.height)) - 1;
        c = float.Parse(c.ToString("0.##"));
        PROPORCION = (c - 0.33f) / (0.78f - 0.33f);

        if (PROPORCION > 1)
        {
            // Screens wider than 16:9 shrink the size by 2 per unit of PROPORCION above 1.
            CAMERA_HUB.orthographicSize = 5 - ((PROPORCION - 1) * 2f);
        }else
        {
            // At or below 16:9, the size moves from 6.66 toward 5 along CURVA_RESOLUCION.
            CAMERA_HUB.orthographicSize = float.Parse(Mathf.Lerp(6.66f, 5f, CURVA_RESOLUCION.Evaluate(PROPORCION)).ToString("##.##"));

        }

        temp_vect = HUB_TOP.transform.position;


        // Mathf.Lerp clamps c to 0 to 1; at 0.78 the top bar sits at 5, and the bottom bar takes
        // the mirrored position.
        temp_vect.y = float.Parse(Mathf.Lerp(7.89f, 4.18f, c).ToString("##.##"));
        HUB_TOP.transform.position = temp_vect;
        HUB_BOTTON.transform.position = temp_vect * -1.0f;
        temp_vect.y = float.Parse((Mathf.Lerp(7.89f, 4.18f, c)).ToString("##.##"));

        temp_vect = LOBBY.transform.localPosition;
        // Narrower screens push the lobby back: c 0.78 gives z 0.27.
        temp_vect.z = Mathf.Lerp(-0.5f, 3f, (c - 1) * -1) ;
        variable_temp = Mathf.Lerp(-0.5f, 3f, (c - 1) * -1);
        LOBBY.transform.localPosition = temp_vect;

        subir = 5 - (float.Parse((Mathf.Lerp(7.89f, 4.18f, c)).ToString("##.##")));

        temp_vect = CARTELES3D.transform.localPosition;
        temp_vect.z = -4 + (variable_temp / 2f);
        CARTELES3D.transform.localPosition = temp_vect;

        Vector3 DISTANCIA = LOBBY.transform.position - CAMERA_3D_G.transform.position;
        DISTANCIA.y = 0;
        // Both cameras share this depth, so the far camera starts where the near one ends.
        CAMERA_3D.farClipPlane = 15.222222f + DISTANCIA.z;
        CAMERA_3D_LEJOS.nearClipPlane = 15.222222f + DISTANCIA.z;
    }

    private void Update()
    {
    }
}
