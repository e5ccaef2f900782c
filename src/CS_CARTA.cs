/*
 * Draws one playing card from an integer code, using sprites and the mode taken from the
 * DATA_MACHINE object's POKER_GENERICO. CARGAR_CARTA decodes the code into suit and rank, then
 * sets the suit and rank sprites, face art on primary cards, and colors.
 */
using UnityEngine;


public class CS_CARTA : MonoBehaviour {

	public bool primary;
	public SpriteRenderer[] SPRITES;
	public GameObject HOLD, REVERSO;
	public POKER_GENERICO POKER_GENERICO;

	int numero, palo;

	void Start () {
		POKER_GENERICO = GameObject.Find("DATA_MACHINE").GetComponent("POKER_GENERICO") as POKER_GENERICO;
		SPRITES[5].sprite = POKER_GENERICO.REVERSO;
	}

	/// <summary>
	/// The hold marker is shown when carta is false.
	/// </summary>
	public void CHECK (bool carta) {
		HOLD.SetActive(!carta);
	}

	public int R_PALO () {
		return palo;
	}

	public int R_NUMERO () {
		return numero;
	}

	public void CARGAR_CARTA(int carta) {

		if (primary) SPRITES[4].sprite = null;

		HOLD.SetActive(false);

		numero = carta;
		palo = 0;

		// For -1 only the back is shown; numero stays -1, palo stays 0, and the face sprites keep
		// their previous content.
		if (carta == -1) {
			REVERSO.SetActive(true);
		} else {

		// Subtracts 13 per suit, so card 27 gives palo 2 and numero 1.
		while (numero > 12) {
			palo++;
			numero -= 13;
		}

		if (primary) 
			switch (numero) {
				case 0: SPRITES[4].sprite = POKER_GENERICO.FIGURA(0);break;
				case 10: SPRITES[4].sprite = POKER_GENERICO.FIGURA(1); break;
				case 11: SPRITES[4].sprite = POKER_GENERICO.FIGURA(2); break;
				case 12: SPRITES[4].sprite = POKER_GENERICO.FIGURA(3); break;
		}

         // In WILD mode every rank-1 card is tinted green and, on primary cards, given FIGURA(4)
         // face art.
         if (POKER_GENERICO.MODO == "WILD" && numero == 1)
         {
             SPRITES[1].sprite = POKER_GENERICO.PALO(palo);
             SPRITES[2].sprite = POKER_GENERICO.PALO(palo);
             SPRITES[3].sprite = POKER_GENERICO.NUMERO(numero);
             if (primary)
                 SPRITES[4].sprite = POKER_GENERICO.FIGURA(4);
			 SPRITES[1].color = new Color(0f,0.72f,0f);
			 SPRITES[2].color = new Color(0f,0.72f,0f);
			 SPRITES[3].color = new Color(0f,0.72f,0f);
         }
		else
		{
			SPRITES[1].sprite = POKER_GENERICO.PALO(palo);
			SPRITES[2].sprite = POKER_GENERICO.PALO(palo);
			SPRITES[3].sprite = POKER_GENERICO.NUMERO(numero);
			
			// Even suits are drawn black and odd suits red.
			if (palo % 2 == 0)  {
				SPRITES[1].color = Color.black;
				SPRITES[2].color = Color.black;
				SPRITES[3].color = Color.black;
			} else  {
				SPRITES[1].color = Color.red;
				SPRITES[2].color = Color.red;
				SPRITES[3].color = Color.red;
			}
		}

		REVERSO.SetActive(false);
		}
	}
}
