/*
 * Keeps a sliding window of at most three panels from MODULOS instantiated under parentmodulos,
 * chosen by how far the parent has scrolled left. Start loads the first two panels. Each frame,
 * Update turns the parent's x position into a panel index, destroys panels left over from the
 * previous window and instantiates any missing ones. CARGADOS and MODULO_TEMP together track which
 * indices are currently live.
 */
using UnityEngine;

public class MODULAR: MonoBehaviour {
	
	public GameObject[] MODULOS;
	public GameObject   parentmodulos;
	public float SEPARADOR;
	
	public int POSICION;
	public int OLDPOSICION;
	public int OLDPOSICION2;
	
	/// <summary>
	/// Both arrays are fixed at six entries, so MODULOS beyond index 5 are never used; the guard in
	/// Update keeps every index within 0 to 5.
	/// </summary>
	private bool[] CARGADOS = new bool[6];
	
	private GameObject[] MODULO_TEMP = new GameObject[6];
	
	void Start () {
		
		MODULO_TEMP[0] = (GameObject)Instantiate(MODULOS[0],new Vector3(0,0,0),Quaternion.identity); 
		MODULO_TEMP[0].transform.parent = parentmodulos.transform;
		MODULO_TEMP[0].transform.localPosition = new Vector3((5f + SEPARADOR) * -1,0,0);    
		
		CARGADOS[0] = true;
		
		MODULO_TEMP[1] = (GameObject)Instantiate(MODULOS[1],new Vector3(0,0,0),Quaternion.identity); 
		MODULO_TEMP[1].transform.parent = parentmodulos.transform;
		MODULO_TEMP[1].transform.localPosition = new Vector3(-5,0,0);    

		CARGADOS[1] = true;
	}
	
	void Update () {
		
	
			// One panel step is 12.5 world units: a parent x of -25 gives 2, so panels 2 to 4 form
			// the window.
			POSICION = Mathf.RoundToInt(parentmodulos.transform.position.x / 12.5f * -1f);
		
			
			if(POSICION+2 < 6  && POSICION >= 0) {
				
				if(OLDPOSICION != POSICION && OLDPOSICION != POSICION+1 && OLDPOSICION != POSICION+2 && CARGADOS[OLDPOSICION]){
		 			Destroy(MODULO_TEMP[OLDPOSICION]);	
					CARGADOS[OLDPOSICION] = false;
				}
				
				if(OLDPOSICION2 != POSICION && OLDPOSICION2 != POSICION+1 && OLDPOSICION2 != POSICION+2 && CARGADOS[OLDPOSICION2]){
					
					Destroy(MODULO_TEMP[OLDPOSICION2]);	
					CARGADOS[OLDPOSICION2] = false;
				}
				
				
				
				if(!CARGADOS[POSICION+2]){
					
				     MODULO_TEMP[POSICION+2] = (GameObject)Instantiate(MODULOS[POSICION+2],new Vector3(0,0,0),Quaternion.identity); 
					 MODULO_TEMP[POSICION+2].transform.parent = parentmodulos.transform;
				     // Panel i sits at -(5+SEPARADOR)+SEPARADOR*i, which matches the -5 used for
				     // panel 1 in Start.
				     MODULO_TEMP[POSICION+2].transform.localPosition = new Vector3((5f + SEPARADOR) * -1  + SEPARADOR * (POSICION+2),0,0);    
					 
					 CARGADOS[POSICION+2] = true;
				}  
				
				if(!CARGADOS[POSICION]){
					
				     MODULO_TEMP[POSICION] = (GameObject)Instantiate(MODULOS[POSICION],new Vector3(21,0,0),Quaternion.identity); 
					 MODULO_TEMP[POSICION].transform.parent = parentmodulos.transform;
				     MODULO_TEMP[POSICION].transform.localPosition = new Vector3((5f + SEPARADOR) * -1 + SEPARADOR * POSICION,0,0);     
					  CARGADOS[POSICION] = true;
				}
					
				OLDPOSICION = POSICION;
				OLDPOSICION2 = POSICION+2;
				
				
				
				
			}
		
	}
}
