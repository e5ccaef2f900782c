/*
 * Builds the slot machine's scene at startup from its ID. It loads the machine's sprite atlas,
 * reads each symbol's per-reel frequencies from a stored string, and totals those of bonus-hidden
 * symbols per reel. It then places reels, frame pieces, separators and paylines using fixed
 * layouts chosen by ID. Awake runs CARGAMAQ once: it first looks up named scene objects and clears
 * their sprites, then fills the layout arrays, and only then instantiates and positions objects
 * from them, so the arrays must be set before the placement loops. Inspector values of RATE_FREE,
 * PARENT_REEL, SP_PAYTABLE and ATLAS_MAQ are replaced during this pass.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DATA : MonoBehaviour
{
	[Header("MACHINE Settings")]
	public int ID;
	public string NAME;
	/// <summary>
	/// N_REELS sets how many reel prefabs are built and how many FRECUENCIA entries are summed per
	/// symbol. The layout chosen by ID must have at least this many reel positions.
	/// </summary>
	public int N_REELS;
	public int N_LINES;
	public int N_SYMBOL;
	public string TIPO_FREESPIN;
	public int LIMITFREESPIN;
	/// <summary>
	/// Overwritten in CARGAMAQ by the first '&amp;'-separated field of the stored frequency string.
	/// </summary>
	public int HUECO;
	public float ANY_COM_WIN;
	public float[] WIN_ASOCIACION;
	/// <summary>
	/// Replaced in CARGAMAQ by a fresh five-slot array. Afterwards slot j holds the sum of
	/// FRECUENCIA[j] over all symbols flagged OCULTO_IN_BONUS.
	/// </summary>
	public int[] RATE_FREE;
	
	public Color COLOR_TORNEO;
	public Color COLOR_LINEPAY;
	public Color COLOR_BOTONERA;
	public Color COLOR_TEXTOS_BOTONERA;
	public Color COLOR_REEL_EMOCION;
	
	[Header("BONUS")]	
	public float BONUS_PORCENTAJE;
	public bool BONUS_for_3;
	public bool BONUS;
	public GameObject PREF_BONUS;
	/// <summary>
	/// Filled from the bonus prefab instance when one is created; otherwise it keeps whatever was
	/// set in the Inspector.
	/// </summary>
	public bonus_10 CS_BONUS_10;
	public string SONIDOS_SPIN;
	public string SIMBOLOS_DEFINIDOS;
	
	[Header("SYMBOLOS Settings")]
	public SYMBOL[] SYMBOLOS;
	
	[Header("GROUP Settings")]
	public SYMBOL_GROUP[] GRUPOS;
	
	[Header("MACHINE REELS")]	
	public int ESTRUCUTRA;
	
	/// <summary>
	/// These layout arrays are filled only by the ID branches in CARGAMAQ. POS_REEL, ESC_REEL and
	/// ROT_COLUMNA are indexed by reel number.
	/// </summary>
	private Vector3[] POS_REEL;
	private Vector3[] ESC_REEL;
	private Vector3[] ESC_COLUMNA;
	private Vector3[] ROT_COLUMNA;
	private Vector3[] POS_COLUMNA;
	
	public GameObject PREF_REEL;
	public GameObject PARENT_REEL;
	/// <summary>
	/// Reused for every instance made in CARGAMAQ, so afterwards it refers to the bonus object if
	/// one was made, otherwise to the last reel.
	/// </summary>
	public GameObject TEMP_REEL;
	
	public SpriteRenderer SP_PAYTABLE;
	
	[Header("MACHINE MARCO")]
	
	private Vector3[] POS_MARCO;
	private Vector3[] POS_SEPARADOR;
	private Vector3[] POS_LINE;
	
	/// <summary>
	/// Indexes 0-3 of the frame and separator arrays map to the scene objects marco1-marco4 and
	/// separador1-separador4.
	/// </summary>
	private GameObject[] GO_MARCO;
	private GameObject[] GO_SEPARADOR;
	private GameObject[] GO_LINE;
	
	private SpriteRenderer[] SR_MARCO;
	private SpriteRenderer[] SR_SEPARADOR;
	
	public Material TINTE_PAY;
	public Material TINTE_BOTONERA;
	public Material TINTE_TEXTO_BOTONERA;
	
	public SpriteCollection ATLAS_MAQ;
	
	public int NUM_SYMBOL_FREESPIN=0;
	public bool[] MI_DENOM = new bool[22];
	
	void Awake (){
		CARGAMAQ();
	}
	
	void CARGAMAQ (){
		ObscuredPrefs.SetInt("REELS",N_REELS);
		// The atlas path is built from the two-digit ID; for example, ID 5 gives
		// "MAQ_05/maq05-01".
		ATLAS_MAQ = new SpriteCollection("MAQ_"+ID.ToString("00")+"/maq"+ID.ToString("00")+"-01");
		// A fresh zeroed array, so the sums below start from 0 on every load. Its five slots cap
		// how many reels can be summed.
		RATE_FREE = new int[5];
		
		// Every object looked up here is found by exact name. GameObject.Find returns null when no
		// active object matches, so a missing name fails at the member access that follows.
		PARENT_REEL = GameObject.Find("REELS");
		SR_MARCO = new SpriteRenderer[4];
		GO_MARCO = new GameObject[4];
		
		SR_SEPARADOR = new SpriteRenderer[4];
		GO_SEPARADOR = new GameObject[4];
		
		GO_LINE = new GameObject[5];
		
		TINTE_PAY.SetColor("_Color1out",COLOR_LINEPAY);
		TINTE_BOTONERA.color = COLOR_BOTONERA;
		TINTE_TEXTO_BOTONERA.color = COLOR_TEXTOS_BOTONERA;

		SP_PAYTABLE = GameObject.Find("PAYTABLE").GetComponent<SpriteRenderer>();		
		for (int i=0; i<5; i++){
			GO_LINE[i] = GameObject.Find ("MIPAYLINE_"+(i+1));
		}		
		for (int i=0; i<4; i++){
			SR_MARCO[i] = GameObject.Find ("marco"+(i+1)).GetComponent<SpriteRenderer>();			
			GO_MARCO [i] = GameObject.Find ("marco"+(i+1));
			// Sprites are cleared here. Only the frames and separators reassigned near the end get
			// a new sprite; the others stay blank.
			SR_MARCO[i].sprite = null;
			
			SR_SEPARADOR[i] = GameObject.Find ("separador"+(i+1)).GetComponent<SpriteRenderer>();
			GO_SEPARADOR [i] = GameObject.Find("separador"+(i+1));
			SR_SEPARADOR[i].sprite = null;		
		}	
		
		// Expected format is hueco&sym-f1-f2...&sym-f1-f2...; for example, "4&3-10-12-8" sets
		// HUECO to 4 and SYMBOLOS[3].FRECUENCIA to {10,12,8}. An empty string still splits into
		// one field, and int.Parse on that field throws.
		string MI_RAKE = ObscuredPrefs.GetString("FREQ_"+ID);		
		string[] SEPERADOR = MI_RAKE.Split ("&"[0]);		
		
		Debug.Log("RAKE"+ MI_RAKE);
		Debug.Log("TIENE ("+SEPERADOR.Length+") SYMBOLOS");
		for (int i=0;i<SEPERADOR.Length;i++){			
			if(i==0){
				HUECO = int.Parse(SEPERADOR[i]);
				Debug.Log ("creando mi hueco"+ HUECO);
			}else{
				string[] FRECUENCIA_FREESPIN = SEPERADOR[i].Split ("-"[0]);
				for (int x=0;x<FRECUENCIA_FREESPIN.Length;x++){
					// Token 0 is the symbol index, so each frequency shifts down one place into
					// FRECUENCIA.
					if(x==0)continue;
					SYMBOLOS[int.Parse(FRECUENCIA_FREESPIN[0])].
						FRECUENCIA[x-1] = int.Parse(FRECUENCIA_FREESPIN[x]);
				}
			}
		}
		
		// Example: two hidden-in-bonus symbols with frequencies 4 and 6 on reel 0 give
		// RATE_FREE[0] = 10. Each symbol's FRECUENCIA needs at least N_REELS entries.
		for (int i=0;i<SYMBOLOS.Length;i++){
			for (int j=0;j<N_REELS;j++){
				if(SYMBOLOS[i].OCULTO_IN_BONUS == true){
					RATE_FREE[j]+=SYMBOLOS[i].FRECUENCIA[j];		
				}
			}
		}
		
		if(ID == 03 || ID == 07 || ID == 08 || ID == 11|| ID == 12|| ID == 13|| ID == 14){
			POS_REEL = new Vector3[3];
			ESC_REEL = new Vector3[3];
	
			POS_MARCO = new Vector3[4];
			POS_SEPARADOR = new Vector3[2];
	
			ROT_COLUMNA = new Vector3[3];
			POS_LINE = new Vector3[5];
	
			if(ID == 11){
				POS_LINE[0] = new Vector3 (0, -3.495F, 0.12F);
				POS_LINE[1] = new Vector3 (0, -4.97f, 0.12F);
				POS_LINE[2] = new Vector3 (0, -2f, 0.12F);
				POS_LINE[3] = new Vector3 (0, -3.495F, 0.12F);
				POS_LINE[4] = new Vector3 (0, -3.495F, 0.12F);
			}else{
				POS_LINE[0] = new Vector3 (0, -3.495F, 0.12F);
				POS_LINE[1] = new Vector3 (0, -30F, 0.12F);
				POS_LINE[2] = new Vector3 (0, -30F, 0.12F);
				POS_LINE[3] = new Vector3 (0, -30F, 0.12F);
				POS_LINE[4] = new Vector3 (0, -30, 0.12F);
			}
	
			POS_REEL[0] = new Vector3 (-2.21f, 0.421f, 0);
			POS_REEL[1] = new Vector3 (1.84f, 0.421f, 0);
			POS_REEL[2] = new Vector3 (5.9f, 0.421f, 0);
			
			ESC_REEL[0] = new Vector3 (0.96f, 0.96f, 0.96f);
			ESC_REEL[1] = new Vector3 (0.96f, 0.96f, 0.96f);
			ESC_REEL[2] = new Vector3 (0.96f, 0.96f, 0.96f);
			
			POS_MARCO[0] = new Vector3 (-0.028f, -0.54f, 0);
			POS_MARCO[1] = new Vector3 (-6.125f, -3.602f, 0);
			POS_MARCO[2] = new Vector3 (6.070f, -3.602f, 0);
			POS_MARCO[3] = new Vector3 (-0.028f, -6.584f, -0.9F);
	
			POS_SEPARADOR[0] = new Vector3 (-1.996f, -3.6f, 0);
			POS_SEPARADOR[1] = new Vector3 (1.939f, -3.6f, 0);
	
			// The outer columns are turned +8 and -8 degrees about Y, and the middle one stays
			// flat.
			ROT_COLUMNA[0] = new Vector3(0,8f,0);
			ROT_COLUMNA[1] = new Vector3(0,0,0);
			ROT_COLUMNA[2] = new Vector3(0,-8f,0);
		}
		
		// ID 15 uses three reels at scale 0.88 and four separator positions, because its separator
		// loop below runs up to N_REELS rather than N_REELS-1.
		if(ID == 15){
			POS_REEL = new Vector3[3];
			ESC_REEL = new Vector3[3];

			POS_MARCO = new Vector3[4];
			POS_SEPARADOR = new Vector3[4];

			ROT_COLUMNA = new Vector3[3];
			POS_LINE = new Vector3[5];

			POS_LINE[0] = new Vector3 (0, -3.328f, 0.12F);
			POS_LINE[1] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[2] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[3] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[4] = new Vector3 (0, -30, 0.12F);

			POS_REEL[0] = new Vector3 (-3.2f, 0.59f, 0);
			POS_REEL[1] = new Vector3 (0.36f, 0.59f, 0);
			POS_REEL[2] = new Vector3 (3.96f, 0.59f, 0);
			
			ESC_REEL[0] = new Vector3 (0.88f, 0.88f, 0.88f);
			ESC_REEL[1] = new Vector3 (0.88f, 0.88f, 0.88f);
			ESC_REEL[2] = new Vector3 (0.88f, 0.88f, 0.88f);
			
			POS_MARCO[0] = new Vector3 (-0.028f, -0.54f, 0);
			POS_MARCO[1] = new Vector3 (-6.124f, -3.602f, 0);
			POS_MARCO[2] = new Vector3 (6.067f, -3.602f, 0);
			POS_MARCO[3] = new Vector3 (-0.028f, -6.584f, -0.9F);

			POS_SEPARADOR[0] = new Vector3 (-3.173f, -3.6f, 0);
			POS_SEPARADOR[1] = new Vector3 (0.307f, -3.6f, 0);
			POS_SEPARADOR[2] = new Vector3 (4.152f, -3.594f, 0);
			POS_SEPARADOR[3] = new Vector3 (1.939f, -3.6f, 0);

			ROT_COLUMNA[0] = new Vector3(0,8f,0);
			ROT_COLUMNA[1] = new Vector3(0,0,0);
			ROT_COLUMNA[2] = new Vector3(0,-8f,0);
		}
		
		// ID 2 adds a fourth, smaller reel at scale 0.7 turned -12 degrees. POS_SEPARADOR[3] stays
		// at zero, which works because the loop below reads only indices 0-2 for four reels.
		if(ID == 2){
			POS_REEL = new Vector3[4];
			ESC_REEL = new Vector3[4];

			POS_MARCO = new Vector3[4];
			POS_SEPARADOR = new Vector3[4];

			ROT_COLUMNA = new Vector3[4];
			POS_LINE = new Vector3[5];

			POS_LINE[0] = new Vector3 (0, -3.328f, 0.12F);
			POS_LINE[1] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[2] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[3] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[4] = new Vector3 (0, -30, 0.12F);

			POS_REEL[0] = new Vector3 (-3.2f, 0.59f, 0);
			POS_REEL[1] = new Vector3 (0.36f, 0.59f, 0);
			POS_REEL[2] = new Vector3 (3.96f, 0.59f, 0);
			POS_REEL[3] = new Vector3 (7.18f, 0.59f, 0);
			
			ESC_REEL[0] = new Vector3 (0.88f, 0.88f, 0.88f);
			ESC_REEL[1] = new Vector3 (0.88f, 0.88f, 0.88f);
			ESC_REEL[2] = new Vector3 (0.88f, 0.88f, 0.88f);
			ESC_REEL[3] = new Vector3 (0.7f,0.7f,0.7f);
			
			POS_MARCO[0] = new Vector3 (-0.028f, -0.54f, 0);
			POS_MARCO[1] = new Vector3 (-6.124f, -3.602f, 0);
			POS_MARCO[2] = new Vector3 (6.067f, -3.602f, 0);
			POS_MARCO[3] = new Vector3 (-0.028f, -6.584f, -0.9F);

			POS_SEPARADOR[0] = new Vector3 (-3.173f, -3.6F, 0);
			POS_SEPARADOR[1] = new Vector3 (0.307f, -3.6F, 0);
			POS_SEPARADOR[2] = new Vector3 (4.152f, -3.594f, 0);

			ROT_COLUMNA[0] = new Vector3(0,8f,0);
			ROT_COLUMNA[1] = new Vector3(0,0,0);
			ROT_COLUMNA[2] = new Vector3(0,-8f,0);
			ROT_COLUMNA[3] = new Vector3(0,-12f,0);
		}
		
		// Same three-reel arrangement as above, but the reels sit higher (y 0.75) and the outer
		// columns turn only 4 degrees. ID 4 also moves paylines 2 and 3 into view.
		if(ID == 01 || ID == 04 || ID == 06 || ID == 10){
			POS_REEL = new Vector3[3];
			ESC_REEL = new Vector3[3];
	
			POS_MARCO = new Vector3[4];
			POS_SEPARADOR = new Vector3[2];
	
			ROT_COLUMNA = new Vector3[3];
			POS_LINE = new Vector3[5];
			
			POS_LINE[0] = new Vector3 (0, -3.15f, 0.12F);
			if(ID == 04){
				POS_LINE[1] = new Vector3 (0, -1.71f, 0.12f);
				POS_LINE[2] = new Vector3 (0, -4.65f, 0.12f);
			}else{
				POS_LINE[1] = new Vector3 (0, -30F, 0.12F);
				POS_LINE[2] = new Vector3 (0, -30F, 0.12F);
			}
			POS_LINE[3] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[4] = new Vector3 (0, -30F, 0.12F);
	
			POS_REEL[0] = new Vector3 (-2.21f, 0.75f, 0);
			POS_REEL[1] = new Vector3 (1.84f, 0.75f, 0);
			POS_REEL[2] = new Vector3 (5.9f, 0.75f, 0);
			
			ESC_REEL[0] = new Vector3 (0.96f, 0.96f, 0.96f);
			ESC_REEL[1] = new Vector3 (0.96f, 0.96f, 0.96f);
			ESC_REEL[2] = new Vector3 (0.96f, 0.96f, 0.96f);
			
			POS_MARCO[0] = new Vector3 (-0.028f, -0.54f, 0);
			POS_MARCO[1] = new Vector3 (-6.125f, -3.602f, 0);
			POS_MARCO[2] = new Vector3 (6.070f, -3.602f, 0);
			POS_MARCO[3] = new Vector3 (-0.028f, -6.584f, -0.9F);
	
			POS_SEPARADOR[0] = new Vector3 (-1.996f, -3.6f, 0);
			POS_SEPARADOR[1] = new Vector3 (1.939f, -3.6f, 0);
	
			ROT_COLUMNA[0] = new Vector3(0,4f,0);
			ROT_COLUMNA[1] = new Vector3(0,0,0);
			ROT_COLUMNA[2] = new Vector3(0,-4f,0);
		}
		
		// Five-reel layout: reels at z -1, no column rotation, all paylines at y -30, and four
		// separators at z 1.
		if(ID == 05 || ID == 09){
			POS_REEL = new Vector3[5];
			ESC_REEL = new Vector3[5];
	
			POS_MARCO = new Vector3[4];
			POS_SEPARADOR = new Vector3[4];
	
			ROT_COLUMNA = new Vector3[5];
			POS_LINE = new Vector3[5];
	
			POS_LINE[0] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[1] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[2] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[3] = new Vector3 (0, -30F, 0.12F);
			POS_LINE[4] = new Vector3 (0, -30F, 0.12F);
	
			POS_REEL[0] = new Vector3 (-2.56f, 0.84f, -1);
			POS_REEL[1] = new Vector3 (-0.353f, 0.84f, -1);
			POS_REEL[2] = new Vector3 (1.862f, 0.84f, -1);
			POS_REEL[3] = new Vector3 (4.079f, 0.84f, -1);
			POS_REEL[4] = new Vector3 (6.318f, 0.84f, -1);
			
			ESC_REEL[0] = new Vector3 (1.02f, 1.02f, 1.02f);
			ESC_REEL[1] = new Vector3 (1.02f, 1.02f, 1.02f);
			ESC_REEL[2] = new Vector3 (1.02f, 1.02f, 1.02f);
			ESC_REEL[3] = new Vector3 (1.02f, 1.02f, 1.02f);
			ESC_REEL[4] = new Vector3 (1.02f, 1.02f, 1.02f);
			
			POS_MARCO[0] = new Vector3 (-0.028f, -0.54f, 0);
			POS_MARCO[1] = new Vector3 (-6.125f, -3.602f, 0);
			POS_MARCO[2] = new Vector3 (6.070f, -3.602f, 0);
			POS_MARCO[3] = new Vector3 (-0.028f, -6.584f, -0.9F);
	
			POS_SEPARADOR[0] = new Vector3 (-3.257f, -3.579f, 1);
			POS_SEPARADOR[1] = new Vector3 (-1.1f, -3.579f, 1);
			POS_SEPARADOR[2] = new Vector3 (1.05f, -3.579f, 1);
			POS_SEPARADOR[3] = new Vector3 (3.195f, -3.579f, 1);
	
			ROT_COLUMNA[0] = new Vector3(0,0,0);
			ROT_COLUMNA[1] = new Vector3(0,0,0);
			ROT_COLUMNA[2] = new Vector3(0,0,0);
			ROT_COLUMNA[3] = new Vector3(0,0,0);
			ROT_COLUMNA[4] = new Vector3(0,0,0);
		}
		
		// POS_REEL and ESC_REEL from the chosen branch must hold at least N_REELS entries.
		for (int i=0;i<N_REELS;i++){
			TEMP_REEL = Instantiate(PREF_REEL) as GameObject;
			
			TEMP_REEL.transform.parent = PARENT_REEL.transform;
			TEMP_REEL.name = "REEL_"+i;
			TEMP_REEL.transform.localPosition = POS_REEL[i];
			TEMP_REEL.transform.localScale= ESC_REEL[i];
			// Five-reel prefabs hold COLUMNA1 directly under the reel; the other prefabs nest it
			// under REEL_MOVE.
			if(N_REELS == 5){
				GameObject.Find("REEL_"+i+"/COLUMNA1").gameObject.
					transform.localEulerAngles = ROT_COLUMNA[i];
			}else{
				GameObject.Find("REEL_"+i+"/REEL_MOVE/COLUMNA1").gameObject.
					transform.localEulerAngles = ROT_COLUMNA[i];
			}
		}
	
		SP_PAYTABLE.sprite = ATLAS_MAQ.GetSprite("paytable");
		
		// ID 15 always gets the bonus object at its own position and scale; other machines get one
		// only when BONUS is set.
		if(ID == 15){
			TEMP_REEL = Instantiate(PREF_BONUS) as GameObject;
			TEMP_REEL.transform.parent = PARENT_REEL.transform;
			TEMP_REEL.transform.localPosition = new Vector3(7.48f,0.63f,-4f);
			TEMP_REEL.transform.localScale= new Vector3(1,1,1);	
			CS_BONUS_10 = TEMP_REEL.GetComponent("bonus_10") as bonus_10;		
		}else if(BONUS){
			TEMP_REEL = Instantiate(PREF_BONUS) as GameObject;
			TEMP_REEL.transform.parent = PARENT_REEL.transform;
			TEMP_REEL.transform.localPosition = new Vector3(1.8088f,8.0258f,-3.132871f);
			TEMP_REEL.transform.localScale= new Vector3(1.463197f,1.463197f,1.463197f);		
			CS_BONUS_10 = TEMP_REEL.GetComponent("bonus_10") as bonus_10;
		}

		// Moves all five paylines, since every branch sizes POS_LINE to 5 to match GO_LINE.
		for (int i=0; i<POS_LINE.Length; i++){
			GO_LINE[i].transform.localPosition = POS_LINE[i];
		}
		
		// Frame sprites are named marco01-marco04 in the atlas.
		for (int i=0; i<4; i++){
			SR_MARCO[i].sprite = ATLAS_MAQ.GetSprite("marco"+(i+1).ToString("00"));
			GO_MARCO[i].transform.localPosition = POS_MARCO[i];	
		}
		
		// For ID 15 with three reels this runs i from 0 to 2: separador01, then separador02, then
		// separador03 turned 90 degrees about Z.
		if(ID == 15){
			for (int i=0; i<N_REELS; i++){
				SR_SEPARADOR[i].sprite = ATLAS_MAQ.GetSprite("separador01");
				if(i == 1){
					SR_SEPARADOR[i].sprite = ATLAS_MAQ.GetSprite("separador02");
				}
				if(i == 2){
					GO_SEPARADOR[i].transform.localEulerAngles = new Vector3(0,0,90);
					SR_SEPARADOR[i].sprite = ATLAS_MAQ.GetSprite("separador03");
				}
			GO_SEPARADOR[i].transform.localPosition = POS_SEPARADOR[i];
			}
		}else{
			// One separator goes in each gap between reels. ID 2 (four reels) gets the same 01,
			// 02, rotated 03 pattern as above; three-reel IDs get only 01 and 02; five-reel
			// machines get four separador01 with rotation reset to zero.
			for (int i=0; i<(N_REELS-1); i++){	
				if(N_REELS==5){
					GO_SEPARADOR[i].transform.localEulerAngles = new Vector3(0,0,0);
					SR_SEPARADOR[i].sprite = ATLAS_MAQ.GetSprite("separador01");
				}else{
					SR_SEPARADOR[i].sprite = ATLAS_MAQ.GetSprite("separador01");
					if(i == 1){
						SR_SEPARADOR[i].sprite = ATLAS_MAQ.GetSprite("separador02");
					}
					if(i == 2){
						GO_SEPARADOR[i].transform.localEulerAngles = new Vector3(0,0,90);
						SR_SEPARADOR[i].sprite = ATLAS_MAQ.GetSprite("separador03");
					}
				}
				GO_SEPARADOR[i].transform.localPosition = POS_SEPARADOR[i];
			}
		}
	}
}
