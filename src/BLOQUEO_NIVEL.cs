/*
 * Covers this object with a lock prefab when NIVEL exceeds the level saved under "LEVEL", and
 * gives the lock a group number.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BLOQUEO_NIVEL : MonoBehaviour
{
    public int NIVEL;
    public GameObject PF_BLOQUEO;

    GameObject TEMP_MAQ2;
    BOQUEADOR TEMP_BLOQUEADOR;

    // Use this for initialization
    void Start()
    {
        if (NIVEL > ObscuredPrefs.GetInt("LEVEL"))
        {
            TEMP_MAQ2 = (GameObject)Instantiate(PF_BLOQUEO, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            // The local transform is reset after parenting so the lock sits exactly over its
            // parent.
            TEMP_MAQ2.transform.parent = gameObject.transform;
            TEMP_MAQ2.transform.localPosition = new Vector3(0, 0, 0);
            TEMP_MAQ2.transform.localScale = new Vector3(1, 1, 1);
            TEMP_MAQ2.transform.localEulerAngles = new Vector3(0, 0, 0);
            
            TEMP_MAQ2.layer = 10;
            // Only direct children move to layer 10; deeper descendants keep their layer.
            foreach (Transform _child in TEMP_MAQ2.transform)
            {
                _child.gameObject.layer = 10;
            }
            
            TEMP_BLOQUEADOR = TEMP_MAQ2.GetComponent<BOQUEADOR>();
            // This uses integer division, so NIVEL 7 gives 12/5 = 2 and NIVEL 10 gives 3.
            TEMP_BLOQUEADOR.ID = (NIVEL + 5) / 5;
        }
    }
}
