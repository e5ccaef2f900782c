/*
 * Plays a looping loader animation: each pass swings DER along the negated curve and snaps it
 * back, then swings IZQ along the curve and snaps it back.
 */
using System.Collections;
using UnityEngine;

public class LOADING : MonoBehaviour
{
	public TIMEAPP TIMEAPP;

	public AnimationCurve CURVA;

	public GameObject DER;

	public GameObject IZQ;

	/// <summary>
	/// Each enable starts a new pass, with both sides reset to zero first.
	/// </summary>
	private void OnEnable()
	{
		this.LOADING_M();
	}

	private void LOADING_M()
	{
		this.DER.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		this.IZQ.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		StartCoroutine(this.ANIMAR());
	}

	/// <summary>
	/// Each half advances 0.04 times TIMEAPP.multiplicador per 0.01 s wait, about 25 steps at a
	/// multiplier of 1, and the coroutine restarts itself at the end.
	/// </summary>
	private IEnumerator ANIMAR()
	{
		float VAL = 0f;
		while (VAL <= 1f)
		{
			VAL += 0.04f * this.TIMEAPP.multiplicador;
			yield return new WaitForSeconds(0.01f);
			this.DER.transform.eulerAngles = new Vector3(0f, 0f, this.CURVA.Evaluate(VAL) * -1f);
		}
		this.DER.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		yield return new WaitForSeconds(0.01f);
		VAL = 0f;
		while (VAL <= 1f)
		{
			VAL += 0.04f * this.TIMEAPP.multiplicador;
			yield return new WaitForSeconds(0.01f);
			this.IZQ.transform.eulerAngles = new Vector3(0f, 0f, this.CURVA.Evaluate(VAL));
		}
		this.IZQ.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		yield return new WaitForSeconds(0.01f);
		StartCoroutine(this.ANIMAR());
	}
}
