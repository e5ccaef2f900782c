/*
 * Shows a sign by scale: MOSTRARCARTEL maps "SPINXL" to ANIMAR, which waits 3 s, grows the object
 * along the X and Y curves, then starts itself again to shrink and deactivate it.
 */
using UnityEngine;
using System.Collections;

public class CARTELES_FLOAT : MonoBehaviour {

	public TIMEAPP	TIMEAPP;
	public AnimationCurve curvacrecerX,curvacrecerY;
	public GameObject SPINXL;
	// Use this for initialization
	void Start () {
		
	}
	void MOSTRARCARTEL(string CARTEL) {
		switch (CARTEL) {
			case ("SPINXL"):
				StartCoroutine(ANIMAR(true,SPINXL));
				break;
		}
	}
	IEnumerator ANIMAR(bool mostrar, GameObject cartel) {
		yield return new WaitForSeconds(3f);
		Debug.Log("ANIMAR SPINXL");
		if (mostrar) {
			cartel.SetActive(true);
			float VAL =0;
			while (VAL <= 1) {
				VAL += 0.01f * TIMEAPP.multidelta;
				cartel.transform.localScale = new Vector3(curvacrecerX.Evaluate(VAL),curvacrecerY.Evaluate(VAL),1);
				// The step size grows and the wait shrinks with multidelta, so at multidelta 1 the
				// growth takes about 100 steps.
				yield return new WaitForSeconds(0.01f/TIMEAPP.multidelta);
			}
			// The hide pass always targets the SPINXL field, not the cartel argument, and it also
			// waits 3 s first.
			StartCoroutine(ANIMAR(false,SPINXL));
		}else {
			float VAL = 1;
			while (VAL >= 0) {
				VAL -= 0.01f * TIMEAPP.multidelta;
				cartel.transform.localScale = new Vector3(curvacrecerX.Evaluate(VAL),curvacrecerY.Evaluate(VAL),1);
				yield return new WaitForSeconds(0.01f/TIMEAPP.multidelta);
			}
			cartel.SetActive(false);
		}
	}
	
}
