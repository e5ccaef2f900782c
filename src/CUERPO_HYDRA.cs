/*
 * Each time the object is enabled, it switches every CABEZA2 head back on, scales in along curva,
 * and shakes sideways. ENTRADA steps t from 0 to 1 at about 0.01 s per step. temblor sets x to
 * half of curva2 and restarts itself, so the shaking continues while the object stays active.
 */
using System;
using System.Collections;
using UnityEngine;

public class CUERPO_HYDRA : MonoBehaviour
{
	private void OnEnable()
	{
		Debug.Log("OnEnable CUERPO_HYDRA");
		for (int i = 0; i < this.CABEZA2.Length; i++)
		{
			this.CABEZA2[i].SetActive(true);
		}
		StartCoroutine(this.ENTRADA());
		StartCoroutine(this.temblor());
	}

	private IEnumerator ENTRADA()
	{
		float t = 0f;
		while (t < 1f)
		{
			gameObject.transform.localScale = new Vector3(this.curva.Evaluate(t), this.curva.Evaluate(t), this.curva.Evaluate(t));
			yield return new WaitForSeconds(0.01f);
			t += 0.01f;
		}
	}

	private IEnumerator temblor()
	{
		for (float t = 0f; t < 1f; t += 0.01f)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.03f));
			gameObject.transform.localPosition = new Vector3(this.curva2.Evaluate(t) / 2f, 0f, -0.6f);
		}
		StartCoroutine(this.temblor());
	}

	public AnimationCurve curva;

	public AnimationCurve curva2;

	public Sprite[] CABEZA;

	public GameObject[] CABEZA2;
}
