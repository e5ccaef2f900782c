/*
 * Holds a five-card secondary poker hand, lays the cards out as child objects and scores them
 * against the shared POKER_GENERICO found on DATA_MACHINE. Start blanks all five slots, then
 * SHOW_CARTA fills or clears slots one at a time. WINNER reads each card's suit and rank back from
 * its CS_CARTA and tallies the ranks. It then applies one of three payout tables chosen by MODO:
 * "WILD" treats rank index 1 as wild, "ULTIMATE" pays with a multiplier carried from hand to hand,
 * and any other value uses the plain table. Matching hands go through GANAS or GANAS_ULTIMATE,
 * which show the win and report it, and REINICIAR clears the table for the next hand.
 */
using System;
using System.Collections;
using CatlikeCoding.TextBox;
using UnityEngine;

public class CS_MANO_SECUNDARIA : MonoBehaviour
{
	private void Start()
	{
		this.POKER_GENERICO = (GameObject.Find("DATA_MACHINE").GetComponent("POKER_GENERICO") as POKER_GENERICO);
		this.SR_WIN = (this.WIN.GetComponent("SpriteRenderer") as SpriteRenderer);
		this.CREATE_CARTAS(0, -1);
		this.CREATE_CARTAS(1, -1);
		this.CREATE_CARTAS(2, -1);
		this.CREATE_CARTAS(3, -1);
		this.CREATE_CARTAS(4, -1);
	}

	public void OCULTA()
	{
		this.OCULTO.transform.localPosition = new Vector3(0f, 0f, -1f);
	}

	public void MOSTRAR()
	{
		this.OCULTO.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Toggles a slot: an empty slot (CARTA_ID -1) takes idcarta and an occupied one goes back to
	/// -1, so two identical calls restore the empty state.
	/// </summary>
	public void SHOW_CARTA(int id, int idcarta)
	{
		if (this.CARTA_ID[id] == -1)
		{
			this.CREATE_CARTAS(id, idcarta);
		}
		else
		{
			this.CREATE_CARTAS(id, -1);
		}
	}

	public bool MICARTA(int id)
	{
		return this.CARTA_ID[id] == -1;
	}

	public void WINNER()
	{
		// The tally has 13 entries, so every CARTA_NUMERO must lie in 0..12 or the count below
		// throws.
		for (int i = 0; i < this.WINNER_NUMEROS.Length; i++)
		{
			this.WINNER_NUMEROS[i] = 0;
		}
		for (int j = 0; j < 5; j++)
		{
			this.CARTA_PALO[j] = this.CS_ARRAY_CARTA[j].R_PALO();
			this.CARTA_NUMERO[j] = this.CS_ARRAY_CARTA[j].R_NUMERO();
		}
		// palo takes the suit of the first non-wild card, and W_COLOR survives only if every other
		// non-wild card matches it, so in WILD mode wilds never break a flush.
		int palo = -1;
		this.W_COLOR = true;
		this.W_POKER = false;
		this.W_POKER_WILD = false;
		this.W_TRIO = false;
		this.W_GRUPO1 = 0;
		this.W_GRUPO2 = 0;
		this.TEMP_ESCALERA = 0;
		this.TEMP_AS = false;
		this.ROYAL = false;
		this.W_PAREJA = 0;
		this.W_CORRELATIVO = 0;
		this.W_ESCALERA_INICIO = -1;
		this.W_ESCALERA = false;
		this.W_ESCALERA_FIN = -1;
		this.W_WILD = 0;
		this.W_FIGURA = false;
		for (int k = 0; k < 5; k++)
		{
			if (this.POKER_GENERICO.MODO == "WILD" && this.CARTA_NUMERO[k] == 1)
			{
				this.W_WILD++;
			}
			else
			{
				if (palo == -1)
				{
					palo = this.CARTA_PALO[k];
				}
				if (palo != this.CARTA_PALO[k])
				{
					this.W_COLOR = false;
				}
			}
			this.WINNER_NUMEROS[this.CARTA_NUMERO[k]]++;
		}
		// Ranks are walked in ascending index order, which the straight bookkeeping relies on.
		// W_ESCALERA_INICIO is the first single above index 0, and W_ESCALERA_FIN is the single at
		// which singles plus wilds reach five. Example: singles 5,6,7,8,9 give INICIO 5 and FIN 9,
		// a span of 4. Without wilds, any pair leaves at most four singles, so FIN stays -1 and no
		// span of 4 can arise.
		for (int l = 0; l < this.WINNER_NUMEROS.Length; l++)
		{
			if (this.WINNER_NUMEROS[l] == 1)
			{
				if (this.POKER_GENERICO.MODO == "WILD")
				{
					if (l != 1)
					{
						if (l == 0)
						{
							this.TEMP_AS = true;
							this.TEMP_ESCALERA++;
						}
						else
						{
							this.TEMP_ESCALERA++;
							if (this.W_ESCALERA_INICIO == -1)
							{
								this.W_ESCALERA_INICIO = l;
							}
							else if (this.W_WILD + this.TEMP_ESCALERA == 5)
							{
								this.W_ESCALERA_FIN = l;
								// Index 0 closes the straight at one end. If the top single is
								// above 9, FIN becomes 13, so 0,9,10,11,12 gives 13-9 = 4.
								// Otherwise INICIO becomes 0, so 0,1,2,3,4 gives 4-0 = 4, and in
								// WILD mode 0,2,3,4 plus one wild also gives 4.
								if (this.TEMP_AS)
								{
									if (l > 9)
									{
										this.W_ESCALERA_FIN = 13;
									}
									else
									{
										this.W_ESCALERA_INICIO = 0;
									}
								}
							}
						}
					}
				}
				else if (l == 0)
				{
					this.TEMP_AS = true;
					this.TEMP_ESCALERA++;
				}
				else
				{
					this.TEMP_ESCALERA++;
					if (this.W_ESCALERA_INICIO == -1)
					{
						this.W_ESCALERA_INICIO = l;
					}
					else if (this.W_WILD + this.TEMP_ESCALERA == 5)
					{
						this.W_ESCALERA_FIN = l;
						if (this.TEMP_AS)
						{
							if (l > 10)
							{
								this.W_ESCALERA_FIN = 13;
							}
							else
							{
								this.W_ESCALERA_INICIO = 0;
							}
						}
					}
				}
			}
			if (this.POKER_GENERICO.MODO == "WILD")
			{
				// Index 1 is the wild rank, and four of it set W_POKER_WILD. Other ranks holding
				// two or more cards fill W_GRUPO1 and then W_GRUPO2 in index order, so the larger
				// group can land in either field; that is why the full house is tested both ways
				// below.
				if (l == 1)
				{
					this.W_CORRELATIVO++;
					if (this.W_WILD == 4)
					{
						this.W_POKER_WILD = true;
					}
				}
				else if (this.WINNER_NUMEROS[l] > 1)
				{
					if (this.W_GRUPO1 == 0)
					{
						this.W_GRUPO1 = this.WINNER_NUMEROS[l];
					}
					else
					{
						this.W_GRUPO2 = this.WINNER_NUMEROS[l];
					}
				}
			}
			else
			{
				if (this.WINNER_NUMEROS[l] == 4)
				{
					this.W_POKER = true;
				}
				if (this.WINNER_NUMEROS[l] == 3)
				{
					this.W_TRIO = true;
				}
				// A pair at index 0 or 10..12 sets W_FIGURA, which the lowest-paying line
				// requires.
				if (this.WINNER_NUMEROS[l] == 2)
				{
					if (l == 0 || l > 9)
					{
						this.W_FIGURA = true;
					}
					this.W_PAREJA++;
				}
			}
		}
		// TEMP_WIN holds the best amount taken in this evaluation, and any later amount not above
		// it is ignored. The standard and ULTIMATE tables test from the highest payout down, so
		// there only the first match pays.
		this.TEMP_WIN = 0f;
		if (this.POKER_GENERICO.MODO == "WILD")
		{
			// Each wild fills one gap, so one wild accepts a span of 3 or 4, two wilds accept
			// a span of 2, 3 or 4, and three wilds a span of 1 to 4 or index 0 with a single below 5
			// or above 8 (no FIN is set then). Example: 5,6,7,8 plus one wild sets INICIO 5 and FIN 8,
			// a span of 3.
			if (this.W_WILD == 0 && this.W_ESCALERA_FIN - this.W_ESCALERA_INICIO == 4)
			{
				this.W_ESCALERA = true;
				this.GANAS(2, "STRAIGHT", 1);
			}
			if (this.W_WILD == 1)
			{
				if (this.W_ESCALERA_FIN - this.W_ESCALERA_INICIO == 4)
				{
					this.W_ESCALERA = true;
					this.GANAS(2, "STRAIGHT", 1);
				}
				if (this.W_ESCALERA_FIN - this.W_ESCALERA_INICIO == 3)
				{
					this.W_ESCALERA = true;
					this.GANAS(2, "STRAIGHT", 1);
				}
			}
			if (this.W_WILD == 2)
			{
				if (this.W_ESCALERA_FIN - this.W_ESCALERA_INICIO == 4)
				{
					this.W_ESCALERA = true;
					this.GANAS(2, "STRAIGHT", 1);
				}
				if (this.W_ESCALERA_FIN - this.W_ESCALERA_INICIO == 3)
				{
					this.W_ESCALERA = true;
					this.GANAS(2, "STRAIGHT", 1);
				}
				if (this.W_ESCALERA_FIN - this.W_ESCALERA_INICIO == 2)
				{
					this.W_ESCALERA = true;
					this.GANAS(2, "STRAIGHT", 1);
				}
			}
			if (this.W_WILD == 3)
			{
				if (this.W_ESCALERA_FIN - this.W_ESCALERA_INICIO > 0 && this.W_ESCALERA_FIN - this.W_ESCALERA_INICIO < 5 || this.TEMP_AS && (this.W_ESCALERA_INICIO < 5 || this.W_ESCALERA_INICIO > 8))
				{
					this.W_ESCALERA = true;
					this.GANAS(2, "STRAIGHT", 1);
				}
			}
			// A royal needs every card to be index 0, 9..12 or a wild, on top of a straight.
			if (this.W_ESCALERA && this.WINNER_NUMEROS[0] + this.WINNER_NUMEROS[9] + this.WINNER_NUMEROS[10] + this.WINNER_NUMEROS[11] + this.WINNER_NUMEROS[12] + this.W_WILD == 5)
			{
				this.ROYAL = true;
			}
			if (this.W_ESCALERA && this.W_COLOR && this.ROYAL)
			{
				if (this.W_WILD == 0)
				{
					this.GANAS(800, "ROYAL FLUSH NO DEUCES", 9);
				}
				else
				{
					this.GANAS(20, "ROYAL FLUSH WITH DEUCES", 7);
				}
			}
			if (this.W_POKER_WILD)
			{
				this.GANAS(200, "4 DEUCES", 8);
			}
			if (this.W_GRUPO1 + this.W_WILD == 5)
			{
				this.GANAS(10, "5 OF A KIND", 6);
			}
			if (this.W_ESCALERA && this.W_COLOR && !this.ROYAL)
			{
				this.GANAS(8, "STRAIGHT FLUSH", 5);
			}
			if (this.W_GRUPO1 + this.W_WILD == 4)
			{
				this.GANAS(4, "4 OF A KIND", 4);
			}
			// Three wilds plus any two other cards make at least four of a kind, even when
			// W_GRUPO1 is 0.
			if (this.W_WILD == 3)
			{
				this.GANAS(4, "4 OF A KIND", 4);
			}
			if (this.W_GRUPO1 + this.W_WILD == 3 && this.W_GRUPO2 == 2)
			{
				this.GANAS(4, "FULL HOUSE", 3);
			}
			if (this.W_GRUPO2 + this.W_WILD == 3 && this.W_GRUPO1 == 2)
			{
				this.GANAS(4, "FULL HOUSE", 3);
			}
			if (this.W_COLOR)
			{
				this.GANAS(3, "FLUSH", 2);
			}
			if (this.W_WILD == 2 && this.W_GRUPO1 == 0)
			{
				this.GANAS(1, "3 OF A KIND", 0);
			}
			if (this.W_GRUPO1 + this.W_WILD == 3 && this.W_GRUPO2 == 0)
			{
				this.GANAS(1, "3 OF A KIND", 0);
			}
		}
		else if (this.POKER_GENERICO.MODO == "ULTIMATE")
		{
			// If no line matched by the end, the carried multiplier drops back to 1.
			this.TEMP_GANAR = false;
			if (this.W_ESCALERA_FIN - this.W_ESCALERA_INICIO == 4)
			{
				this.W_ESCALERA = true;
			}
			if (this.W_ESCALERA && this.WINNER_NUMEROS[0] + this.WINNER_NUMEROS[9] + this.WINNER_NUMEROS[10] + this.WINNER_NUMEROS[11] + this.WINNER_NUMEROS[12] == 5)
			{
				this.ROYAL = true;
			}
			if (this.W_ESCALERA && this.W_COLOR && this.ROYAL)
			{
				this.GANAS_ULTIMATE(400f, 2, "ROYAL FLUSH", 8);
			}
			if (this.W_ESCALERA && this.W_COLOR)
			{
				this.GANAS_ULTIMATE(25f, 2, "STRAIGHT FLUSH", 7);
			}
			if (this.W_POKER)
			{
				this.GANAS_ULTIMATE(10f, 2, "4 OF A KIND", 6);
			}
			if (this.W_TRIO && this.W_PAREJA == 1)
			{
				this.GANAS_ULTIMATE(3f, 12, "FULL HOUSE", 5);
			}
			if (this.W_COLOR)
			{
				this.GANAS_ULTIMATE(2.5f, 11, "FLUSH", 4);
			}
			if (this.W_ESCALERA)
			{
				this.GANAS_ULTIMATE(2f, 8, "STRAIGHT", 3);
			}
			if (this.W_TRIO && this.W_PAREJA == 0)
			{
				this.GANAS_ULTIMATE(1.5f, 4, "3 OF A KIND", 2);
			}
			if (this.W_PAREJA == 2)
			{
				this.GANAS_ULTIMATE(1f, 3, "TWO PAIR", 1);
			}
			if (this.W_PAREJA == 1 && this.W_FIGURA)
			{
				this.GANAS_ULTIMATE(0.5f, 2, "JACKS OR BETTER", 0);
			}
			if (!this.TEMP_GANAR)
			{
				this.TEMP_MULTI = 1;
			}
		}
		else
		{
			if (this.W_ESCALERA_FIN - this.W_ESCALERA_INICIO == 4)
			{
				this.W_ESCALERA = true;
			}
			if (this.W_ESCALERA && this.WINNER_NUMEROS[0] + this.WINNER_NUMEROS[9] + this.WINNER_NUMEROS[10] + this.WINNER_NUMEROS[11] + this.WINNER_NUMEROS[12] == 5)
			{
				this.ROYAL = true;
			}
			if (this.W_ESCALERA && this.W_COLOR && this.ROYAL)
			{
				this.GANAS(800, "ROYAL FLUSH", 8);
			}
			if (this.W_ESCALERA && this.W_COLOR)
			{
				this.GANAS(50, "STRAIGHT FLUSH", 7);
			}
			if (this.W_POKER)
			{
				this.GANAS(25, "4 OF A KIND", 6);
			}
			if (this.W_TRIO && this.W_PAREJA == 1)
			{
				this.GANAS(7, "FULL HOUSE", 5);
			}
			if (this.W_COLOR)
			{
				this.GANAS(5, "FLUSH", 4);
			}
			if (this.W_ESCALERA)
			{
				this.GANAS(4, "STRAIGHT", 3);
			}
			if (this.W_TRIO && this.W_PAREJA == 0)
			{
				this.GANAS(3, "3 OF A KIND", 2);
			}
			if (this.W_PAREJA == 2)
			{
				this.GANAS(2, "TWO PAIR", 1);
			}
			if (this.W_PAREJA == 1 && this.W_FIGURA)
			{
				this.GANAS(1, "JACKS OR BETTER", 0);
			}
		}
	}

	/// <summary>
	/// In ULTIMATE mode, the multiplier earned by the last hand, still in TEMP_MULTI, is shown with
	/// a blink, or hidden when it is 1.
	/// </summary>
	public void REINICIAR()
	{
		this.WIN.SetActive(false);
		this.CREATE_CARTAS(0, -1);
		this.CREATE_CARTAS(1, -1);
		this.CREATE_CARTAS(2, -1);
		this.CREATE_CARTAS(3, -1);
		this.CREATE_CARTAS(4, -1);
		if (this.POKER_GENERICO.MODO == "ULTIMATE")
		{
			this.TEXT_ULTIMATE_NEXT.sprite = null;
			this.TEXT_ULTIMATE_NEXT_MULTI.sprite = null;
			if (this.TEMP_MULTI == 1)
			{
				this.TEXT_ULTIMATE.sprite = null;
			}
			else
			{
				StartCoroutine(this.animarmulti(this.TEMP_MULTI));
				this.TEXT_ULTIMATE.sprite = this.POKER_GENERICO.MULTI_ULTIMATE[this.TEMP_MULTI];
			}
		}
	}

	/// <summary>
	/// Shows the sprite four times for 0.2 s with 0.1 s gaps and then leaves it on, about 1.2 s in
	/// all.
	/// </summary>
	public IEnumerator animarmulti(int ID)
	{
		this.TEXT_ULTIMATE.sprite = this.POKER_GENERICO.MULTI_ULTIMATE[ID];
		yield return new WaitForSeconds(0.2f);
		this.TEXT_ULTIMATE.sprite = null;
		yield return new WaitForSeconds(0.1f);
		this.TEXT_ULTIMATE.sprite = this.POKER_GENERICO.MULTI_ULTIMATE[ID];
		yield return new WaitForSeconds(0.2f);
		this.TEXT_ULTIMATE.sprite = null;
		yield return new WaitForSeconds(0.1f);
		this.TEXT_ULTIMATE.sprite = this.POKER_GENERICO.MULTI_ULTIMATE[ID];
		yield return new WaitForSeconds(0.2f);
		this.TEXT_ULTIMATE.sprite = null;
		yield return new WaitForSeconds(0.1f);
		this.TEXT_ULTIMATE.sprite = this.POKER_GENERICO.MULTI_ULTIMATE[ID];
		yield return new WaitForSeconds(0.2f);
		this.TEXT_ULTIMATE.sprite = null;
		yield return new WaitForSeconds(0.1f);
		this.TEXT_ULTIMATE.sprite = this.POKER_GENERICO.MULTI_ULTIMATE[ID];
	}

	/// <summary>
	/// The text shows base times MIDENOM, times the current TEMP_MULTI, equal to their product,
	/// while POKER_GENERICO.GANAS receives dinero * TEMP_MULTI without MIDENOM. Example: FULL HOUSE
	/// (3) with TEMP_MULTI 2 reports 6 and leaves 12 for the next hand.
	/// </summary>
	public void GANAS_ULTIMATE(float dinero, int multinext, string name, int color)
	{
		// This is set before the comparison, so a matched line that is not paid still keeps the
		// multiplier from resetting.
		this.TEMP_GANAR = true;
		if (dinero > this.TEMP_WIN)
		{
			this.TEMP_WIN = dinero;
			this.WIN.SetActive(true);
			this.SR_WIN.material = this.POKER_GENERICO.COLOR_WINNER[color];
			this.TEXT_WIN.MI_SetText("GENERAL", name + "\n" + (dinero * this.POKER_GENERICO.MIDENOM).ToString("N0") + "x" + this.TEMP_MULTI + " = " + (dinero * this.POKER_GENERICO.MIDENOM * this.TEMP_MULTI).ToString("N0"));
			this.TEXT_ULTIMATE_NEXT_MULTI.sprite = this.POKER_GENERICO.MULTI_ULTIMATE[multinext];
			this.TEXT_ULTIMATE_NEXT.sprite = this.POKER_GENERICO.MULTI_ULTIMATE[0];
			this.POKER_GENERICO.GANAS(dinero * this.TEMP_MULTI);
			this.TEMP_MULTI = multinext;
		}
	}

	/// <summary>
	/// The text shows dinero times MIDENOM, while POKER_GENERICO.GANAS receives what dinero adds to the hand's best line so far.
	/// </summary>
	public void GANAS(int dinero, string name, int color)
	{
		if (dinero > this.TEMP_WIN)
		{
			this.POKER_GENERICO.GANAS(dinero - this.TEMP_WIN);
			this.WIN.SetActive(true);
			this.SR_WIN.material = this.POKER_GENERICO.COLOR_WINNER[color];
			this.TEXT_WIN.MI_SetText("GENERAL", name + "\n" + ((float)dinero * this.POKER_GENERICO.MIDENOM).ToString("n0"));
			this.TEMP_WIN = dinero;
		}
	}

	/// <summary>
	/// Builds the slot's card the first time it is used and afterwards only reloads it; every
	/// caller here passes -1 to blank a slot.
	/// </summary>
	public void CREATE_CARTAS(int id, int carta)
	{
		if (this.GO_ARRAY_CARTA[id] == null)
		{
			// The lookup is repeated so the reference is set even when this runs before Start.
			this.POKER_GENERICO = (GameObject.Find("DATA_MACHINE").GetComponent("POKER_GENERICO") as POKER_GENERICO);
			this.GO_ARRAY_CARTA[id] = UnityEngine.Object.Instantiate<GameObject>(this.PF_CARTA, transform.position, transform.rotation);
			this.GO_ARRAY_CARTA[id].name = "SECUNCARTA_" + id;
			this.CS_ARRAY_CARTA[id] = (this.GO_ARRAY_CARTA[id].GetComponent("CS_CARTA") as CS_CARTA);
			this.GO_ARRAY_CARTA[id].transform.parent = gameObject.transform;
			this.GO_ARRAY_CARTA[id].transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			// Slots sit 1.05 apart starting at x -2.125, so slot 4 lands at 2.075, and each slot
			// is 0.1 further along negative z than the one before.
			this.GO_ARRAY_CARTA[id].transform.localPosition = new Vector3(-2.125f + id * 1.05f, 0f, -0.1f + id * -0.1f);
			this.CS_ARRAY_CARTA[id].CARGAR_CARTA(carta);
		}
		else
		{
			this.CS_ARRAY_CARTA[id].CARGAR_CARTA(carta);
		}
		this.CARTA_ID[id] = carta;
	}

	public POKER_GENERICO POKER_GENERICO;

	public GameObject PF_CARTA;

	public TextBox TEXT_WIN;

	public SpriteRenderer TEXT_ULTIMATE;

	public SpriteRenderer TEXT_ULTIMATE_NEXT;

	public SpriteRenderer TEXT_ULTIMATE_NEXT_MULTI;

	public GameObject WIN;

	public SpriteRenderer SR_WIN;

	public GameObject OCULTO;

	public CS_CARTA[] CS_ARRAY_CARTA = new CS_CARTA[5];

	public GameObject[] GO_ARRAY_CARTA = new GameObject[5];

	public int[] CARTA_PALO = new int[5];

	public int[] CARTA_NUMERO = new int[5];

	public int[] WINNER_NUMEROS = new int[13];

	public int[] CARTA_ID = new int[5];

	/// <summary>
	/// Multiplier for the next ULTIMATE hand; it persists between hands.
	/// </summary>
	public int TEMP_MULTI = 1;

	private float TEMP_WIN;

	private bool TEMP_GANAR;

	public bool W_COLOR = true;

	public bool W_POKER;

	public bool W_POKER_WILD;

	public bool W_TRIO;

	public int W_GRUPO1;

	public int W_GRUPO2;

	public int TEMP_ESCALERA;

	public bool TEMP_AS;

	public bool ROYAL;

	public int W_PAREJA;

	public int W_CORRELATIVO;

	/// <summary>
	/// Straight bounds are rank indices, with -1 meaning unset; FIN may reach 13 when index 0
	/// counts above 12.
	/// </summary>
	public int W_ESCALERA_INICIO = -1;

	public bool W_ESCALERA;

	public int W_ESCALERA_FIN = -1;

	public int W_WILD;

	public bool W_FIGURA;
}
