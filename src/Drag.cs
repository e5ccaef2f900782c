/*
 * Turns ESCENARIO about Y from a one-finger horizontal drag. The turn is held within limits and
 * continues as a curve-driven glide after release. Room prefabs from MODULOS are loaded into two
 * slots, one facing 0 degrees and one facing 180. ANGULO_MIO is the one shared target angle: the
 * touch handlers, the glide and the scripted coroutines all write it. Each frame, Update clamps
 * it, applies it, and derives POSICION_REAL and POSE from it. MOVER, CHANGE and BLOQUEADOR hold
 * back input and module swapping while scripted moves, door transitions or the hint cone run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;


public class Drag : MonoBehaviour {

public SONIDO SONIDO;
public TIMEAPP TIMEAPP;
	
	public int POSICION_REAL;
	public int POSE;
	public int POSE_OLD;
	
	public AnimationCurve CURVAPUERTA;
	public AnimationCurve CURVAFOCUS;
	public GameObject[]MODULOS;
	public GameObject TEMP_MODULO_0;
	public GameObject TEMP_MODULO_180;
	public GameObject PARENT_MODULOS;
	
	public Material FONDO_PISO;
	public float estado;
	
	/// <summary>
	/// Sets the drag limits from the room count. GIRO_MIN is -230, and GIRO_MAX adds 100 plus 180
	/// per extra room, so 4 rooms allow -230 to 410 degrees.
	/// </summary>
	public void Start(){
		
	drag_m=false;
	
	TOTAL_ROOM=MODULOS.Length;
	
		GIRO_MIN=-130-100;
		
		
		GIRO_MAX=GIRO_MIN+100+(180)*(TOTAL_ROOM-1);
		bloquear_move = false;
	
		DEDOS = 1;
		
	}
	public bool MOVER;
	public bool FULL;
	public int max;
	public int min;
	
	public Vector3 _offset;
	
	public AnimationCurve INERCIA_CURVA;
	
	 public bool pasando;
  public Vector3 _curScreenPoint;
  public Vector3 _curPosition;
   public Vector3 _curPosition_OLD;
  public Vector3 _velocity;
  
  
  
  public Vector3 ANGULO_MIO;
  public Vector3 ANGULO_MIO_DOWN;
  
  public Vector3 ANGULO_MIO_UP;
  
 
   public Vector3 _velocity_static;
  
  public  float VELOCIDAD;
  
 public float FRENO_STATIC;
  
  public float FRENO_FINAL;
  
  public float ANTES;
  
  public float FRENO;
  
  

  public int _mifondoy;
  
  
  
  
  
  
  private bool _underInertia;
  public float _time;
  
  public float SmoothTime;
  
  
  
  /// <summary>
  /// Moves ANGULO_MIO.y by 180 minus GO_MAQ degrees along ZOOM, stepping 0.05 per tick scaled by
  /// TIMEAPP.multiplicador. When GO_MAQ is within 5 of 180 the step becomes 0.4, so the move ends
  /// in three ticks.
  /// </summary>
  public IEnumerator IRA (float GO_MAQ, AnimationCurve ZOOM) {

		float velocidad=0.05f;
		float estoyenelangulo=ANGULO_MIO.y;
		float iraelangulo=GO_MAQ*-1+180+estoyenelangulo;
		
		if(estoyenelangulo-iraelangulo<5&&estoyenelangulo-iraelangulo>-5){
		velocidad=0.4f;
		}
		for(float a = 0; a < 1.1f; a += velocidad*TIMEAPP.multiplicador){
		
	ANGULO_MIO =new Vector3 ( 0,Mathf.Lerp(estoyenelangulo,iraelangulo,ZOOM.Evaluate(a)), 0);


		
		
		yield return new WaitForSeconds(0.01F);}
	}
	
	
	 
	/// <summary>
	/// Jumps to room pase, or only re-centres if pase is already the current room and a module is
	/// loaded. CHANGE stays set so that Update neither clamps POSE nor swaps modules while the
	/// angle jumps.
	/// </summary>
	public IEnumerator FOCUS_ATAJO (  bool ascensor, int pase) {

	CHANGE=true;
		BLOQUEADOR.SetActive(true);

	MOVER=false;
	
	
	bool cargado=false;
	
	if(pase == POSICION_REAL){
	if(POSICION_REAL == pase && TEMP_MODULO_0!=null){Debug.Log("0"+pase);
		StartCoroutine( FOCUSSALA(180,TEMP_MODULO_0,CURVAFOCUS));	
		cargado=true;		
		}
	if(POSICION_REAL == pase && TEMP_MODULO_180!=null){Debug.Log("180"+pase);
		StartCoroutine(FOCUSSALA(0,TEMP_MODULO_180, CURVAFOCUS));	
		cargado=true;		
		}
	}		
	if(!cargado){
		// With ascensor, the doors close and both slots are emptied behind them. Without it, only
		// the slot that receives the room is replaced, inside CARGAR_MODULOS.
		if(ascensor){
		StartCoroutine(PUERTAS(true));
		
		
		yield return new WaitForSeconds(1f);
		
		
		if(TEMP_MODULO_0!=null){
	Destroy(TEMP_MODULO_0.gameObject);
		}
		if(TEMP_MODULO_180!=null){
	Destroy(TEMP_MODULO_180.gameObject);
		}
	
		}
	
		ROOM=pase;
		
		ANGULO_MIO=new Vector3(0,(pase-1)*180,0);
		
		
		
			// Odd rooms use the 180 slot and even rooms the 0 slot, the same alternation Update
			// follows when loading neighbours.
			if(ROOM%2==1){
			CARGAR_MODULOS(false,pase,180);
			NEXTROOM=ROOM;
			ID_ROOM=-1;
			ID_ROOM_180=pase;	
			}
			else
			{
			CARGAR_MODULOS(false,pase,0);
			NEXTROOM=ROOM;
			ID_ROOM=pase;
			ID_ROOM_180=-1;	
			}
		CAMBIO_AMAS=0;

		yield return StartCoroutine(PUERTAS(false));
		
		
			
		
	}
	yield return new WaitForSeconds(0.1f);
	if(ObscuredPrefs.GetInt("TUTO")!=3){
	yield return StartCoroutine(ANIMAR_TUTO(ObscuredPrefs.GetInt("TUTO")));}
	BLOQUEADOR.SetActive(false);
	MOVER=true;
	// Syncing POSE_OLD before CHANGE is cleared keeps Update from treating the jump as a pose
	// step.
	POSE_OLD=POSE;
	CHANGE=false;
	}
	
	
	
	
	public GameObject ESCENARIO;
	public GameObject USTED_ESTA;
	public GameObject BLOQUEADOR;
	public int TOTAL_ROOM;
	
	public int ROOM=1;
	
	public int NEXTROOM=1;
	public int ID_ROOM=-1;
	public int ID_ROOM_180=1;
	public int CAMBIO_AMAS;
	
	
	public bool STOPMOVE;
	public bool CHANGE;
	
	
	private int DEDOS;
	
	
	public GameObject[]GO_PUERTA;
	
	public SpriteRenderer FADE_PUERTA;
	
	
	/// <summary>
	/// Closes the doors when entrar is true and opens them otherwise. The panels slide between x
	/// ±12 and ±5 while the overlay alpha moves between 0 and 0.8, taking about 37 ticks at
	/// multiplier 1. Opening also deactivates the panels.
	/// </summary>
	public IEnumerator PUERTAS(bool entrar){
	
	if(entrar){
	GO_PUERTA[0].SetActive(true);
	GO_PUERTA[1].SetActive(true);
	SONIDO.SONAR(0);
	for(float a = 0; a < 1.1f; a += 0.03f*TIMEAPP.multiplicador){
	
	
	FADE_PUERTA.color=new Color(0,0,0,Mathf.Lerp(0,0.8f,CURVAPUERTA.Evaluate(a)));
	
	GO_PUERTA[0].transform.localPosition =new Vector3 ( Mathf.Lerp(12,5,CURVAPUERTA.Evaluate(a)), 0,0);
	
	GO_PUERTA[1].transform.localPosition =new Vector3 ( Mathf.Lerp(-12,-5,CURVAPUERTA.Evaluate(a)), 0,0);
	
		
		
		yield return new WaitForSeconds(0.01F);}
		
	}else{
	SONIDO.SONAR(14);
	for(float a = 0; a < 1.1f; a += 0.03f*TIMEAPP.multiplicador){
	
	
	FADE_PUERTA.color=new Color(0,0,0,Mathf.Lerp(0.8f,0,CURVAPUERTA.Evaluate(a)));
	
	GO_PUERTA[0].transform.localPosition =new Vector3 ( Mathf.Lerp(5,12,CURVAPUERTA.Evaluate(a)), 0,0);
	
	GO_PUERTA[1].transform.localPosition =new Vector3 ( Mathf.Lerp(-5,-12,CURVAPUERTA.Evaluate(a)), 0,0);
		
		
		yield return new WaitForSeconds(0.01F);}
		GO_PUERTA[0].SetActive(false);
	GO_PUERTA[1].SetActive(false);
		
	}
		yield return new WaitForSeconds(0.01F);
	
	}
	
	
	public bool PARAR;
	/// <summary>
	/// Eases to the centre of POSICION_REAL, (POSICION_REAL-1)*180, in about 20 ticks, or skips the
	/// ease if already there. It cancels any glide, then sets the angle exactly, because the
	/// stepped loop can stop short of 1.
	/// </summary>
	public IEnumerator FOCUSSALA (int variable, GameObject GO_MAQ,  AnimationCurve ZOOM) {
		float estoyenelangulo=ANGULO_MIO.y;
		Debug.Log("	estoyenelangulo:"+estoyenelangulo);
		float iraelangulo=(POSICION_REAL-1)*180;
		Debug.Log("			iraelangulo2:"+iraelangulo);
		
		
		
		if(estoyenelangulo!=iraelangulo){Debug.Log("estoyenelangulo "+estoyenelangulo+"  -  iraelangulo "+iraelangulo);
			
			
				for(float a = 0; a <= 1; a += 0.05f*TIMEAPP.multiplicador){
					ANGULO_MIO =new Vector3 ( 0,Mathf.Lerp(estoyenelangulo,iraelangulo,ZOOM.Evaluate(a)), 0);

				yield return new WaitForSeconds(0.01F);
				}


		}
		
		_underInertia=false;
			_time=0;
			
		yield return new WaitForSeconds(0.01F);
		ANGULO_MIO=new Vector3(0,iraelangulo,0);
		
	}
	
	
	private bool EN_PANTALLA_180;
	private bool EN_PANTALLA_0;
	
	/// <summary>
	/// Loads or clears one slot; angulo must be 0 or 180. A negative ID_MODULO is wrapped by adding
	/// the array length, so -1 with 4 modules loads MODULOS[3]. An occupied slot is destroyed
	/// first, and the 180 clone is turned half round.
	/// </summary>
	void CARGAR_MODULOS(bool borrar, int ID_MODULO, int angulo){
	
	if(angulo==0){
		if(!borrar){
		while(ID_MODULO<0){
		ID_MODULO+=MODULOS.Length;
		}
		if(EN_PANTALLA_0){
	Destroy(TEMP_MODULO_0.gameObject);
		}
		EN_PANTALLA_0=true;
		TEMP_MODULO_0=Instantiate(MODULOS[ID_MODULO%MODULOS.Length]) as GameObject;
		TEMP_MODULO_0.transform.parent=PARENT_MODULOS.transform;
		TEMP_MODULO_0.transform.localPosition=new Vector3(0,0,0);
		TEMP_MODULO_0.transform.localEulerAngles=new Vector3(0,0,0);
		}else{
		EN_PANTALLA_0=false;
	if(TEMP_MODULO_0!=null){
	Destroy(TEMP_MODULO_0.gameObject);
	}
		}
	}
	
	if(angulo==180){
		if(!borrar){
		while(ID_MODULO<0){
		ID_MODULO+=MODULOS.Length;
		}
		if(EN_PANTALLA_180){
	Destroy(TEMP_MODULO_180.gameObject);
		}
		EN_PANTALLA_180=true;
		TEMP_MODULO_180=Instantiate(MODULOS[ID_MODULO%MODULOS.Length]) as GameObject;
		TEMP_MODULO_180.transform.parent=PARENT_MODULOS.transform;
		TEMP_MODULO_180.transform.localPosition=new Vector3(0,0,0);
		TEMP_MODULO_180.transform.localEulerAngles=new Vector3(0,180,0);
		}else{
		EN_PANTALLA_180=false;
	if(TEMP_MODULO_180!=null){
	Destroy(TEMP_MODULO_180.gameObject);
	}
		}
	}
	
	}
	
	
	/// <summary>
	/// While TUTO is below 3, the stage picks the room: stage 0 gives room 2, stage 1 room 0, stage
	/// 2 room 1. After that, RULETA gives room 0, and XL, NORMAL or NORMAL2 give room 1. Any other
	/// INICIO starts nothing.
	/// </summary>
	public void CARGAR_MODULO_INICIAL(string INICIO){
	Debug.Log("CARGAR_MODULO_INICIAL "+ObscuredPrefs.GetInt("TUTO"));
	
	if(ObscuredPrefs.GetInt("TUTO")<3){
		if(ObscuredPrefs.GetInt("TUTO")==0){
		StartCoroutine(FOCUS_ATAJO(false,2));
		}
		if(ObscuredPrefs.GetInt("TUTO")==1){
		StartCoroutine(FOCUS_ATAJO(false,0));
		}
		if(ObscuredPrefs.GetInt("TUTO")==2){
		StartCoroutine(FOCUS_ATAJO(false,1));
		}
	}else{
		if(INICIO=="RULETA"){
		StartCoroutine(FOCUS_ATAJO(false,0));
		}
		if(INICIO=="XL"){
		StartCoroutine(FOCUS_ATAJO(false,1));
		}
		if(INICIO=="NORMAL"){
		StartCoroutine(FOCUS_ATAJO(false,1));
		}
		if(INICIO=="NORMAL2"){
		StartCoroutine(FOCUS_ATAJO(false,1));
		}
	}
	}
	
	
	
	
	public GameObject TX_CONO_GO;
	public GameObject[]TX_CONO;
	public GameObject CONO_GO;
	public GameObject[]CONO_GO_TIPO;
	public Material CONO_MAT;
	/// <summary>
	/// Plays the sweep for the stage read from TUTO. Each stage presets POSE and POSE_OLD and
	/// clears CHANGE, so Update loads modules as the sweep crosses poses. Stage 0 sweeps slowly and
	/// waits for the roulette, stage 1 waits for the XL bonus, and stage 2 shows the cone.
	/// </summary>
	public IEnumerator ANIMAR_TUTO(int pase){
	
	if(ObscuredPrefs.GetInt("TUTO")==0){
	BLOQUEADOR.SetActive(true);
	POSE=4;
	POSE_OLD=4;
	CHANGE=false;
	Debug.Log("ANIMAR 2");
	for(float a = 0; a < 1.1f; a += 0.003f*TIMEAPP.multiplicador){
	
		ANGULO_MIO =new Vector3 ( 0,Mathf.Lerp(180,-180,CURVAFOCUS.Evaluate(a)), 0);
		
		yield return new WaitForSeconds(0.01F);}
		
	yield return StartCoroutine(ESPERANDO_RULETA());
		
	}
	
	if(ObscuredPrefs.GetInt("TUTO")==1){
	POSE=0;
	POSE_OLD=0;
	CHANGE=false;
		for(float a = 0; a < 1.1f; a += 0.01f*TIMEAPP.multiplicador){
	
		ANGULO_MIO =new Vector3 ( 0,Mathf.Lerp(-180,0,CURVAFOCUS.Evaluate(a)), 0);

		yield return new WaitForSeconds(0.01F);}
		
	yield return StartCoroutine(ESPERANDO_XL());
		
	}
	
	if(ObscuredPrefs.GetInt("TUTO")==2){
	POSE=2;
	POSE_OLD=2;
	CHANGE=false;
	for(float a = 0; a < 1.1f; a += 0.01f*TIMEAPP.multiplicador){
	
		ANGULO_MIO =new Vector3 ( 0,Mathf.Lerp(0,180,CURVAFOCUS.Evaluate(a)), 0);

		yield return new WaitForSeconds(0.01F);}
		
		StartCoroutine(MOSTRAR_CONO(0,0));
		
	BLOQUEADOR.SetActive(false);
		
	}else{
	// This else belongs only to the stage 2 check, so stages 0 and 1 also end here after their
	// wait and re-enable dragging.
	MOVER=true;
	BLOQUEADOR.SetActive(false);
	}
	}
	
	
	/// <summary>
	/// cono 0 or 1 chooses the visible cone variant, and MODO indexes TX_CONO. Dragging stops, and
	/// MOSTRANDO_CONO stays true while the text slides from x -10 to -3.43 and the cone fades in to
	/// alpha 0.9.
	/// </summary>
	public IEnumerator MOSTRAR_CONO(int MODO, int cono){
	
	
	if( cono ==0){
		CONO_GO_TIPO[0].SetActive(true);
		CONO_GO_TIPO[1].SetActive(false);
		}if(cono==1){
		CONO_GO_TIPO[0].SetActive(false);
		CONO_GO_TIPO[1].SetActive(true);
		}
		
		
		if (MODO==3){
		CONO_GO_TIPO[1].transform.localPosition=new Vector3(0f,21.68f,2.67f);
		}
		
	MOVER=false;
	
	
	MOSTRANDO_CONO = true;
	
	TX_CONO_GO.transform.localPosition =new Vector3 ( -10f, 0,-1);
	TX_CONO[MODO].SetActive(true);
	CONO_MAT.color=new Color(0,0,0,0);
	CONO_GO.SetActive(true);
			for(float a = 0; a < 1 ; a += 0.05f*TIMEAPP.multiplicador){
	
		TX_CONO_GO.transform.localPosition =new Vector3 ( Mathf.Lerp(-10f,-3.43f,CURVAFOCUS.Evaluate(a)), 0,-1);
		CONO_MAT.color=new Color(0,0,0,Mathf.Lerp(0,0.9f,a));

		yield return new WaitForSeconds(0.01F);}
	
	
	
	BLOQUEADOR.SetActive(false);
	TX_CONO_GO.transform.localPosition =new Vector3 ( -3.43f, 0,-1);
	MOSTRANDO_CONO=false;
	}
	
	
	
	public bool MOSTRANDO_CONO;
	/// <summary>
	/// Polls every 0.2 s until the show animation ends. Without veloc, it hides the cone at once
	/// and re-enables dragging. With veloc, it slides the text off and hides the cone a second
	/// later, leaving MOVER unchanged.
	/// </summary>
	public IEnumerator QUITAR_CONO(bool veloc){
				
		if(CONO_GO.activeInHierarchy)
		{
		while(MOSTRANDO_CONO){
		yield return new WaitForSeconds(0.2f);
		}
		if(!veloc){
					CONO_GO.SetActive(false);
			BLOQUEADOR.SetActive(false);
			MOVER=true;
								yield return new WaitForSeconds(0.01f);
			
			
		}else{
		TX_CONO_GO.transform.localPosition =new Vector3 ( -10f, 0,-1);
			yield return new WaitForSeconds(1);
			
		CONO_GO.SetActive(false);
		}
		
		}
		else{
		
		yield return new WaitForSeconds(0.01f);
		}
		
		
		
		
			TX_CONO[0].SetActive(false);
TX_CONO[1].SetActive(false);
TX_CONO[2].SetActive(false);
TX_CONO[3].SetActive(false);
	}
	
	
	
	
	
	private GameObject RULETA_GO;
	private RULETA_CS RULETA_C;
	
	
	
	private GameObject XL_GO;
	private BONUS_XL XL_C;
	
	

	
	
	public bool drag_m;
	
	public bool bloquear_move;
	
	private int GIRO_MIN;
	private int GIRO_MAX;
	
	/// <summary>
	/// Finds the component by object name on first use, caches it, then waits on its ESPERAR_FIN.
	/// </summary>
	public IEnumerator ESPERANDO_RULETA(){
		
		
		if(RULETA_C==null){
		
		
		RULETA_GO=GameObject.Find("ROOM_RULETA(Clone)");
		RULETA_C=GameObject.Find("RULETA").GetComponent("RULETA_CS") as RULETA_CS;
		
	
		
		}
		
		yield return StartCoroutine(RULETA_C.ESPERAR_FIN());
		
		
	}
	public IEnumerator ESPERANDO_XL(){
		
		
		if(XL_C==null){
		
		
		XL_GO=GameObject.Find("ROOM_XL(Clone)");
		XL_C=GameObject.Find("ROOM_XL(Clone)").GetComponent("BONUS_XL") as BONUS_XL;
		
	
		
		}
		
		yield return StartCoroutine(XL_C.ESPERAR_FIN());
		
		
	}
	
	/// <summary>
	/// Called from Update when a touch begins. The finger's horizontal x, scaled by VELOCIDAD, is
	/// put into the y component, so _offset links the current scene angle to that point. PARAR
	/// re-arms the limit sound.
	/// </summary>
	void OnMouseDown () {
		
		PARAR=true;
		
		
		ANGULO_MIO_DOWN=ANGULO_MIO;
		
	if(MOVER){
			if(!CONO_GO.activeInHierarchy&&!FULL){
			bloquear_move=false;
			
			pasando = false;
        _offset = ESCENARIO.transform.localEulerAngles - Camera.main.ScreenToWorldPoint(new Vector3(0, Input.GetTouch(0).position.x * VELOCIDAD,0));
        
        _underInertia = false;
			}else{
			bloquear_move=true;
			
			}
	}else{
	bloquear_move=true;
	}
	
	_curPosition_OLD = Camera.main.ScreenToWorldPoint(new Vector3(0, Input.GetTouch(0).position.x * VELOCIDAD,0)) + _offset;
        
    
	}
	
	/// <summary>
	/// Runs each frame while the finger is down, from tutorial stage 2 on. _velocity is the
	/// per-frame change, which feeds floor scrolling and the release glide.
	/// </summary>
	void OnMouseDrag()
	{
	
	if(ObscuredPrefs.GetInt("TUTO") > 1){
	if(MOVER){
	if(!bloquear_move){
	if(!CONO_GO.activeInHierarchy){
	Vector3 ultima = _curPosition;
      _curScreenPoint = new Vector3(0, Input.GetTouch(0).position.x* VELOCIDAD,0);
  
        _curPosition = Camera.main.ScreenToWorldPoint(_curScreenPoint) + _offset;

        _velocity = _curPosition - ultima;

	    // The first frame after touch-down only sets pasando. The angle is then set absolutely
	    // from the touch-down anchor plus the total drag.
	    if (pasando && _curPosition.x <= min &&  _curPosition.x >= max) {
				 
				 ANGULO_MIO = ANGULO_MIO_DOWN + (_curPosition - _curPosition_OLD);
					

					if(ANGULO_MIO.y < GIRO_MIN){
					
				// PARAR lets sound 20 play once per contact with a limit, and re-arms once the
				// angle is back inside.
				if(PARAR == true){
			PARAR = false;
			SONIDO.SONAR(20);
			}
			
					ANGULO_MIO =  new Vector3(0,GIRO_MIN,0);
					
					
									
					}else if (ANGULO_MIO.y > GIRO_MAX){
			
			if(PARAR == true){
			PARAR = false;
			SONIDO.SONAR(20);
			}
			
					ANGULO_MIO =  new Vector3(0,GIRO_MAX,0);
			}else{PARAR = true;
           estado +=(_velocity.y)/5000;
           FONDO_PISO.SetTextureOffset("_MainTex", new Vector2(estado,0));
			}
	    
	    }
            pasando = true;

	}}}}
	
	
	
	}
	/// <summary>
	/// Starts the glide only if release happens strictly inside the limits. FRENO, the curve step
	/// per frame, grows with release speed: below 4 in magnitude it is 0.005, up to about 10 it is
	/// 0.05, and beyond that 0.1.
	/// </summary>
	void OnMouseUp()
	{
	Debug.Log("OnMouseUp "+ObscuredPrefs.GetInt("TUTO") );
	if(ObscuredPrefs.GetInt("TUTO") > 1){
	if(MOVER){
	if(!bloquear_move){
	if(!CONO_GO.activeInHierarchy){
	_time=0;
			if(_velocity.y < 4 && _velocity.y > -4){
				FRENO=0.005f;
			}else	if(_velocity.y < 0){
				if(_velocity.y >-10){
					FRENO=0.05f;
				}else{
				FRENO=0.1f;
				}
			}else	if(_velocity.y >10){
					FRENO=0.1f;
			}else{
					FRENO=0.05f;
			}
			
			
			  
				
				   if (ANGULO_MIO.y > GIRO_MIN &&  ANGULO_MIO.y < GIRO_MAX) {
				   FRENO_FINAL = FRENO;
				   _velocity_static = _velocity;
              _underInertia = true;
					}else{
					_underInertia=false;
					_time=0;
					}
	     
              
	}}}}}
	
	   void Update() {
	   

	Vector3 euler1 = ESCENARIO.transform.eulerAngles;

    if ( euler1.y - ANTES  > 1   || euler1.y - ANTES  < -1) {
      ANTES=ESCENARIO.transform.rotation.eulerAngles.y;

    }
    
 
    
    
	   if(ANGULO_MIO.y < GIRO_MIN){
					ANGULO_MIO =  new Vector3(0,GIRO_MIN,0);
					
					}
					
					if(ANGULO_MIO.y > GIRO_MAX){
					ANGULO_MIO =  new Vector3(0,GIRO_MAX,0);
					}
	  
ESCENARIO.transform.eulerAngles=ANGULO_MIO; 

	  
	  
	  // Room centres are 180 degrees apart: y 0 gives POSICION_REAL 1, y 180 gives 2 and y -180
	  // gives 0.
	  POSICION_REAL= ((Mathf.RoundToInt(ANGULO_MIO.y / 180)+1)%TOTAL_ROOM);
	  
	  
	// POSE counts 90-degree steps; even values face a room centre and odd ones lie midway. y 180
	// gives 4. y -230 gives -1, which the clamp below raises to 0.
	POSE= ((Mathf.RoundToInt(ANGULO_MIO.y / 90)+2)%(TOTAL_ROOM*2));
	  
	if(!CHANGE){ 
	  if(POSE<0){
	  POSE = 0; 
	  }
	  else if(POSE >= TOTAL_ROOM*2-2){
	  POSE=TOTAL_ROOM*2-2;
	  }
	  
	  
	  
	
		

		
	  if(POSE_OLD != POSE){

	  // Settling on an even pose destroys the module left behind. A POSE_OLD%4 of 2 or 3 marks a
	  // room held in the 180 slot, which decides the side together with the direction.
	  if(POSE%2 == 0){ 
	
				if(POSE_OLD%4 == 2 || POSE_OLD%4 == 3){
					
				
				if(POSE < POSE_OLD){
				CARGAR_MODULOS(true,-1,0);
				}else{
				CARGAR_MODULOS(true,-1,180);
				}
				
				}else{
				if(POSE > POSE_OLD){
				CARGAR_MODULOS(true,-1,0);
				}else{
				CARGAR_MODULOS(true,-1,180);
				}
				}

	  }else{ 
				
				// An odd pose loads the neighbour in the direction of travel into the slot
				// opposite the current room's. A POSE_OLD%4 of 0 or 1 means the current room is in
				// slot 0, so the neighbour goes to 180.
				if(POSE_OLD%4 == 2 || POSE_OLD%4 == 3){
				
				if(POSE > POSE_OLD){
				CARGAR_MODULOS(false, POSICION_REAL + 1,0);
				}else{
				CARGAR_MODULOS(false,POSICION_REAL -1,0);
				}
				
				}else{
				if(POSE < POSE_OLD){
				CARGAR_MODULOS(false,POSICION_REAL - 1,180);
				}else{
				CARGAR_MODULOS(false,POSICION_REAL + 1,180);
				}
				}
	  }
	
	  POSE_OLD=POSE;
	  
	  }
	  
	  

	}
	
	

		
	  USTED_ESTA.transform.localPosition =new Vector3 ( 0,  ((Mathf.RoundToInt(ANGULO_MIO.y / 180)+1)%TOTAL_ROOM)*2, 0);


	   // During the glide, velocity eases from the release value to zero along INERCIA_CURVA.
	   // FRENO eases from FRENO_FINAL to FRENO_STATIC and sets how fast _time reaches 1.
	   if (_underInertia && _time <= 1  ) {


		
	FRENO = Mathf.Lerp(FRENO_FINAL, FRENO_STATIC ,INERCIA_CURVA.Evaluate(_time));

	 
       _velocity = Vector3.Lerp(_velocity_static, Vector3.zero, INERCIA_CURVA.Evaluate(_time));


		ANGULO_MIO +=_velocity;
          estado +=(_velocity.y)/5000;
          FONDO_PISO.SetTextureOffset("_MainTex", new Vector2(estado,0));
          _time += FRENO;
	
	
	
      } else {

        _underInertia = false;
        _time = 0;
		
	
      }

      
      
      
      // A Began touch anchors the drag, every frame with drag_m set moves it (including that first
      // one), and Ended releases it.
      if (Input.touchCount > 0)
      {
     
     
     
     
      var touch = Input.GetTouch(0);
   

      
       if (touch.phase == TouchPhase.Began )
      {
         
         
         OnMouseDown();
         drag_m = true;
         
      }
      
      
      
      
	 if(drag_m){
      OnMouseDrag();
      }
      
    
      if (Input.GetTouch(0).phase == TouchPhase.Ended )
      {
     
     
      drag_m = false;

       OnMouseUp();
       
     
      
      }
      }
      
      
      
        }
	
}
