/*
 * Runs the coin shop panel and the avatar and frame pickers, reading and writing player state
 * through ObscuredPrefs. Awake builds the avatar and frame grids and works out the six pack base
 * amounts from the level multiplier. CARGARTIENDA then fills the pack labels from those bases, a
 * sale multiplier and the VIP factor. While a sale is saved as running, Update calls
 * SEGUNDERO_SALE about once a second to redraw its countdown. CARGAR_CARTEL and OCULTAR_CARTEL
 * start the slide-in and slide-out coroutine for the cashier panel and toggle lobby dragging and
 * the 3D camera around it.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class CARTELERIA : MonoBehaviour {
  public ADS_MEDIA ADS_MEDIA;
  public Drag LOBBY_MOVE;
  public TIMEAPP TIMEAPP;
  public HUB HUB_CS;
  public GameObject CAMARA3D;
  public AnimationCurve CURVA_CAJERO;
  public AnimationCurve CURVA_CAJERO_exit;
  public GameObject[] CARTEL;
  public CatlikeCoding.TextBox.TextBox[] TX_TICKET;
  public CatlikeCoding.TextBox.TextBox[] TX_HEADER;
  string[] N_CARTEL;
  bool cajerocargado = false;
  public GameObject BACK, EXIT;
  public SpriteRenderer FONDO_FADE;
  public SpriteRenderer HEADER_AVATAR;
  public SpriteRenderer TORUNAMEN_AVATAR;
  public SpriteRenderer HEADER_MARCO;
  public GameObject LOGIN;
  public GameObject LOGIN2;
  public SpriteRenderer FONDO_NEGRO;
  SpriteRenderer TEMP_AVATAR_SP;
  public SpriteCollection ATLAS_GENERAL;
  public GameObject PREF_AVATAR;
  GameObject TEMP_AVATAR;
  public GameObject PARENT_AVATAR; 
  public GameObject PARENT_MARCOS;

  public int tier_ajuste = 4;
  int MIMULTIPLICADOR;
  public int[] BASE = new int[6];
  public int CERDO_BASE;
  public GameObject BUYCOIN_SALE_GO;
  public GameObject FREE_COIN;
  public CatlikeCoding.TextBox.TextBox BUYCOIN_SALE;
  public CatlikeCoding.TextBox.TextBox BUYCOIN_VIP;
  public CatlikeCoding.TextBox.TextBox[] BUYCOIN_T_FREE, BUYCOIN_T_BASE, BUYCOIN_T_COIN, BUYCOIN_T_VIPMULTI, BUYCOIN_T_VIP; 
  public GameObject[] TACHADOS;
  public int[] VP = new int[6];
  public float[] MUVP = new float[9];
  public int[] MULTIBASE = new int[6];
  public Material TINTE_OFERTA;


  public float MULTIGENERAL = 1f;
  float FRACCION;
  void Update() {
      // The timer resets to 0 instead of subtracting 1, so the leftover fraction is dropped and
      // ticks come slightly later than one per second.
      this.FRACCION += Time.deltaTime;
        if (this.FRACCION >= 1f) {
            this.FRACCION = 0f;
            SEGUNDERO_SALE();
        } 
    }
  // Use this for initialization
  void Awake() {
    
    
    // This replaces any inspector value of tier_ajuste, so every base amount and CERDO_BASE below
    // are computed with 5.
    this.tier_ajuste = 5;
    this.ATLAS_GENERAL = new SpriteCollection ("ATLAS/usuario");
    CREAR_AVATARES ();
    this.MULTIGENERAL = 1f;

    // The string "null" marks that no sale is saved. Otherwise a non-negative BUY_TIME minus
    // HOY_TIME means the sale is still running, and its saved multiplier replaces 1.
    if(ObscuredPrefs.GetString("BUY_TIME") != "null"){
      if ((System.DateTime.Parse(ObscuredPrefs.GetString("BUY_TIME"))-System.DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"))).TotalSeconds >= 0) {
        this.MULTIGENERAL = ObscuredPrefs.GetFloat("BUY_MULTI");
      }
    } 
    this.MIMULTIPLICADOR = MULTIPLICADOR(ObscuredPrefs.GetInt("LEVEL"));

    // Example: at level 12 the multiplier is 5, so BASE[0] = 50000 * 5 * 5 = 1,250,000 and BASE[5]
    // = 1000 * 5 * 5 = 25,000.
    this.BASE[0] = 50000*this.tier_ajuste * this.MIMULTIPLICADOR;
    this.BASE[1] = 25000*this.tier_ajuste * this.MIMULTIPLICADOR;
    this.BASE[2] = 10000*this.tier_ajuste * this.MIMULTIPLICADOR;
    this.BASE[3] = 5000*this.tier_ajuste * this.MIMULTIPLICADOR;
    this.BASE[4] = 2000*this.tier_ajuste * this.MIMULTIPLICADOR;
    this.BASE[5] = 1000*this.tier_ajuste * this.MIMULTIPLICADOR;
    // Unlike BASE, this amount does not scale with the level multiplier.
    this.CERDO_BASE = 2000* this.tier_ajuste;

    // These are bonus percentages per pack, and coins are BASE * MULTIBASE / 100. For example, 600
    // gives six times the base.
    this.MULTIBASE[0] = 600;
    this.MULTIBASE[1] = 400;
    this.MULTIBASE[2] = 300;
    this.MULTIBASE[3] = 200;
    this.MULTIBASE[4] = 150;
    this.MULTIBASE[5] = 100;

    // This is indexed by the saved VIP level, so VIP must stay within 0..8.
    this.MUVP[0]=1;
    this.MUVP[1]=1.1f;
    this.MUVP[2]=1.2f;
    this.MUVP[3]=1.3f;
    this.MUVP[4]=1.5f;
    this.MUVP[5]=1.7f;
    this.MUVP[6]=2;
    this.MUVP[7]=2.5f;
    this.MUVP[8]=3f;

    VP[0] = 10000;
    VP[1] = 5000;
    VP[2] = 2000;
    VP[3] = 1000;
    VP[4] = 500;
    VP[5] = 200;
    
  }

  /// <summary>
  /// An avatar value of 0 counts as unset and becomes 1. The header sprites are left untouched only
  /// when USER_CONECTADO is 1 and the avatar is 1.
  /// </summary>
  public void CREAR_AVATARES(){
    if(ObscuredPrefs.GetInt("USER_AVATAR") == 0){
      ObscuredPrefs.SetInt("USER_AVATAR",1);
    }
    if (ObscuredPrefs.GetInt("USER_CONECTADO") != 1 || ObscuredPrefs.GetInt("USER_AVATAR") != 1){
      TORUNAMEN_AVATAR.sprite = ATLAS_GENERAL.GetSprite("ava"+ObscuredPrefs.GetInt("USER_AVATAR").ToString("00"));
      HEADER_AVATAR.sprite = ATLAS_GENERAL.GetSprite("ava"+ObscuredPrefs.GetInt("USER_AVATAR").ToString("00"));
    
    }
    // YY drops to 0 on the first cell, so the 36 cells form rows of 9 at y = 0, -1, -2 and -3 grid
    // units. Cell 0 gets a position but is skipped, so tiles are AVATAR_2..AVATAR_36. Example: i =
    // 10 is in row 1 at column 1, so localPosition is (0.626, -0.626).
    float YY = 1f;
    float XX = 0f;
    for(int i=0;i<36;i++){

      if(i%9 == 0){
        YY-=1f;
        XX = 0;
      }
      else{
        XX+=1;
      }
      if(i==0){
        continue;
      }
      
      // TEMP_AVATAR and TEMP_AVATAR_SP are shared fields that are overwritten on every iteration.
      // Only the parented instances keep the tiles.
      TEMP_AVATAR = (GameObject) Instantiate(PREF_AVATAR);
      TEMP_AVATAR.name = "AVATAR_"+(i+1);
      TEMP_AVATAR.transform.parent = PARENT_AVATAR.transform;
      TEMP_AVATAR.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
      TEMP_AVATAR.transform.localPosition = new Vector3(XX*0.626f,YY*0.626f,0);
      TEMP_AVATAR_SP = TEMP_AVATAR.GetComponent<SpriteRenderer>();
      TEMP_AVATAR_SP.sprite = ATLAS_GENERAL.GetSprite("ava"+(i+1).ToString("00"));
    }

    // The frame grid has 18 tiles in 3 rows of 6, shifted by (-1.75, 0.55). Unlike the avatar
    // grid, its first cell is filled too.
    YY = 1f;
    XX = 0f;
    for(int i=0;i<18;i++){

      if(i%6 == 0){
        YY-=1f;
        XX = 0;
      }else{
        XX+=1;
      }
      
      TEMP_AVATAR = (GameObject) Instantiate(PREF_AVATAR);
      TEMP_AVATAR.name = "MARCO_"+(i+1);
      TEMP_AVATAR.transform.parent = PARENT_MARCOS.transform;
      TEMP_AVATAR.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
      TEMP_AVATAR.transform.localPosition = new Vector3(-1.75f+XX*0.626f,0.55f+YY*0.626f,0);
      TEMP_AVATAR_SP = TEMP_AVATAR.GetComponent<SpriteRenderer>();
      TEMP_AVATAR_SP.sprite = ATLAS_GENERAL.GetSprite("ava_marco_"+(i+1).ToString("00"));
    }
  }

  
  /// <summary>
  /// This is the level-to-multiplier step table. From level 10 on, it adds one every 5 levels. The
  /// division is integer division before RoundToInt, so it truncates: level 14 gives 5, level 15
  /// gives 6 and level 24 gives 7. Any level below 3, negative included, gives 1.
  /// </summary>
  public int MULTIPLICADOR(int nivel){
    if(nivel < 3){
      return 1;
    }
    if(nivel < 5){
      return 2;
    }
    if(nivel < 7){
      return 3;
    }
    if(nivel < 10){
      return 4;
    }
    int bloque = Mathf.RoundToInt((nivel-10)/5);
    return 5 + bloque;
  }

  /// <summary>
  /// This reads both times from prefs and does not advance them itself. A difference of zero or
  /// less shows "LAST CHANCE!". Otherwise it shows the multiplier and the TimeSpan text, such as
  /// "x2 01:30:00".
  /// </summary>
  public void SEGUNDERO_SALE() {
    if (this.MULTIGENERAL != 1f) {
       if ((System.DateTime.Parse(ObscuredPrefs.GetString("BUY_TIME"))-System.DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"))).TotalSeconds <= 0) {
         this.BUYCOIN_SALE.MI_SetText("GENERAL3", "LAST CHANCE!");
       }else {
          this.BUYCOIN_SALE.MI_SetText("GENERAL3", "x"+ this.MULTIGENERAL + " " + (System.DateTime.Parse(ObscuredPrefs.GetString("BUY_TIME")) - System.DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"))));
       }
        
    }
  }
  /// <summary>
  /// Each call first resets to the no-sale state: multiplier 1, the "BENEFITS" label and a blue
  /// tint. TINTE_OFERTA is a shared Material, so every renderer using it changes colour.
  /// </summary>
  public void CARGARTIENDA(){
    this.MULTIGENERAL = 1f;
    this.BUYCOIN_SALE.MI_SetText("GENERAL3", "BENEFITS");
    this.TINTE_OFERTA.color = new Color(0.2666667f,0.6039216f,1);

    if(ObscuredPrefs.GetString("BUY_TIME") != "null"){
      if ((System.DateTime.Parse(ObscuredPrefs.GetString("BUY_TIME"))-System.DateTime.Parse(ObscuredPrefs.GetString("HOY_TIME"))).TotalSeconds >= 0) {
        
        this.MULTIGENERAL = ObscuredPrefs.GetFloat("BUY_MULTI");
        this.TINTE_OFERTA.color = new Color(0.9647059f,0.1960784f,0.1960784f);
        SEGUNDERO_SALE();
      }

    }

      // Bases are recomputed only when the level multiplier has changed since Awake or the last
      // refresh.
      if (this.MIMULTIPLICADOR != MULTIPLICADOR(ObscuredPrefs.GetInt("LEVEL"))) {
      this.MIMULTIPLICADOR =   MULTIPLICADOR(ObscuredPrefs.GetInt("LEVEL"));
        this.BASE[0] = 50000*this.tier_ajuste * this.MIMULTIPLICADOR;
        this.BASE[1] = 25000*this.tier_ajuste * this.MIMULTIPLICADOR;
        this.BASE[2] = 10000*this.tier_ajuste * this.MIMULTIPLICADOR;
        this.BASE[3] = 5000*this.tier_ajuste * this.MIMULTIPLICADOR;
        this.BASE[4] = 2000*this.tier_ajuste * this.MIMULTIPLICADOR;
        this.BASE[5] = 1000*this.tier_ajuste * this.MIMULTIPLICADOR;
      }

    // The free-coin button is visible only while ADS_MEDIA reports a loaded video.
    if (this.ADS_MEDIA.VIDEOCARGADO) {
       this.FREE_COIN.SetActive(true);
    }else {
       this.FREE_COIN.SetActive(false);
    }
    for(int i=0;i<6;i++){
      // The bonus label is MULTIBASE * MULTIGENERAL, so 600 during an x1.5 sale shows "900%".
      this.BUYCOIN_T_FREE[i].MI_SetText("GENERAL3",""+this.MULTIBASE[i] * this.MULTIGENERAL+"%");
     
    // With no sale, pack 5 gets TACHAR(5, 0), a one-digit number, which scales its strike-through
    // to 0, and its base label is blanked. During a sale, all six packs show a struck base.
    if (this.MULTIGENERAL == 1f) {
     if(i == 5){
       this.TACHAR(i,0);
        this.BUYCOIN_T_BASE[i].MI_SetText("GENERAL3", "");
     }else{ 
      this.TACHAR(i,this.BASE[i]);
      this.BUYCOIN_T_BASE[i].MI_SetNumber("GENERAL3", this.BASE[i]);
        }
    }else {
      this.TACHAR(i,this.BASE[i]);
      this.BUYCOIN_T_BASE[i].MI_SetNumber("GENERAL3", this.BASE[i]);
    }
      
      
      // This matches MONEDAS_TIER. Example: level 1 gives BASE[5] = 5000, and with MULTIBASE 100,
      // no sale and VIP 2 it shows round(5000 * 1 * 1 * 1.2) = 6000.
      this.BUYCOIN_T_COIN[i].MI_SetNumber("GENERAL3", Mathf.RoundToInt(this.BASE[i]*(this.MULTIBASE[i]/100f*this.MULTIGENERAL)*this.MUVP[ObscuredPrefs.GetInt("VIP")]));
      // The VIP icon number is the VIP level plus one, so VIP 0 shows icon 1.
      this.BUYCOIN_T_VIPMULTI[i].MI_SetText("GENERAL3", "<ICON>"+(ObscuredPrefs.GetInt("VIP")+1)+ "</ICON> x" + this.MUVP[ObscuredPrefs.GetInt("VIP")]);
      this.BUYCOIN_T_VIP[i].MI_SetText("GENERAL3",""+this.VP[i].ToString("N0"));
    }
  }
  
  public int MONEDAS_TIER(int TIER){
    // This uses the same formula as the coin label in CARGARTIENDA, so the two agree while BASE,
    // MULTIGENERAL and VIP are unchanged. TIER must be 0..5.
    return Mathf.RoundToInt(this.BASE[TIER]*(this.MULTIBASE[TIER]/100f*this.MULTIGENERAL)*this.MUVP[ObscuredPrefs.GetInt("VIP")]);
  }

  /// <summary>
  /// This sizes the strike-through bar by the digit count of NBASE. Example: 250000 has 6 digits
  /// and gives scale 0.67. Lengths 2 and 3 fall to the default of 1.3, and a minus sign counts as a
  /// digit.
  /// </summary>
  public void TACHAR(int ID, int NBASE) {
    Debug.Log(NBASE+" TIENE "+NBASE.ToString().Length);
    switch (NBASE.ToString().Length) {
      case 1:
       this.TACHADOS[ID].transform.localScale = new Vector3(0f,1,1);
        break;
      case 4:
       this.TACHADOS[ID].transform.localScale = new Vector3(0.45f,1,1);
        break;
        case 5:
       this.TACHADOS[ID].transform.localScale = new Vector3(0.55f,1,1);
        break;
        case 6:
       this.TACHADOS[ID].transform.localScale = new Vector3(0.67f,1,1);
        break;
        case 7:
       this.TACHADOS[ID].transform.localScale = new Vector3(0.8f,1,1);
        break;
        case 8:
       this.TACHADOS[ID].transform.localScale = new Vector3(0.9f,1,1);
        break;
        case 9:
       this.TACHADOS[ID].transform.localScale = new Vector3(1.15f,1,1);
        break;
      default:
       this.TACHADOS[ID].transform.localScale = new Vector3(1.3f,1,1);
       break;
      }
  }
  /// <summary>
  /// Lobby dragging stops while a panel is open. Only the name "CAJERO" starts an animation.
  /// </summary>
  public void CARGAR_CARTEL(string NAME){
    this.LOBBY_MOVE.MOVER = false;
    if (HUB_CS.MAQ) {
      if (!CAMARA3D.activeInHierarchy) {
      CAMARA3D.SetActive(true);
      }
    }

    switch (NAME) {
      case ("CAJERO"):
        StartCoroutine(CARGAR_C_CAJERO(true));
        break;
    }
  }
  public void OCULTAR_CARTEL(string NAME){
    switch (NAME) {
      case ("CAJERO"):
        StartCoroutine(CARGAR_C_CAJERO(false));
      break;
    }
    // VOLVER_MOVE runs alongside the slide-out, and its 0.25 s wait can end before the panel
    // finishes leaving.
    StartCoroutine(VOLVER_MOVE());
  }
  /// <summary>
  /// The camera is turned off in MAQ mode and on otherwise. Dragging comes back unless KENO_C
  /// exists and reports MODO_JUEGO.
  /// </summary>
  public IEnumerator VOLVER_MOVE() {
    yield return new WaitForSeconds(0.25f);
    Debug.Log("HUB_CS.MAQ"+this.HUB_CS.MAQ);
    if (HUB_CS.MAQ) {
      if (CAMARA3D.activeInHierarchy) {
        CAMARA3D.SetActive(false);
      }
    }else {
      CAMARA3D.SetActive(true); 
    }
    if (HUB_CS.KENO_C != null) {
      Debug.Log("HUB_CS.KENO_C.MODO_JUEGO"+HUB_CS.KENO_C.MODO_JUEGO);
      if (HUB_CS.KENO_C.MODO_JUEGO) {
        LOBBY_MOVE.MOVER = false;
      }else {
        LOBBY_MOVE.MOVER = true;
      }
      
    }else {
      LOBBY_MOVE.MOVER = true;
    }
    
  }
  /// <summary>
  /// MODO sets the camera and MODO2 picks the direction. Showing activates CARTEL[0] and fades
  /// FONDO_FADE alpha from 0 to 1. Hiding fades it to 0 and then deactivates the panel. At
  /// multidelta 1 this takes 50 steps, each at least one frame long.
  /// </summary>
  public IEnumerator CARGAR_C_TICKET(bool MODO, bool MODO2) {
    if (MODO) {
      if (CAMARA3D.activeInHierarchy) {
        CAMARA3D.SetActive(false);
      }
    }else {
      CAMARA3D.SetActive(true); 
    }
    
    if(MODO2){
      CARTEL[0].SetActive(true);
      float VAL = 0;
      while(VAL < 1){
        VAL += 0.02f * TIMEAPP.multidelta;
        yield return new WaitForSeconds(0.01f);
        FONDO_FADE.color = new Color(0,0,0,VAL);
      }
    
    }else{
      
      float VAL = 1;
      while(VAL > 0){
        VAL -= 0.02f * TIMEAPP.multidelta;
        yield return new WaitForSeconds(0.01f);
        FONDO_FADE.color = new Color(0,0,0,VAL);
      }
      CARTEL[0].SetActive(false);
    }
  }
  /// <summary>
  /// When USER_CONECTADO is 2, choosing avatar 1 calls HUB_CS.IRAFACEBOOK instead of saving. Any
  /// other choice is saved and its sprite is copied to both header renderers.
  /// </summary>
  public void CHANGEAVATAR(GameObject ava, int n) {
    Debug.Log("U_C: " + ObscuredPrefs.GetInt("USER_CONECTADO") + " - "+n);
      if (ObscuredPrefs.GetInt("USER_CONECTADO") == 2 && n == 1) {
            HUB_CS.IRAFACEBOOK();
        
      }else{
        ObscuredPrefs.SetInt("USER_AVATAR",n);
        SpriteRenderer sprite = ava.gameObject.GetComponent<SpriteRenderer>();
        HEADER_AVATAR.sprite = sprite.sprite;
        TORUNAMEN_AVATAR.sprite = sprite.sprite;
      }
    
  }
  public void DATA_HEADER(){
    // Names longer than 18 characters are cut to 15 plus "...". Names of 16 to 18 characters are
    // shown whole.
    if(ObscuredPrefs.GetString("USER_FB_first_name").Length > 18){
      Debug.Log("recortar");
      string tempname = ObscuredPrefs.GetString("USER_FB_first_name");
      tempname = tempname.Substring(0,15);
      Debug.Log("tempname"+tempname);
      this.TX_HEADER[0].MI_SetText("GENERAL",tempname.ToUpper()+"... - Level "+ObscuredPrefs.GetInt("LEVEL")+"]");
    }else{
      this.TX_HEADER[0].MI_SetText("GENERAL",ObscuredPrefs.GetString("USER_FB_first_name").ToUpper()+" - Level "+ObscuredPrefs.GetInt("LEVEL")+"]");
    }
    this.TX_HEADER[1].MI_SetText("GENERAL","<ICON>A</ICON>"+ObscuredPrefs.GetLong("BALANCE").ToString("N0")+"  <ICON>"+(ObscuredPrefs.GetInt("VIP")+1)+"</ICON> "+ObscuredPrefs.GetInt("EXP_VIP").ToString("N0"));
    // Login objects are shown for state 2 and hidden for state 1. Any other value leaves them as
    // they are.
    if (ObscuredPrefs.GetInt("USER_CONECTADO") == 2) {
        LOGIN.SetActive(true);
        LOGIN2.SetActive(true);
      }
      if(ObscuredPrefs.GetInt("USER_CONECTADO") == 1){
      LOGIN.SetActive(false);
      LOGIN2.SetActive(false);
      }
  }
  /// <summary>
  /// VAL runs past 1.07 in steps of 0.03 * multidelta, about 36 steps at 1. Mathf.Lerp clamps t, so
  /// curve values above 1 never push the backdrop past alpha 0.7 or the panel past y = -25.8.
  /// Closing uses the exit curve for position only, then deactivates the panel.
  /// </summary>
  IEnumerator CARGAR_C_CAJERO(bool MODO) {
    if (MODO) {
      CARTEL[1].SetActive(true);
      
      this.DATA_HEADER();
      float VAL = 0;
      while(VAL <= 1.07f){
        VAL += 0.03f * TIMEAPP.multidelta;
        yield return new WaitForSeconds(0.01f);
        FONDO_NEGRO.color = new Color(0,0,0,Mathf.Lerp(0f,0.7f,CURVA_CAJERO.Evaluate(VAL)));
        CARTEL[1].transform.localPosition = new Vector3(-0.25f,Mathf.Lerp(-40f,-25.8f,CURVA_CAJERO.Evaluate(VAL)),-1);
      }
    }else{
      float VAL = 0;
      while(VAL <= 1.07f){
        VAL += 0.03f * TIMEAPP.multidelta;
        yield return new WaitForSeconds(0.01f);
        FONDO_NEGRO.color = new Color(0,0,0,Mathf.Lerp(0.7f,0f,CURVA_CAJERO.Evaluate(VAL)));
        CARTEL[1].transform.localPosition = new Vector3(-0.25f,Mathf.Lerp(-25.8f,-40f,CURVA_CAJERO_exit.Evaluate(VAL)),-1);
      }
      CARTEL[1].SetActive(false);
    }
  }
    


  
}
