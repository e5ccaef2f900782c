/*
 * Builds the machine's paytable display at startup. It reads group and symbol data from the DATA
 * component on the DATA_MACHINE object. For each payable group or symbol it spawns a child panel
 * in a fixed slot, set with a sprite and a pay value. Wild and scatter symbols also get a special
 * panel with description text.
 */
using UnityEngine;

public class MAQ_RULES : MonoBehaviour {

	public DATA DATOS_MAQ;
	public GameObject PREFAB_SIMPLE;
	public GameObject PREFAB_ESPECIAL;
	/// <summary>
	/// Eleven slots stacked upward at x 1.067 and 0.225 apart, from y -1.175 for slot 0 to y 1.075
	/// for slot 10.
	/// </summary>
	public Vector3[] VECTORES_SIMPLES= new Vector3[11];
	/// <summary>
	/// Three slots for wild and scatter panels, at y -0.88, 0 and 0.88.
	/// </summary>
	public Vector3[] VECTORES_ESPECIAL= new Vector3[3];
	public GameObject PAY_GO_TEMP;
	public PAY_SIMPLE PAY_SIMPLE_TEMP;
	public PAY_ESPECIAL PAY_ESPECIAL_TEMP;
	/// <summary>
	/// Next free special slot, advanced once per wild or scatter symbol, so a fourth such symbol
	/// indexes past the array.
	/// </summary>
	private int n_especial;

	// Use this for initialization
	void Start () {
		for(int i = 0; i <11;i++){
			VECTORES_SIMPLES[i] = new Vector3(1.067f, -1.175f + 0.225f*i, 0);
		}

		for(int i = 0; i <3;i++){
			VECTORES_ESPECIAL[i] = new Vector3(-1.078f, -0.88f + 0.88f*i, 0);
		}

		// All later steps read this component, so an object named DATA_MACHINE carrying DATA must
		// exist when Start runs.
		DATOS_MAQ = GameObject.Find ("DATA_MACHINE").GetComponent<DATA> ();
		for (int i = 0; i < DATOS_MAQ.GRUPOS.Length; i++) {
			PAY_GO_TEMP = (GameObject)Instantiate (PREFAB_SIMPLE,new Vector3(0,0,0), Quaternion.identity);
			PAY_GO_TEMP.gameObject.transform.parent = this.gameObject.transform;
			// ORDENPAY picks the slot and must be 0 to 10; entries sharing a value land on the
			// same spot.
			PAY_GO_TEMP.gameObject.transform.localPosition = VECTORES_SIMPLES [DATOS_MAQ.GRUPOS [i].ORDENPAY];
			PAY_GO_TEMP.gameObject.transform.localScale = new Vector3 (1, 1, 1);
			PAY_GO_TEMP.gameObject.transform.localRotation = Quaternion.identity;
			PAY_SIMPLE_TEMP = PAY_GO_TEMP.gameObject.GetComponent("PAY_SIMPLE") as PAY_SIMPLE;
			PAY_SIMPLE_TEMP.MYSYMBOL = DATOS_MAQ.GRUPOS [i].SP_SYMBOL;
			PAY_SIMPLE_TEMP.PAY = DATOS_MAQ.GRUPOS [i].PREMIOS[2];

		}

		for (int i = 0; i < DATOS_MAQ.SYMBOLOS.Length; i++) {
			// Wild symbols pass this test and the next, so they get both a simple and a special
			// panel.
			if (DATOS_MAQ.SYMBOLOS [i].MODO == "NORMAL" || DATOS_MAQ.SYMBOLOS [i].MODO == "GROUP_1" || DATOS_MAQ.SYMBOLOS [i].MODO == "GROUP_2" || DATOS_MAQ.SYMBOLOS [i].MODO == "WILD") {
				PAY_GO_TEMP = (GameObject)Instantiate (PREFAB_SIMPLE,new Vector3(0,0,0), Quaternion.identity);
				PAY_GO_TEMP.gameObject.transform.parent = this.gameObject.transform;
				PAY_GO_TEMP.gameObject.transform.localPosition = VECTORES_SIMPLES [DATOS_MAQ.SYMBOLOS [i].ORDENPAY];
				PAY_GO_TEMP.gameObject.transform.localScale = new Vector3 (1, 1, 1);
				PAY_GO_TEMP.gameObject.transform.localRotation = Quaternion.identity;
				PAY_SIMPLE_TEMP = PAY_GO_TEMP.gameObject.GetComponent("PAY_SIMPLE") as PAY_SIMPLE;
				PAY_SIMPLE_TEMP.MYSYMBOL = DATOS_MAQ.SYMBOLOS [i].SP_SYMBOL;
				PAY_SIMPLE_TEMP.PAY = DATOS_MAQ.SYMBOLOS [i].PREMIOS[2];
			} 

			if (DATOS_MAQ.SYMBOLOS [i].MODO == "WILD" || DATOS_MAQ.SYMBOLOS [i].MODO == "SCATTER" ) {

					PAY_GO_TEMP = (GameObject)Instantiate (PREFAB_ESPECIAL,new Vector3(0,0,0), Quaternion.identity);
					PAY_GO_TEMP.gameObject.transform.parent = this.gameObject.transform;
					// Slots fill in symbol array order, so the first wild or scatter goes to y
					// -0.88.
					PAY_GO_TEMP.gameObject.transform.localPosition = VECTORES_ESPECIAL [n_especial++];
					PAY_GO_TEMP.gameObject.transform.localScale = new Vector3 (1, 1, 1);
					PAY_GO_TEMP.gameObject.transform.localRotation = Quaternion.identity;
					PAY_ESPECIAL_TEMP = PAY_GO_TEMP.gameObject.GetComponent("PAY_ESPECIAL") as PAY_ESPECIAL;
					PAY_ESPECIAL_TEMP.MYSYMBOL = DATOS_MAQ.SYMBOLOS[i].SP_SYMBOL;
					
					if(DATOS_MAQ.SYMBOLOS [i].MODO == "WILD"){
						// Shows the multiplier for one wild and its square for two: MULTIPLICADOR
						// 3 gives X3 and X9.
						PAY_ESPECIAL_TEMP.text_descripcion = "WILD\n 1# X"+DATOS_MAQ.SYMBOLOS[i].MULTIPLICADOR+"\n 2# X" +DATOS_MAQ.SYMBOLOS[i].MULTIPLICADOR*DATOS_MAQ.SYMBOLOS[i].MULTIPLICADOR;
					}
					if(DATOS_MAQ.SYMBOLOS [i].MODO == "SCATTER"){
						PAY_ESPECIAL_TEMP.text_descripcion = "SCATTER!\n1# PAY "+DATOS_MAQ.SYMBOLOS [i].PREMIOS[0]+"\n2# PAY "+DATOS_MAQ.SYMBOLOS [i].PREMIOS[1]+"\n3# PAY "+DATOS_MAQ.SYMBOLOS [i].PREMIOS[2];
					}

			}
		}







	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
