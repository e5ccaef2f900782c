/*
 * Fills a paytable entry once at start: it shows the MYSYMBOL sprite and renders text_descripcion
 * in the text box instead of a payout.
 */
using UnityEngine;

public class PAY_ESPECIAL : MonoBehaviour {
	
	public Sprite MYSYMBOL;
	public SpriteRenderer symbols;
	
	public CatlikeCoding.TextBox.TextBox texto; 
	public string text_descripcion;
	
	// Use this for initialization
	void Start () {
	   	   
		symbols.sprite = MYSYMBOL;
		
		texto.SetText(text_descripcion);
		texto.RenderText();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
