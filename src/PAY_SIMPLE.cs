/*
 * Fills a paytable entry once at start: it puts MYSYMBOL into three renderers, so symbols needs at
 * least three entries, and renders PAY as text.
 */
using UnityEngine;

public class PAY_SIMPLE : MonoBehaviour {
	
	public Sprite       MYSYMBOL;
	public float           PAY;
	public SpriteRenderer[] symbols;
	
	public CatlikeCoding.TextBox.TextBox texto; 
	
	
	// Use this for initialization
	void Start () {
	   
		symbols[0].sprite = MYSYMBOL;
		symbols[1].sprite = MYSYMBOL;
		symbols[2].sprite = MYSYMBOL;
		
		
		texto.SetText(string.Empty + PAY);
		texto.RenderText();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
