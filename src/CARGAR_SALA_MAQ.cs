/*
 * Builds the machine room: each machine prefab is cloned under PARENT at a fixed local slot, and
 * each machine whose level requirement is unmet gets a BOQUEADOR overlay child that carries its
 * ID.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
public class CARGAR_SALA_MAQ : MonoBehaviour {

	public AudioSource SONIDO_MAQ;
	public GameObject[] MAQUINAS_PREFABS;
	public GameObject BLOQUEADOR_PREFABS;
	public GameObject PARENT;

	GameObject TEMP_MAQ,TEMP_MAQ2;
	Vector3[] POS,ANGLE;

	BOQUEADOR TEMP_BLOQUEADOR;
	// Use this for initialization
	void Start () {
		// Slots are filled for indexes 0 to 4, so MAQUINAS_PREFABS needs at least five entries.
		POS=new Vector3[MAQUINAS_PREFABS.Length];
		ANGLE=new Vector3[MAQUINAS_PREFABS.Length];

		POS[0]=new Vector3(0,-3.1f,1.93f);
		ANGLE[0]=new Vector3(0,0,0);

		POS[1]=new Vector3(4,-3.1f,0.05f);
		ANGLE[1]=new Vector3(0,0,0);

		POS[2]=new Vector3(2,-3.1f,0.05f);
		ANGLE[2]=new Vector3(0,0,0);

		POS[3]=new Vector3(-2,-3.1f,0.05f);
		ANGLE[3]=new Vector3(0,0,0);

		POS[4]=new Vector3(-4,-3.1f,0.05f);
		ANGLE[4]=new Vector3(0,0,0);

		// Colliders are switched on the prefabs themselves before cloning, so locked machines are
		// cloned without an active BoxCollider.
		MAQUINAS_PREFABS[1].GetComponent<BoxCollider>().enabled=!BLOQUEADOS(2);

		MAQUINAS_PREFABS[2].GetComponent<BoxCollider>().enabled=!BLOQUEADOS(3);

		MAQUINAS_PREFABS[3].GetComponent<BoxCollider>().enabled=!BLOQUEADOS(4);

		MAQUINAS_PREFABS[4].GetComponent<BoxCollider>().enabled=!BLOQUEADOS(5);

		for (int i = 0; i < MAQUINAS_PREFABS.Length; i++) {
			TEMP_MAQ=Instantiate(MAQUINAS_PREFABS[i],new Vector3(0,0,0), Quaternion.Euler(0,0,0)) as GameObject;		
			TEMP_MAQ.transform.parent=PARENT.transform;

			TEMP_MAQ.transform.localPosition=POS[i];	
			TEMP_MAQ.transform.localEulerAngles=ANGLE[i];		
			TEMP_MAQ.transform.localScale=new Vector3(1,1,1);


			// The machine ID is the text of the prefab name before the first underscore, parsed as
			// an integer.
			string[] MID=MAQUINAS_PREFABS[i].name.Split(new string[]{"_"},StringSplitOptions.None);


			if (BLOQUEADOS(int.Parse(MID[0]))) {
				TEMP_MAQ2=Instantiate(BLOQUEADOR_PREFABS,new Vector3(0,0,0), Quaternion.Euler(0,0,0)) as GameObject;		
				TEMP_MAQ2.transform.parent=TEMP_MAQ.transform;

				TEMP_MAQ2.transform.localPosition=new Vector3(0,0,0);	
				TEMP_MAQ2.transform.localScale=new Vector3(1,1,1);	
				TEMP_MAQ2.transform.localEulerAngles=new Vector3(0,0,0);	
				
				
				TEMP_BLOQUEADOR=TEMP_MAQ2.GetComponent<BOQUEADOR>();
				TEMP_BLOQUEADOR.ID=int.Parse(MID[0]);
				
			}

		}
	}
	
	void OnEnable () {
		// A set MUSIC flag is cleared once and the sound is left as it is; otherwise the machine
		// sound starts at a random whole second from 0 to 19.
		if (ObscuredPrefs.GetBool("MUSIC")) {
			ObscuredPrefs.SetBool("MUSIC",false);
		} else {
			SONIDO_MAQ.time=UnityEngine.Random.Range(0,20);
		}
	}


	
	/// <summary>
	/// Machine 1 is always open; machine N needs LEVEL of at least (N-1)*5, so machine 3 needs 10.
	/// </summary>
	bool BLOQUEADOS(int ID){
		if (ID==1) {
			return false;
		} else if ((ID-1)*5<=ObscuredPrefs.GetInt("LEVEL")) {
			return false;
		} else {
			return true;
		}
	}
}
