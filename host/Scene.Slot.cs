// The slot machine: MAQ with MECANIC_SLOT, its reels' scene frame and buttons, the bet steps, lines and effects, and the machine 1 prefab with its DATA and drum reels.
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	// The machine's root, inactive until HUB enters a machine: the lead wires it into HUB.MAQ_G.
	public static GameObject MaqRoot;

	static void BuildSlot(Transform hud)
	{
		Single<DENOM>("DENOM");
		Single<DEBUG_SLOT>("DEBUG_SLOT").endebug = false;

		MaqRoot = Obj("MAQUINA", hud, 0, 0, 0, false);
		MECANIC_SLOT maq = Single<MECANIC_SLOT>("MAQ", MaqRoot.transform);
		Transform m = maq.transform;
		maq.C_SLOT = Camera2D;
		maq.SILUETAS_LUZ = Sprites("SILUETA", 11);
		maq.INFO_PAYTABLE = Obj("INFO_PAYTABLE", m, -8.22f, -4.87f, -2.46f);

		// The frame that DATA finds by name and fills from the machine's atlas; reels are cloned under REELS.
		GameObject reels = Obj("REELS", m);
		SpriteObj("PAYTABLE", m, 0, 9.18f);
		for (int i = 1; i <= 5; i++) SpriteObj("MIPAYLINE_" + i, m);
		for (int i = 1; i <= 4; i++) { SpriteObj("marco" + i, m); SpriteObj("separador" + i, m); }
		Single<REEL_EFECT>("EFFECTOS", m);

		CREATE_LINESPAY lines = Single<CREATE_LINESPAY>("CREATE_LINESPAY", m);
		lines.MECANIC_SLOT = maq;
		lines.PREF_LINE = Prefab("LINE");
		lines.PREF_LINE.AddComponent<LineRenderer>();
		lines.GO_LINE = new GameObject[0];
		lines.MATERIAL_CUADRADO = new Material { name = "CUADRADO" };
		lines.colors = Enumerable.Range(0, 20).Select(i => new Color(i % 3 / 2f, i % 5 / 4f, i % 7 / 6f)).ToArray();

		CREATE_MAQ create = Single<CREATE_MAQ>("CREATE_MAQ", MaqRoot.transform);
		create.REEL_PADRE = reels;
		create.PREFABS_MAQ = new[] { Machine1() };
		create.PREFABS_POKER = PokerTables();

		// The machine's HUD: bet and win texts, the normal and free-spin bars; the buttons' pressed sprites and lights
		// in MECANIC_SLOT's order SPIN, MAX, MAS, MENOS, INFO.
		Transform bar = Obj("HUD_SLOT", MaqRoot.transform).transform;
		maq.TX_DENOM = Text("TX_BET", bar);
		maq.TX_WIN = Text("TX_WIN", bar);
		maq.HUB_NORMAL = Obj("HUB_NORMAL", bar);
		maq.HUB_FREE = Obj("HUB_FREE", bar, 0, 0, 0, false);
		maq.CARTEL_HUB_CARTEL = Texts("CARTEL_HUB_CARTEL", maq.HUB_FREE.transform, 5);
		string[] names = { "SLOT_BET_SPIN", "SLOT_BET_MAX", "SLOT_BET_MAS", "SLOT_BET_MENOS", "SLOT_INFO" };
		float[] xs = { 6.5f, 3, 0, -3, -6.5f };
		BoxCollider2D[] buttons = names.Select((n, i) => Button(n, maq.HUB_NORMAL.transform, xs[i], -4.2f, 1, 2, 1)).ToArray();
		maq.BOTONES_PRES = buttons.Select(b => b.gameObject.AddComponent<SpriteRenderer>()).ToArray();
		maq.BOTONES_LUZ = buttons.Select(b => SpriteObj("LUZ", b.transform)).ToArray();
		Button("SLOT_INFO_EXIT", bar, 7.5f, 1.5f, 1, 2, 1);
	}

	// Machine 1: a classic 3-reel, 1-line drum machine with six fruits and a doubling wild; pays are 3 of a kind in credits
	// (about 95% back with the server's 30% blank chance).
	static GameObject Machine1()
	{
		GameObject go = Prefab("MACHINE_01");
		DATA d = go.AddComponent<DATA>();
		d.ID = 1;
		d.NAME = "CLASSIC";
		d.N_REELS = 3;
		d.N_LINES = 1;
		d.TIPO_FREESPIN = "NORMAL";
		d.SONIDOS_SPIN = "1";
		d.SIMBOLOS_DEFINIDOS = "5-5-5";
		d.WIN_ASOCIACION = new float[2];
		d.COLOR_REEL_EMOCION = new Color(1, 0.8f, 0.2f);
		d.PREF_REEL = Reel();
		string[] names = { "CEREZA", "LIMON", "NARANJA", "CAMPANA", "BAR", "SIETE", "WILD" };
		int[] freq = { 20, 18, 15, 12, 8, 4, 3 };
		float[] pays = { 5, 10, 15, 25, 50, 100, 200 };
		d.SYMBOLOS = names.Select((n, i) => new SYMBOL
		{
			NOMBRE = n, ID = i, MT_SYMBOL = new Material { name = n }, SP_SYMBOL = new Sprite { name = n }, SILUETA = i,
			FRECUENCIA = new[] { freq[i], freq[i], freq[i] }, APARECE = new[] { true, true, true },
			MODO = n == "WILD" ? "WILD" : "NORMAL", MULTIPLICADOR = n == "WILD" ? 2 : 0,
			PREMIOS = new[] { 0, 0, pays[i] }, LINEAPREMIOS = new float[0], ASOCIACION = new bool[2], ORDENPAY = i
		}).ToArray();
		d.N_SYMBOL = d.SYMBOLOS.Length;

		// The paytable rows, drawn by MAQ_RULES from this machine's DATA once it is named DATA_MACHINE.
		MAQ_RULES rules = Obj("RULES", go.transform, 0, 9.18f).AddComponent<MAQ_RULES>();
		rules.PREFAB_SIMPLE = Prefab("PAY_SIMPLE");
		PAY_SIMPLE simple = rules.PREFAB_SIMPLE.AddComponent<PAY_SIMPLE>();
		simple.symbols = Many("SYMBOL", simple.transform, 3, (s, p) => SpriteObj(s, p));
		simple.texto = Text("TX_PAY", simple.transform);
		rules.PREFAB_ESPECIAL = Prefab("PAY_ESPECIAL");
		PAY_ESPECIAL special = rules.PREFAB_ESPECIAL.AddComponent<PAY_ESPECIAL>();
		special.symbols = SpriteObj("SYMBOL", special.transform);
		special.texto = Text("TX_PAY", special.transform);
		return go;
	}

	// A 3-D drum reel: REEL_MOVE jitters, COLUMNA1 is yawed by DATA, the drum turns its four symbol quads past the three row lights.
	static GameObject Reel()
	{
		GameObject go = Prefab("REEL");
		REEL_CS r = go.AddComponent<REEL_CS>();
		r.TIPO_REEL = 1;
		r.VELOCIDAD_STATIC = 0.25f;
		r.REELS_move = Obj("REEL_MOVE", go.transform);
		Transform col = Obj("COLUMNA1", r.REELS_move.transform).transform;
		r.REELS = Obj("TAMBOR", col);
		r.SYMBOL = Objs("SYMBOL", r.REELS.transform, 4);
		r.SYMBOL_MESH = r.SYMBOL.Select((s, i) =>
		{
			Quaternion a = Quaternion.Euler(45 * (1 - i), 0, 0);
			s.transform.localPosition = a * new Vector3(0, 0, -2.1f);
			s.transform.localRotation = a;
			return s.AddComponent<MeshRenderer>();
		}).ToArray();
		r.SYMBOL_LUZ = Objs("LUZ", col, 3, false);
		r.SYMBOL_LUZ_SR = r.SYMBOL_LUZ.Select((l, i) =>
		{
			l.transform.localPosition = new Vector3(0, 1.5f * (1 - i), -2.5f);
			return l.AddComponent<SpriteRenderer>();
		}).ToArray();
		r.FONDO_REEL = SpriteObj("FONDO_REEL", col, 0, 0, 0.5f);
		r.GO_CRISTAL = Obj("CRISTAL", go.transform, 0, 0, -3);
		r.GO_CRISTAL_EMOCION = Obj("CRISTAL_EMOCION", go.transform, 0, 0, -3, false);
		r.GO_FONDO = Obj("FONDO", go.transform, 0, 0, 1);
		// A jitter that starts and ends at rest, a stop bounce that swings forward and back to where it landed, a small start kick.
		r.CURVE_VIBREO = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.25f, 1), new Keyframe(0.5f, 0), new Keyframe(0.75f, -1), new Keyframe(1, 0));
		r.CURVE_REBOTE = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.25f, 1), new Keyframe(0.75f, -1), new Keyframe(1, 0));
		r.CURVE_REBOTE_INICIO = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 0.3f), new Keyframe(1, 0));
		r.color1 = r.color_DEFECTO = new Color(1, 1, 1);
		return go;
	}

	static SpriteRenderer SpriteObj(string name, Transform parent, float x = 0, float y = 0, float z = 0) { return Obj(name, parent, x, y, z).AddComponent<SpriteRenderer>(); }
}
