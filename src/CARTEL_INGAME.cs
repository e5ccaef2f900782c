/*
 * Plays timed win banners over the slot machine as Unity coroutines: mega, big and bonus wins, a
 * respin notice, a five-of-a-kind notice and free-spin start, repeat and end panels. Every public
 * coroutine except M_FREESPIN_RUBY first polls the private MOSTRANDO flag every 0.1 s and then
 * sets it, so banners started together play one after another instead of overlapping. Each
 * animation adds a speed times TIMEAPP.multiplicador to a counter on every step and samples
 * AnimationCurves with that counter for scale and backdrop alpha. These methods do nothing unless
 * started as coroutines, and PAYALL carries state from one free-spin call to the next.
 */
using UnityEngine;
using System.Collections;
using CatlikeCoding.TextBox;
public class CARTEL_INGAME : MonoBehaviour {
public SONIDO SONIDO;
	public TIMEAPP TIMEAPP;
	/// <summary>
	/// CV_VIDA_SCALE and CV_VIDA_COLOR are sampled with a counter running up to just over 1000, so
	/// their keys must cover that range; the first sizes SPRITE and the second sets the black
	/// backdrop alpha.
	/// </summary>
	public AnimationCurve CV_VIDA_SCALE;
	public AnimationCurve CV_VIDA_COLOR;
	/// <summary>
	/// Sampled from about 0 to 1.1 for the free-spin slides and fades; Mathf.Lerp clamps its
	/// factor, so curve values above 1 hold the end value.
	/// </summary>
	public AnimationCurve CV_STANDAR;
	public TextBox TX_COINS;
	public GameObject FONDO;
	public SpriteRenderer FONDO_SR;
	public GameObject BIGWIN;
	public Animator A_BIGWIN;
	public TextBox TX_COINS_WIN_BW;
	public GameObject MEGAWIN;
	public Animator A_MEGAWIN;
	public TextBox TX_COINS_WIN_MW;
    public GameObject BONUSWIN;
	public Animator A_BONUSWIN;
	public TextBox TX_COINS_WIN_BONUSW;
	public GameObject FONDO_WIN;
	public SpriteRenderer FONDO_SR_WIN;
	public GameObject SPRITE_WIN;
	public SpriteRenderer SPRITE_SR_WIN;
	public TextBox TX_COINS_WIN;
	public ParticleSystem MONEDAS;
    public ParticleSystem MONEDAS2;
	public ParticleSystem FUEGOS;
	public GameObject SPRITE;
    public GameObject SPRITE_2;
	public SpriteRenderer SPRITE_SR;
    public SpriteRenderer SPRITE_SR2;
	/// <summary>
	/// Index 0 slides between x -11 and -3.5 and index 1 between 11 and 3.5; SPRITE_COMPUESTO needs
	/// at least four entries, all given the same machine background.
	/// </summary>
	public GameObject[] FONDO_COMPUESTO;
	public SpriteRenderer[] SPRITE_COMPUESTO;
	public Sprite[] SPRITES_CARTELES;
	public Sprite[] SPRITES_FONDOS;
	private bool MOSTRANDO;
	/// <summary>
	/// Set to 12 when a TURBO_HOT free-spin run starts and raised by one on each repeat, selecting
	/// the second card shown on SPRITE_SR2.
	/// </summary>
	private int PAYALL;
	void Start ()
	{
        MOSTRANDO = false;
	}
	public IEnumerator M_MEGAWIN(long COINS, bool INGAME)
	{
		while(MOSTRANDO)
			yield return new WaitForSeconds(0.1f);
		MEGAWIN.SetActive(true);
        MOSTRANDO = true;
		SONIDO.SONAR(12);
		Debug.Log("M_MEGAWIN");
		FONDO_WIN.SetActive(true);
		MEGAWIN.transform.localScale = new Vector3(0f,0f,0f);
		A_MEGAWIN.SetBool("MOSTRAR",true);
		A_MEGAWIN.Play(1);
		MEGAWIN.transform.localScale = new Vector3(0f,0f,0f);
		int velocidad;
		// Both branches use the same speed; only the horizontal position differs, 0 outside the
		// game and 2.19 in game.
		if(!INGAME)
		{
			velocidad = 5;
			this.transform.localPosition = new Vector3(0,0.8455f,16.675f);
			yield return new WaitForSeconds(0.1f);
		}
		else
		{
			velocidad = 5;
			this.transform.localPosition = new Vector3(2.19f,0.8455f,16.675f);
			yield return new WaitForSeconds(0.1f);
		}
		A_MEGAWIN.SetBool("MOSTRAR",false);
		TX_COINS_WIN_MW.MI_SetNumber("TITULO",COINS);
		// With velocidad 5 and multiplicador 1, f goes 5, 10 … 1005, so the loop runs 201 steps of
		// at least 0.01 s each; the 79 steps with f below 400 emit two coins each, 158 in all.
		for(float f = 0; f <= 1000;)
		{
			f += velocidad*TIMEAPP.multiplicador;
			if(f < 400)
			{
				MONEDAS2.Emit(2);
			}
			FONDO_SR_WIN.color = new Color(0,0,0,CV_VIDA_COLOR.Evaluate(f));
			yield return new WaitForSeconds(0.01f);
		}
		TX_COINS_WIN_MW.MI_SetText("SCORE_WIN",string.Empty);
		FONDO_WIN.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		MEGAWIN.SetActive(false);
		// The flag is released only after MEGAWIN is hidden, so a waiting banner starts after this
		// one has fully gone.
		MOSTRANDO = false;
	}
	public IEnumerator M_BIGWIN(long COINS, bool INGAME)
	{
		while(MOSTRANDO)
			yield return new WaitForSeconds(0.1f);
		FONDO_WIN.SetActive(true);
		BIGWIN.SetActive(true);
        MOSTRANDO = true;
		SONIDO.SONAR(11);
		BIGWIN.transform.localScale = new Vector3(0f,0f,0f);
		A_BIGWIN.SetBool("MOSTRAR",true);
		A_BIGWIN.Play(1);
		int velocidad;
		if(!INGAME)
		{
			velocidad = 6;
			this.transform.localPosition = new Vector3(0,0.8455f,16.675f);
			yield return new WaitForSeconds(0.1f);
		}
		else
		{
			velocidad = 6;
			this.transform.localPosition = new Vector3(2.19f,0.8455f,16.675f);
			yield return new WaitForSeconds(0.1f);
		}
		A_BIGWIN.SetBool("MOSTRAR",false);
		TX_COINS_WIN_BW.MI_SetNumber("TITULO",COINS);
		// At speed 6, f runs from 6 to 1002 in 167 steps, emitting one coin on each step from f
		// 102 to 594, 83 coins in all.
		for(float f = 0; f <= 1000;)
		{
			f += velocidad*TIMEAPP.multiplicador;
			if(f < 600 && f > 100)
			{
				MONEDAS.Emit(1);
			}
			FONDO_SR_WIN.color = new Color(0,0,0,CV_VIDA_COLOR.Evaluate(f));
			yield return new WaitForSeconds(0.01f);
		}
		TX_COINS_WIN_BW.MI_SetText("TITULO",string.Empty);
		FONDO_WIN.SetActive(false);
		SPRITE_WIN.SetActive(false);
		// The flag is released before the final 0.1 s wait, so a queued banner can start while
		// BIGWIN is still active; the object is also returned to the in-game position.
		MOSTRANDO = false;
		this.transform.localPosition = new Vector3(2.19f,0.8455f,16.675f);
		yield return new WaitForSeconds(0.1f);
		BIGWIN.SetActive(false);
	}
	public IEnumerator M_BONUS(long COINS, bool INGAME)
	{
		while(MOSTRANDO)
			yield return new WaitForSeconds(0.1f);
		FONDO_WIN.SetActive(true);
		BONUSWIN.SetActive(true);
        MOSTRANDO = true;
		SONIDO.SONAR(41);
		BONUSWIN.transform.localScale = new Vector3(0f,0f,0f);
		A_BONUSWIN.SetBool("MOSTRAR",true);
		BONUSWIN.transform.localScale = new Vector3(0f,0f,0f);
		A_BONUSWIN.Play(1);
		int velocidad;
		if(!INGAME)
		{
			velocidad = 5;
			this.transform.localPosition = new Vector3(0,0.8455f,16.675f);
			yield return new WaitForSeconds(0.1f);
		}
		else
		{
			velocidad = 5;
			this.transform.localPosition = new Vector3(2.19f,0.8455f,16.675f);
			yield return new WaitForSeconds(0.1f);
		}
		A_BONUSWIN.SetBool("MOSTRAR",false);
		TX_COINS_WIN_BONUSW.MI_SetNumber("TITULO",COINS);
		// Same 201-step timing as M_MEGAWIN, with coins in the window used by M_BIGWIN: f from 105
		// to 595 gives 99 single emissions.
		for(float f = 0; f <= 1000;)
		{
			f += velocidad*TIMEAPP.multiplicador;
			if(f < 600 && f > 100)
			{
				MONEDAS.Emit(1);
			}
			FONDO_SR_WIN.color = new Color(0,0,0,CV_VIDA_COLOR.Evaluate(f));
			yield return new WaitForSeconds(0.01f);
		}
		TX_COINS_WIN_BONUSW.MI_SetText("TITULO",string.Empty);
		FONDO_WIN.SetActive(false);
		SPRITE_WIN.SetActive(false);
		MOSTRANDO = false;
		// Ends at x 0 and keeps BONUSWIN active for another 0.5 s after the flag is released.
		this.transform.localPosition = new Vector3(0,0.8455f,16.675f);
		yield return new WaitForSeconds(0.5f);
		BONUSWIN.SetActive(false);
	}
	public IEnumerator M_RESPIN()
	{
		while(MOSTRANDO)
			yield return new WaitForSeconds(0.1f);
		this.transform.localPosition = new Vector3(2.19f,0.8455f,16.675f);
		SONIDO.SONAR(75);
	    MOSTRANDO = true;
		FONDO.SetActive(true);
		SPRITE.SetActive(true);
		SPRITE_SR.sprite = SPRITES_CARTELES[20];
		SPRITE_SR.color = new Color(1,1,1,1);
		// At speed 15, f reaches 1005 after 67 steps; the same curve value scales all three axes.
		for(float f = 0; f <= 1000;)
		{
			f += 15*TIMEAPP.multiplicador;
			SPRITE.transform.localScale = new Vector3(CV_VIDA_SCALE.Evaluate(f),CV_VIDA_SCALE.Evaluate(f),CV_VIDA_SCALE.Evaluate(f));
			FONDO_SR.color = new Color(0,0,0,CV_VIDA_COLOR.Evaluate(f));
			yield return new WaitForSeconds(0.01f);
		}
		SPRITE.SetActive(false);
		FONDO.SetActive(false);
	    MOSTRANDO = false;
	}
	public IEnumerator M_5OFKING()
	{
		while(MOSTRANDO)
			yield return new WaitForSeconds(0.1f);
		this.transform.localPosition = new Vector3(2.19f,0.8455f,16.675f);
		SONIDO.SONAR(25);
        MOSTRANDO = true;
		FONDO.SetActive(true);
		SPRITE.SetActive(true);
		SPRITE_SR.sprite = SPRITES_CARTELES[0];
		SPRITE_SR.color = new Color(1,1,1,1);
		FUEGOS.Emit(2);
		for(float f = 0; f <= 1000;)
		{
			f += 10*TIMEAPP.multiplicador;
			// With multiplicador 1, f steps through exact multiples of 10, so extra single bursts
			// fire at 80, 160, 240 and 320; other multipliers fire one only when the running sum
			// lands exactly on a multiple of 80.
			if(f < 321 && f % 80 == 0)
			{
				 FUEGOS.Emit(1);
			}
			SPRITE.transform.localScale = new Vector3(CV_VIDA_SCALE.Evaluate(f),CV_VIDA_SCALE.Evaluate(f),CV_VIDA_SCALE.Evaluate(f));
			FONDO_SR.color = new Color(0,0,0,CV_VIDA_COLOR.Evaluate(f));
			yield return new WaitForSeconds(0.01f);
		}
		SPRITE.SetActive(false);
		FONDO.SetActive(false);
        MOSTRANDO = false;
	}
	public IEnumerator M_FREESPIN_COMP(int MAQ,string MODO2,long COINS)
	{ 
		// True skips the panel sequence below; because it starts false, any case that does not set
		// it, including an unmatched MAQ or MODO2, shows the panel, with card 0 and a null
		// background when nothing was chosen.
		bool CERRAR = false;
		// The position changes before the wait, while another banner may still be showing.
		this.transform.localPosition = new Vector3(2.19f,0.8455f,16.675f);
		while(MOSTRANDO)
			yield return new WaitForSeconds(0.1f);
        Sprite SPRITE_TEMP_FONDO = null;
		MOSTRANDO = true;
		Debug.Log("M_FREESPIN_COMP");
		int CARTEL = 0;
		switch(MAQ)
		{
			case (int)TIPOMAQ.RUBY:
				if(MODO2 == "INICIO")
				{
					// The Ruby start banner runs inline and finishes before the flag is released
					// at the end of this method.
					yield return StartCoroutine(M_FREESPIN_RUBY());
					CERRAR = true;
				}
				else if(MODO2 == "FIN")
				{
					CARTEL = 6;
					CERRAR = true;
				}
				break;
			case (int)TIPOMAQ.GIRADOR42:
				SONIDO.SONAR(46);
				if(MODO2 == "INICIO")
				{
					CARTEL = 5;
					CERRAR = false;
				}
				else if(MODO2 == "RE")
				{
					CARTEL = 4;
					CERRAR = false;
				}
				else if(MODO2 == "FIN")
				{
					// CERRAR stays false here, so the end panel is shown.
					CARTEL = 6;
				}
				SPRITE_TEMP_FONDO = SPRITES_FONDOS[1];
				break;
			case (int)TIPOMAQ.TURBO_HOT:
				if(MODO2 == "INICIO")
				{
					SONIDO.SPINER_5_2(true,"20");
					SONIDO.SONAR(42);
					CARTEL = 18;
					// Restarting at 12 means the first repeat of a run shows card 13, the second
					// card 14.
					PAYALL = 12;
					CERRAR = false;
				}
				else if(MODO2 == "RE")
				{
					SONIDO.SONAR(42);
					PAYALL++;
					CARTEL = 12;
					CERRAR = false;
				}
				else if(MODO2 == "FIN")
				{
					SONIDO.SONAR(43);
					SONIDO.SPINER_5_2(false,"20");
					CARTEL = 11;
				}
				SPRITE_TEMP_FONDO = SPRITES_FONDOS[2];
				break;
			case (int)TIPOMAQ.ENCHANTED:
				SONIDO.SONAR(49);
				if(MODO2 == "INICIO")
				{
					CARTEL = 2;
					CERRAR = false;
				}
				else if(MODO2 == "RE")
				{
					CARTEL = 1;
					CERRAR = false;
				}
				else if(MODO2 == "FIN")
				{
					CARTEL = 3;
				}
				SPRITE_TEMP_FONDO = SPRITES_FONDOS[0];
				break;
		}
		// Panel sequence: slide both halves in, fade the card in, hold, fade it out, slide the
		// halves out.
		if(!CERRAR)
		{
			FONDO_COMPUESTO[0].SetActive(true);
			FONDO_COMPUESTO[1].SetActive(true);
			SPRITE_COMPUESTO[0].sprite = SPRITE_TEMP_FONDO;
			SPRITE_COMPUESTO[1].sprite = SPRITE_TEMP_FONDO;
			SPRITE_COMPUESTO[2].sprite = SPRITE_TEMP_FONDO;
			SPRITE_COMPUESTO[3].sprite = SPRITE_TEMP_FONDO;
			// Steps of 0.03 reach 1.11 after 37 steps; the positions are then set to their exact
			// targets.
			for(float f = 0; f <= 1.1;)
			{
				f += 0.03f*TIMEAPP.multiplicador;
				FONDO_COMPUESTO[1].transform.localPosition = new Vector3(Mathf.Lerp(11,3.5f,CV_STANDAR.Evaluate(f)),0,0);
				FONDO_COMPUESTO[0].transform.localPosition = new Vector3(Mathf.Lerp(-11,-3.5f,CV_STANDAR.Evaluate(f)),0,0);
				yield return new WaitForSeconds(0.01f);
			}
			FONDO_COMPUESTO[1].transform.localPosition = new Vector3(3.5f,0,0);
			FONDO_COMPUESTO[0].transform.localPosition = new Vector3(-3.5f,0,0);
			SPRITE_SR.color = new Color(1,1,1,0);
			SPRITE.SetActive(true);
			// Only TURBO_HOT repeats show the second card, which fades in and out together with
			// the first.
			if(MAQ == (int)TIPOMAQ.TURBO_HOT && MODO2 == "RE")
			{
				SPRITE_2.SetActive(true);
			}
			SPRITE.transform.localScale = new Vector3(2,2,2);
			SPRITE_SR.sprite = SPRITES_CARTELES[CARTEL];
			if(MAQ == (int)TIPOMAQ.TURBO_HOT && MODO2 == "RE")
			{
				Debug.Log("PAYALL"+PAYALL);
				SPRITE_SR2.sprite = SPRITES_CARTELES[PAYALL];
			}
			for(float f = 0; f <= 1.1;)
			{
				f += 0.03f*TIMEAPP.multiplicador;
				SPRITE_SR.color = new Color(1,1,1,Mathf.Lerp(0,1,CV_STANDAR.Evaluate(f)));
				if(MAQ == (int)TIPOMAQ.TURBO_HOT && MODO2 == "RE")
				{
					SPRITE_SR2.color = new Color(1,1,1,Mathf.Lerp(0,1,CV_STANDAR.Evaluate(f)));
				}
				yield return new WaitForSeconds(0.01f);
			}
			// On FIN the coin total is shown and the hold lasts 3 s instead of 2.
			if(MODO2 == "FIN")
			{
				TX_COINS.MI_SetNumber("TITULO",COINS);
				yield return new WaitForSeconds(1f);

			}
			yield return new WaitForSeconds(2f);
			if(MODO2 == "FIN")
			{
				TX_COINS.MI_SetText("TITULO",string.Empty);
			}
			// Fading out uses twice the step, so it takes 19 steps against 37 for the fade-in.
			for(float f = 0; f <= 1.1;)
			{
				f += 0.06f*TIMEAPP.multiplicador;
				SPRITE_SR.color = new Color(1,1,1,Mathf.Lerp(1,0,CV_STANDAR.Evaluate(f)));
				if(MAQ == (int)TIPOMAQ.TURBO_HOT && MODO2 == "RE")
				{
					SPRITE_SR2.color = new Color(1,1,1,Mathf.Lerp(1,0,CV_STANDAR.Evaluate(f)));
				}
				yield return new WaitForSeconds(0.01f);
			}
			SPRITE.SetActive(false);
			if(MAQ == (int)TIPOMAQ.TURBO_HOT && MODO2 == "RE")
			{
				SPRITE_2.SetActive(false);
			}
			for(float f = 0; f <= 1.1;)
			{
				f += 0.03f*TIMEAPP.multiplicador;
				FONDO_COMPUESTO[1].transform.localPosition = new Vector3(Mathf.Lerp(3.5f,11,CV_STANDAR.Evaluate(f)),0,0);
				FONDO_COMPUESTO[0].transform.localPosition = new Vector3(Mathf.Lerp(-3.5f,-11,CV_STANDAR.Evaluate(f)),0,0);
				yield return new WaitForSeconds(0.01f);
			}
			FONDO_COMPUESTO[0].SetActive(false);
			FONDO_COMPUESTO[1].SetActive(false);
		}
		// Reached on both paths, so the Ruby cases also release the display.
		MOSTRANDO = false;
	}
	/// <summary>
	/// Neither waits on nor sets MOSTRANDO; when called from M_FREESPIN_COMP the caller already
	/// holds it. At speed 10 the grow-and-fade runs 101 steps.
	/// </summary>
	public IEnumerator M_FREESPIN_RUBY()
	{
		FONDO.SetActive(true);
		SPRITE.SetActive(true);
		SPRITE_SR.sprite = SPRITES_CARTELES[7];
		SPRITE_SR.color = new Color(1,1,1,1);
		SONIDO.SONAR(3);
		for(float f = 0; f <= 1000;)
		{
			f += 10*TIMEAPP.multiplicador;
			SPRITE.transform.localScale = new Vector3(CV_VIDA_SCALE.Evaluate(f),CV_VIDA_SCALE.Evaluate(f),CV_VIDA_SCALE.Evaluate(f));
			FONDO_SR.color = new Color(0,0,0,CV_VIDA_COLOR.Evaluate(f));
			yield return new WaitForSeconds(0.01f);
		}
		SPRITE.SetActive(false);
		FONDO.SetActive(false);
	}
}
