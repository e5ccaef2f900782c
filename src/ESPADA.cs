/*
 * Plays a sword strike on one bonus head and settles its prize. ESPADAZO moves the sword group
 * onto the head and swings the blade from -172 to 0 degrees in 0.03 steps while fading it in along
 * curva. Once past halfway, it hides the head and emits 20 particles a single time.
 */
using System.Collections;
using CatlikeCoding.TextBox;
using UnityEngine;

public class ESPADA : MonoBehaviour
{
	private void Start()
	{
	}

	public IEnumerator ESPADAZO(long premio, GameObject cabeza, TextBox win)
	{
		this.TX_ESPADA.MI_SetText("BONUS", string.Empty);
		this.GO_TODO_ESPADA.SetActive(true);
		this.GO_TODO_ESPADA.transform.position = cabeza.transform.position;
		this.GO_ESPADA.SetActive(true);
		this.GO_ESPADA.gameObject.transform.eulerAngles = new Vector3(0f, 0f, -172f);
		bool sangres = false;
		float t = 0f;
		while (t <= 1f)
		{
			yield return new WaitForSeconds(0.01f);
			t += 0.03f;
			this.GO_ESPADA.gameObject.transform.eulerAngles = new Vector3(0f, 0f, Mathf.Lerp(-172f, 0f, t));
			this.SR_ESPADA.color = new Color(1f, 1f, 1f, Mathf.Lerp(0f, 1f, this.curva.Evaluate(t)));
			if (!sangres && t > 0.5f)
			{
				cabeza.SetActive(false);
				sangres = true;
				this.SANGRE.Emit(20);
			}
		}
		this.GO_ESPADA.SetActive(false);
		// A prize of 0 grants two extra picks instead of money. Otherwise the number counts up to
		// premio in about ten steps, with its alpha following only the first half of curva.
		if (premio == 0L)
		{
			this.TX_ESPADA.MI_SetText("BONUS", "+2 PICK");
			this.bonus_10.PICKER = this.bonus_10.PICKER + 2;
			this.bonus_10.TX_PICK.MI_SetText("GENERAL", string.Empty + this.bonus_10.PICKER);
		}
		else
		{
			float t2 = 0f;
			while (t2 <= 1f)
			{
				yield return new WaitForSeconds(0.03f);
				t2 += 0.1f;
				this.TX_ESPADA.tint = new Color(1f, 1f, 1f, Mathf.Lerp(0f, 1f, this.curva.Evaluate(t2 / 2f)));
				this.TX_ESPADA.MI_SetNumber("BONUS", (long)Mathf.Round(Mathf.Lerp(0f, premio, t2)));
			}
		}
		// ganado accumulates across strikes; when no picks remain, bonus_10.SELECT is set to 1.
		this.ganado += premio;
		win.MI_SetNumber("GENERAL", this.ganado);
		if (this.bonus_10.PICKER == 0)
		{
			this.bonus_10.SELECT = 1;
		}
	}

	public AnimationCurve curva;

	public bonus_10 bonus_10;

	public GameObject GO_TODO_ESPADA;

	public GameObject GO_ESPADA;

	public SpriteRenderer SR_ESPADA;

	public TextBox TX_ESPADA;

	public ParticleSystem SANGRE;

	public long ganado;
}
