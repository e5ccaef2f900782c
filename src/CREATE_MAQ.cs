/*
 * Creates and removes the current machine. CREARMAQUINA takes a 1-based ID and parents the copy
 * under this object, while CREARPOKER takes a 0-based index and leaves the copy unparented. Both
 * name it "DATA_MACHINE" and keep it in TEMP_MAQ, replacing the previous reference. BORRARMAQUINA
 * destroys TEMP_MAQ and every child of REEL_PADRE.
 */
using UnityEngine;

public class CREATE_MAQ : MonoBehaviour
{
    public GameObject[] PREFABS_MAQ;
    public GameObject[] PREFABS_POKER;
    public GameObject   TEMP_MAQ;
    public GameObject   REEL_PADRE;
    public int          LOAD_MAQ;
    //  ---------------------------------------------------------------------------------------------------
    public void CREARPOKER(int id)
    {
        TEMP_MAQ = Instantiate(PREFABS_POKER[id]);
        TEMP_MAQ.name = "DATA_MACHINE";
    }
    //  ---------------------------------------------------------------------------------------------------
    public void CREARMAQUINA(int ID)
    {
        // IDs start at 1, so ID 1 loads PREFABS_MAQ[0].
        TEMP_MAQ             = Instantiate(PREFABS_MAQ[ID-1]);
        TEMP_MAQ.transform.parent = this.transform;
        TEMP_MAQ.name = "DATA_MACHINE";
    }
    public void BORRARMAQUINA()
    {
        foreach (Transform child in REEL_PADRE.transform)
        {
            Debug.Log("borrar " + child.name);
            Destroy(child.gameObject);
        }
        Destroy(TEMP_MAQ.gameObject);
    }
}
