/*
 * Runs a bonus spin on four reels that can be played once per cooldown. Update calls CONTADOR once
 * a second to show either READY or the time left on the cooldown and the VIP percentage. Callers
 * check ISREADY and then start SPIN, and can wait with ESPERAR_FIN. SPIN picks target positions,
 * scrolls the reel textures frame by frame, and stops the reels left to right, scoring each stop
 * through QUECOLOR (or QUECOLOR2 for the last reel) into the shared GANASTOTOAL. A respin symbol
 * restarts SPIN and carries the total over; otherwise the total gets the VIP bonus and multiplier,
 * is credited, and TIME_BONUS moves sixty minutes past HOY_TIME.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using LitJson;
using System;
using System.Collections.Generic;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
public class BONUS_XL : MonoBehaviour {

	public SONIDO SONIDO;
	CARTEL_INGAME CARTEL_INGAME;
	TIMEAPP TIMEAPP;
	public AnimationCurve curva_palanca;
	public TextBox TX_SUMA,TX_VIP,TX_TOP;
	HUB HUB_G;
	/// <summary>
	/// Running prize for the current spin sequence; it is zeroed only on a fresh spin, so respin
	/// winnings keep adding up here.
	/// </summary>
	int GANASTOTOAL;
	int TEMP;

	/// <summary>
	/// ENSPIN is true from the start of SPIN until its result is settled; STOP ends the frame loop;
	/// REESPIN is set by QUECOLOR2 when the last reel shows symbol 1.
	/// </summary>
	public bool ENSPIN=false,STOP,REESPIN;
	public Material[] REELS_XL=new Material[4];
	/// <summary>
	/// Reel positions are in units of 0..1000 and map to a texture offset by dividing by 1000;
	/// POS_SELECT holds each reel's target and POS_REEL its current scroll.
	/// </summary>
	int[] POS_SELECT=new int[4];
		int[] POS_REEL=new int[4];
			
			public bool[] STOP_REEL=new bool[4];
			/// <summary>
			/// Units each spinning reel advances per frame; with ten frames between snap and stop,
			/// every reel ends 400 units past its target.
			/// </summary>
			int VELOCIDAD=40;
			/// <summary>
			/// Seconds gathered toward the next CONTADOR refresh; it starts at 1 so the first frame
			/// refreshes at once.
			/// </summary>
			float FRACCION=1f;

	public GameObject palanca,READY,GOODLUCK;

	public int VUELTAS_INICIARLES;
	/// <summary>
	/// When PASOS equals 4, SPIN forces all targets to 100 and sets PASOS to -1.
	/// </summary>
	public int vueltas,PASOS,MULTIPLICAR;

	VALUES VALUES;
	/// <summary>
	/// Bonus percent per VIP level, indexed by the stored VIP value 0 to 8.
	/// </summary>
	float[] MULTI_VIP;
	void Update () {
		FRACCION=FRACCION+Time.deltaTime;


		if (FRACCION>=1){
				FRACCION=0;
				CONTADOR();
				
		}
	}
	// Use this for initialization
	void Start () {
		
		SONIDO=GameObject.Find("SONIDO").GetComponent("SONIDO") as SONIDO;
		CARTEL_INGAME=GameObject.Find("CARTEL_INGAME").GetComponent("CARTEL_INGAME") as CARTEL_INGAME;
		VALUES=GameObject.Find("VALUES").GetComponent<VALUES>();
		
		
		HUB_G=GameObject.Find("SCRIPT").GetComponent("HUB") as HUB;
		TIMEAPP=GameObject.Find("TIMESCALE").GetComponent("TIMEAPP") as TIMEAPP;
		MULTI_VIP=new float[9];
		MULTI_VIP[0]=0;
		MULTI_VIP[1]=10;
		MULTI_VIP[2]=25;
		MULTI_VIP[3]=50;
		MULTI_VIP[4]=100;
		MULTI_VIP[5]=200;
		MULTI_VIP[6]=300;
		MULTI_VIP[7]=400;
		MULTI_VIP[8]=500;

		RANDON_ORDER();
	}

	void RANDON_ORDER(){
		TEMP=0;
		while (TEMP<4) {
			// Random.Range(0,9) yields 0..8, so each reel starts at 100..900, an offset of
			// 0.1..0.9.
			POS_REEL[TEMP]=(UnityEngine.Random.Range(0,9)*100)+100;
			REELS_XL[TEMP].SetTextureOffset ("_MainTex", new Vector2 (0, (float)POS_REEL[TEMP]/1000));
			TEMP=TEMP+1;
		}
	}
	public void CONTADOR(){
		if (ENSPIN) {
			READY.SetActive(false);
			GOODLUCK.SetActive(true);

			TX_VIP.MI_SetText("SCOREBET","<ICON_2>2 3</ICON_2> "+MULTI_VIP[ObscuredPrefs.GetInt("VIP")]+"%");
		} else {
			// TIME_BONUS holds the text "null" until a bonus has been paid; after that it is
			// compared with HOY_TIME.
			if (ObscuredPrefs.GetString("TIME_BONUS")=="null") {
				TX_TOP.MI_SetText("SCOREBET",string.Empty);
				TX_SUMA.MI_SetText("SCOREBET",string.Empty);
				TX_VIP.MI_SetText("SCOREBET",string.Empty
				);
				READY.SetActive(true);
			} else {
				// A negative gap means the cooldown has passed.
				if ((DateTime.Parse(ObscuredPrefs.GetString("TIME_BONUS"))-DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"))).TotalSeconds<0) {
					TX_TOP.MI_SetText("SCOREBET",string.Empty);
					TX_SUMA.MI_SetText("SCOREBET",string.Empty);
					TX_VIP.MI_SetText("SCOREBET",string.Empty);
					READY.SetActive(true);
				} else {
					TX_TOP.MI_SetText("SCOREBET","<ICON_2>5</ICON_2> "+(DateTime.Parse(ObscuredPrefs.GetString("TIME_BONUS"))-DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"))));
					TX_SUMA.MI_SetText("SCOREBET","<ICON_2>5</ICON_2> "+(DateTime.Parse(ObscuredPrefs.GetString("TIME_BONUS"))-DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"))));
					READY.SetActive(false);


					TX_VIP.MI_SetText("SCOREBET","<ICON_2>2 3</ICON_2> "+MULTI_VIP[ObscuredPrefs.GetInt("VIP")]+"%");
				}
			}
		}
		
	}
	
	public IEnumerator ANIMARPALANCA() {
		READY.SetActive(false);
		yield return new WaitForSeconds(0.01f);
		// Steps i by 0.02 scaled by the time multiplier until it passes 1.01, so at multiplier 1
		// the lever curve is sampled about 51 times.
		for (var i = 0.00f; i <= 1.01f;) {
			i += 0.02f*TIMEAPP.multiplicador;
			
			palanca.transform.localEulerAngles=new Vector3(curva_palanca.Evaluate(i),0,0);
			
			yield return new WaitForSeconds (0.01f*(Time.deltaTime*10));
		}
	}
	
		
		
		public void QUIERESVERANUNCIO(){
		}
	/// <summary>
	/// Seconds from HOY_TIME to TIME_BONUS; zero or less means the bonus is available, and a stored
	/// "null" counts as available.
	/// </summary>
	int QUEDA(){
		if (ObscuredPrefs.GetString ("TIME_BONUS")!="null") {
			return int.Parse((DateTime.Parse(ObscuredPrefs.GetString ("TIME_BONUS"))-DateTime.Parse(ObscuredPrefs.GetString ("HOY_TIME"))).TotalSeconds.ToString());

		} else {
			return 0;
		}
	}
	/// <summary>
	/// True only when no spin is running and QUEDA reports no time left.
	/// </summary>
	public bool ISREADY(){	
		Debug.Log ("ISREADY queda="+QUEDA());

		if (ENSPIN==false) {
			if (QUEDA()<=0) {
			return true;

			} else {
				return false;
			}
		} else {
			return false;
		}
	}
	public bool jugada;
	/// <summary>
	/// Blocks the XL spin, shows the cone, then polls every 0.2 s until SPIN's final branch sets
	/// jugada.
	/// </summary>
	public IEnumerator ESPERAR_FIN(){
		HUB_G.BLOCK_SPINXL();
		HUB_G.CONO_XL(true);
		while (jugada==false) {
			yield return new WaitForSeconds (0.2f);
			
		}
		yield return new WaitForSeconds (0.2f);
	}
	public IEnumerator SPIN(int multi){
		MULTIPLICAR=multi;
		// Calling this while a spin runs, or before the cooldown ends, does nothing.
		if (ENSPIN==false) {
			HUB_G.CONO_XL(false);

			Debug.Log("QUEDA"+QUEDA());
			if (QUEDA()<=0) {
				
				
				
				HUB_G.BLOCK_MENUS=true;
				ENSPIN=true;
				HUB_G.BLOCK_SPINXL();
				// Forced result: since each reel stops 400 units past its target, all four show
				// symbol 5, paying 25 on each of the first three reels and doubling on the last,
				// so 75 × 2 = 150.
				if (PASOS==4) {
					PASOS=-1;
					POS_SELECT[0]=100;
					POS_SELECT[1]=100;
					POS_SELECT[2]=100;
					POS_SELECT[3]=100;
				} else {
					POS_SELECT[0]=(UnityEngine.Random.Range(0,9)*100)+100;
					POS_SELECT[1]=(UnityEngine.Random.Range(0,9)*100)+100;
					POS_SELECT[2]=(UnityEngine.Random.Range(0,9)*100)+100;
					POS_SELECT[3]=(UnityEngine.Random.Range(0,9)*100)+100;					
				}
				TEMP=0;
				while (TEMP<4) {
					if (POS_SELECT[TEMP]>1000) {
						POS_SELECT[TEMP]=POS_SELECT[TEMP]-1000;
						
					}
					TEMP=TEMP+1;
				}
				
				
				Debug.Log(POS_SELECT[0]+"-"+POS_SELECT[1]+"-"+POS_SELECT[2]+"-"+POS_SELECT[3]);
				// Only a fresh spin animates the lever, zeroes the total and counts the bonus
				// play; a respin keeps the total and shows it as "total + ".
				if (REESPIN==false) {
					StartCoroutine(ANIMARPALANCA());
					SONIDO.SONAR(1);
					GANASTOTOAL=0;
					ObscuredPrefs.SetInt("L_BONUS",ObscuredPrefs.GetInt("L_BONUS")+1);
					HUB_G.MECANIC_SLOT.LOGROS.REFRESCARBONUS(false);
				}
				yield return new WaitForSeconds (0.5f);
				string TEXTOSUMA=GANASTOTOAL+" + ";
				if (REESPIN) {
					TX_SUMA.MI_SetText("SCOREBET",TEXTOSUMA);
				}
					
				// Frames between one reel stop and the next: 50 at multiplier 1, 25 at 2, never
				// below 15.
				int TEMPrecutor=Mathf.RoundToInt(50/TIMEAPP.multiplicador);
				if (TEMPrecutor<15) {
					TEMPrecutor=15;
				}
				REESPIN=false;
				STOP_REEL[0]=false;
				STOP_REEL[1]=false;
				STOP_REEL[2]=false;
				STOP_REEL[3]=false;
				// Frames all reels spin freely before stopping begins; Random.Range(6,8) is 6 or
				// 7, so at multiplier 1 this is 240 or 280 frames.
				VUELTAS_INICIARLES=Mathf.RoundToInt((UnityEngine.Random.Range(6,8)*(TEMPrecutor-10)/TIMEAPP.multiplicador));
				vueltas=0;
				STOP=false;
				yield return new WaitForSeconds (0.5f);

				SONIDO.SPINER(true,"19");
				while (STOP==false) {
					TEMP=0;
					while (TEMP<4) {
						if (STOP_REEL[TEMP]==false) {
							POS_REEL[TEMP]=POS_REEL[TEMP]+VELOCIDAD;
							if (POS_REEL[TEMP]>1000) {
								POS_REEL[TEMP]=POS_REEL[TEMP]-1000;
								
							}

							REELS_XL[TEMP].SetTextureOffset ("_MainTex", new Vector2 (0, (float)POS_REEL[TEMP]/1000));
						}
						TEMP=TEMP+1;
					}
					if (VUELTAS_INICIARLES>0) {
						VUELTAS_INICIARLES=VUELTAS_INICIARLES-1;
					} else {
						vueltas=vueltas+1;
						// Ten frames before reel k stops, that is when vueltas+10 equals
						// (k+1)·TEMPrecutor, the reel jumps to its target; it then moves 10 more
						// frames at 40 units, so a target of 700 becomes 1100, which wraps to 100.
						if ((vueltas+10)%TEMPrecutor==0) {
							POS_REEL[((vueltas+10)/TEMPrecutor)-1]=POS_SELECT[((vueltas+10)/TEMPrecutor)-1];
						}
						
						// The reels stop left to right when vueltas reaches TEMPrecutor, then 2×,
						// 3× and 4× that value.
						if (vueltas%TEMPrecutor==0) {
							STOP_REEL[((vueltas/TEMPrecutor)-1)]=true;
							
							// The symbol index is (position+5)/100 with integer division, giving
							// 1..10 for stops at 100..1000. Reel 0 starts a fresh sum unless a
							// respin carried a total over, reels 1 and 2 are appended with " + ",
							// and QUECOLOR2's text for reel 3 carries its own operator.
							if (((vueltas/TEMPrecutor)-1)==0) {
								if (GANASTOTOAL>0) {
									TEXTOSUMA=TEXTOSUMA+string.Empty+QUECOLOR((POS_REEL[(vueltas/TEMPrecutor)-1]+5)/100);
								} else {
									TEXTOSUMA=string.Empty+QUECOLOR((POS_REEL[(vueltas/TEMPrecutor)-1]+5)/100);
								}
							}else if (((vueltas/TEMPrecutor)-1)==3) {
								TEXTOSUMA=TEXTOSUMA+string.Empty+QUECOLOR2((POS_REEL[(vueltas/TEMPrecutor)-1]+5)/100);
							} else {
								TEXTOSUMA=TEXTOSUMA+" + "+QUECOLOR((POS_REEL[(vueltas/TEMPrecutor)-1]+5)/100);
								
							}



							
							SONIDO.SONAR(21);

							TX_SUMA.MI_SetText("SCOREBET",TEXTOSUMA);
							// The fourth reel stopping ends the frame loop.
							if (STOP_REEL[3]) {
								Debug.Log("stop reels");
								STOP=true;
								SONIDO.SPINER(false,"14");
							}
							
						}
						
					}
					
					
					yield return new WaitForEndOfFrame ();
					
				}
				// A respin counts the total up from 0, clears the flags and restarts SPIN.
				// TIME_BONUS is not updated yet, so QUEDA still allows the spin, and REESPIN,
				// still true, makes it skip the reset.
				if (REESPIN) {
					yield return new WaitForSeconds (1f);
					
					SONIDO.SONAR(22);
					
					for (var i = 0.00f; i <= 1.01f; i += 0.02f*TIMEAPP.multiplicador) {
						
						TX_SUMA.MI_SetText("SCOREBET",string.Empty+Mathf.RoundToInt(Mathf.Lerp(0f,(float) GANASTOTOAL,i)).ToString("n0"));
						yield return new WaitForSeconds (0.01f);
					}


					// Menus unlock here only once the tutorial is past step 1.
					if (ObscuredPrefs.GetInt("TUTO")>1) {
						HUB_G.BLOCK_MENUS=false;
					} 
					

					ENSPIN=false;
					STOP=false;

					
					
					StartCoroutine(SPIN(MULTIPLICAR));



				} else {
					yield return new WaitForSeconds (0.75f);
					SONIDO.SONAR(22);
					
					TX_SUMA.MI_SetText("SCOREBET",GANASTOTOAL.ToString("n0"));
					yield return new WaitForSeconds (0.75f);
					SONIDO.SONAR(22);
					
					TX_SUMA.MI_SetText("SCOREBET",string.Empty+GANASTOTOAL.ToString("n0")+" + ");
					yield return new WaitForSeconds (0.25f);
					SONIDO.SONAR(22);
					
					TX_SUMA.MI_SetText("SCOREBET",string.Empty+GANASTOTOAL.ToString("n0")+" + <ICON_2>2 3</ICON_2> "+MULTI_VIP[ObscuredPrefs.GetInt("VIP")]+"%");
					yield return new WaitForSeconds (0.25f);
					SONIDO.SONAR(22);
					
					TX_SUMA.MI_SetText("SCOREBET",string.Empty+GANASTOTOAL.ToString("n0")+" + <ICON_2>2 3</ICON_2> "+MULTI_VIP[ObscuredPrefs.GetInt("VIP")]+"% =");
					yield return new WaitForSeconds (0.25f);
					SONIDO.SONAR(22);
					
					TX_SUMA.MI_SetText("SCOREBET",string.Empty+GANASTOTOAL.ToString("n0")+" + <ICON_2>2 3</ICON_2> "+MULTI_VIP[ObscuredPrefs.GetInt("VIP")]+"% = "+Mathf.RoundToInt(GANASTOTOAL*(100+MULTI_VIP[ObscuredPrefs.GetInt("VIP")])/100).ToString("n0"));
					// The VIP bonus is applied with float math and then rounded; for example, 300
					// at VIP 3 (50%) gives 450.
					GANASTOTOAL=Mathf.RoundToInt(GANASTOTOAL*(100+MULTI_VIP[ObscuredPrefs.GetInt("VIP")])/100);
					// The multiplier is shown only when it is above 1; the credit below always
					// multiplies by it.
					if (MULTIPLICAR>1) {
						yield return new WaitForSeconds (0.75f);

						TX_SUMA.MI_SetText("SCOREBET",string.Empty+GANASTOTOAL.ToString("n0"));
						SONIDO.SONAR(22);
						
						yield return new WaitForSeconds (0.25f);
						
						
						TX_SUMA.MI_SetText("SCOREBET",string.Empty+GANASTOTOAL.ToString("n0")+" x ");
						SONIDO.SONAR(22);
						yield return new WaitForSeconds (0.25f);

						
						TX_SUMA.MI_SetText("SCOREBET",string.Empty+GANASTOTOAL.ToString("n0")+" x <ICON_2>6 7</ICON_2> "+MULTIPLICAR);
						SONIDO.SONAR(22);
						yield return new WaitForSeconds (0.25f);
						
						TX_SUMA.MI_SetText("SCOREBET",string.Empty+GANASTOTOAL.ToString("n0")+" x <ICON_2>6 7</ICON_2> "+MULTIPLICAR+" = ");
						SONIDO.SONAR(22);
						yield return new WaitForSeconds (0.25f);
						Debug.Log("MULTIPLICAR XL"+MULTIPLICAR);
						SONIDO.SONAR(22);
						
						TX_SUMA.MI_SetText("SCOREBET",string.Empty+GANASTOTOAL.ToString("n0")+" x <ICON_2>6 7</ICON_2> "+MULTIPLICAR+" = "+Mathf.RoundToInt((GANASTOTOAL*MULTIPLICAR)).ToString("n0"));
						
					}

					// Credits the VIP-adjusted total times MULTIPLICAR.
					VALUES.CHANGE_BALANCE(long.Parse((Mathf.RoundToInt(((float)GANASTOTOAL))*MULTIPLICAR).ToString()));


					if (ObscuredPrefs.GetInt("TUTO")==1) {
						ObscuredPrefs.SetInt("TUTO",2);
					}
					yield return new WaitForSeconds (1f);
					// Waits for the bonus banner coroutine to finish before starting the cooldown.
					yield return StartCoroutine(CARTEL_INGAME.M_BONUS(long.Parse((Mathf.RoundToInt(((float)GANASTOTOAL))*MULTIPLICAR).ToString()),false));

					OneSignal.ONE_NOTIFICATION("XL");

					// Starts the sixty-minute cooldown that QUEDA and CONTADOR measure against
					// HOY_TIME.
					ObscuredPrefs.SetString("TIME_BONUS",DateTime.Parse(ObscuredPrefs.GetString ("HOY_TIME")).AddMinutes(60).ToString());
					STOP=false;
					ENSPIN=false;
					// Releases ESPERAR_FIN.
					jugada=true;

					if (ObscuredPrefs.GetInt("TUTO")>2) {
						HUB_G.BLOCK_MENUS=false;
					} 
					GOODLUCK.SetActive(false);
					HUB_G.DESBLOCK_SALA();

				
				}
				
				
			}
		}
	}

	/// <summary>
	/// Scores the last reel: 5 doubles the running total, 9 triples it, 1 adds nothing but sets
	/// REESPIN, and the other symbols add a fixed amount. The returned text begins with a space and
	/// its own operator or icon; any other index returns "0" and changes nothing.
	/// </summary>
	string QUECOLOR2(int color){
		switch (color) {
		case 5:
			GANASTOTOAL=GANASTOTOAL*2;
			return " <ICON_2>0</ICON_2>";
		case 4:	
			GANASTOTOAL=GANASTOTOAL+50;	
			return " + 50";
		case 3:	
			GANASTOTOAL=GANASTOTOAL+75;	
			return " + 75";
		case 2:	
			GANASTOTOAL=GANASTOTOAL+100;	
			return " + 100";
		case 1:	
			GANASTOTOAL=GANASTOTOAL;	
			REESPIN=true;
			return " <ICON_2>4</ICON_2>";
		case 10:	
			GANASTOTOAL=GANASTOTOAL+200;	
			return " + 200";
		case 9:	
			GANASTOTOAL=GANASTOTOAL*3;	
			return " <ICON_2>1</ICON_2>";
		case 8:	
			GANASTOTOAL=GANASTOTOAL+300;	
			return " + 300";
		case 7:	
			GANASTOTOAL=GANASTOTOAL+400;	
			return " + 400";
		case 6:	
			GANASTOTOAL=GANASTOTOAL+500;	
			return " + 500";
		}

		return "0";
	}
	/// <summary>
	/// Scores reels one to three by adding a fixed prize for each symbol index 1..10 and returning
	/// it for the sum text; any other index adds and returns 0.
	/// </summary>
	int QUECOLOR(int color){
		switch (color) {
		case 5:	
			GANASTOTOAL=GANASTOTOAL+25;
			return 25;
		case 4:	
			GANASTOTOAL=GANASTOTOAL+50;	
			return 50;
		case 3:	
			GANASTOTOAL=GANASTOTOAL+75;	
			return 75;
		case 2:	
			GANASTOTOAL=GANASTOTOAL+100;	
			return 100;
		case 1:	
			GANASTOTOAL=GANASTOTOAL+150;	
			return 150;
		case 10:	
			GANASTOTOAL=GANASTOTOAL+200;	
			return 200;
		case 9:	
			GANASTOTOAL=GANASTOTOAL+250;	
			return 250;
		case 8:	
			GANASTOTOAL=GANASTOTOAL+300;	
			return 300;
		case 7:	
			GANASTOTOAL=GANASTOTOAL+400;	
			return 400;
		case 6:	
			GANASTOTOAL=GANASTOTOAL+500;	
			return 500;
		}

		return 0;
	}



}
