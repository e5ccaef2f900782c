/*
 * Turns the object about local Y by salto degrees every lapus seconds, without end.
 */
using UnityEngine;
using System.Collections;

public class GIRO : MonoBehaviour {
	public  int count;
	public int salto;
	public float lapus;
	void Start () {
		StartCoroutine(GIRAR());
	}
		IEnumerator GIRAR () {
			yield return new WaitForSeconds(lapus);
			count+=salto;	
			transform.localEulerAngles = new Vector3(0,count,0);
			StartCoroutine(GIRAR());
		}
}
