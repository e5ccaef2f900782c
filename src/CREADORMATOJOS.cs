/*
 * While enabled, spawns a PF_MATOJO copy at the prefab's own position every 1.01 to 3.99 seconds,
 * with each wait chosen anew.
 */
using UnityEngine;
using System.Collections;

public class CREADORMATOJOS : MonoBehaviour {

    public GameObject PF_MATOJO;

	void OnEnable () {
        StartCoroutine(CREADOR()); 
	}

	void OnDisable () {
        StopAllCoroutines();
	}

    IEnumerator CREADOR()
    {
        yield return new WaitForSeconds(Random.Range(1.01f, 3.99f));
        Instantiate(PF_MATOJO);
        StartCoroutine(CREADOR());
	}
}
