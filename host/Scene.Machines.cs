// The fifteen slot machines' prefabs, PREFABS_MAQ[ID-1]: a DATA each with its reels, lines, bet steps, symbols (frequencies
// and pays in credits), colours and paytable, as DATA's layout for that ID wants them (3 drum reels, 4 on ID 2, 5 digital on 5 and 9).
using System;
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	// One shared set of tint materials, as the machines' art shares them.
	static Material tintePay, tinteBotonera, tinteTexto;

	static GameObject[] Machines()
	{
		tintePay = new Material { name = "TINTE_PAY" };
		tinteBotonera = new Material { name = "TINTE_BOTONERA" };
		tinteTexto = new Material { name = "TINTE_TEXTO_BOTONERA" };
		GameObject drum = Reel(), digital = DigitalReel();
		int[] half = { 1, 4, 7, 10, 13, 16, 19 };
		// A symbol is NAME:FREQUENCY[-per reel]:PAYS[:MODE]; PAYS are the credits for 3 (or 3-4-5) of a kind; MODE W<n> is a wild of
		// multiplier n (F<n>: fixed), M<n> a reel-4 multiplier, N<n> a normal symbol of multiplier n, G one of group 1, S a scatter
		// (PAYS for 1-2-3 on the line), SG<n> a scatter anywhere (PAYS by count, n free spins), FS<n> / FW<n> a free-spin symbol
		// (and wild) giving n free spins.
		return new[]
		{
			Slot(1, "CLASSIC", 3, 1, "5-5-5", "1", drum, null, 0.1f, "CEREZA:20:5 LIMON:18:10 NARANJA:15:15 CAMPANA:12:25 BAR:8:50 SIETE:4:100 WILD:3:200:W2"),
			// Reels 1-3 hold symbols 0-5, the fourth reel only the multipliers from 6 on (MECANIC_SLOT draws it as index + 6).
			Slot(2, "MULTIPLIER", 4, 1, "0-1-2-6", "2", drum, half, 0.6f, "CEREZA:20:5 LIMON:18:10 CAMPANA:14:20 BAR:10:40 SIETE:5:100 WILD:3:250:W2 X1:20:0:M1 X2:8:0:M2 X5:3:0:M5 X10:1:0:M10"),
			Slot(3, "DIAMONDS", 3, 1, "4-4-4", "3", drum, null, 0.55f, "VERDE:20:5 AZUL:16:10 ROJA:12:20 DIAMANTE:8:40 CORONA:4:100 WILD:3:200:F3"),
			Slot(4, "TRIPLE", 3, 3, "3-1-3", "4", drum, null, 0.3f, "CEREZA:20:2 BAR_ROJO:14:4:G BAR_BLANCO:14:4:G BAR_AZUL:14:4:G SIETE_ROJO:6:20 SIETE_BLANCO:6:20 SIETE_AZUL:6:20 ESTRELLA:4:1-3-10:S WILD:2:80:W2"),
			Slot(5, "RUBY", 5, 20, "", "5", digital, half, 0.95f, "NUEVE:20:0.1-0.3-1 DIEZ:18:0.1-0.4-1.2 J:16:0.15-0.5-1.5 Q:14:0.2-0.6-2 K:12:0.25-0.8-3 A:10:0.3-1-4 RUBI:6:0-0-1-2-5-10-20-30-40-50-60-70-80-90-100-100:SG8 ZAFIRO:4:1-4-20 WILD:3:2-8-40:W1"),
			Slot(6, "SEVENS", 3, 1, "5-5-5", "6", drum, null, 0.0f, "CEREZA:20:5 BAR:16:10 BAR2:12:10 BAR3:8:40 DOBLE:4:20:N2 WILD:3:200:W2 PAGO_BAR3:0:40 PAGO_7:0:0 PAGO_DOBLE:0:100 PAGO_DOBLE_X8:0:1000"),
			Slot(7, "TURBO HOT", 3, 1, "2-2-2", "7", drum, null, 0.05f, "LIMON:20:5 CIRUELA:16:10 NARANJA:12:20 UVA:8:40 SIETE:4:100 WILD:3:200:W2 FREE:0-0-3:0:FS5 FIN:0:0"),
			Slot(8, "ENCHANTED", 3, 1, "3-3-3", "8", drum, null, 0.8f, "SETA:20:5 POCION:16:10 LIBRO:12:20 VARITA:8:40 HADA:4:100 WILD:3:200:W2 ESTRELLA:0-4-0:0:FW5"),
			Slot(9, "GIRADOR 42", 5, 243, "", "9", digital, null, 0.45f, "NUEVE:20:0.05-0.1-0.3 DIEZ:20:0.05-0.1-0.3 J:18:0.05-0.15-0.4 Q:18:0.05-0.15-0.4 K:16:0.1-0.2-0.5 A:16:0.1-0.2-0.5 CAMPANA:10:0.15-0.4-1 DADO:8:0.2-0.5-1.5 SIETE:6:0.25-1-3 DIAMANTE:4:0.5-2-5 WILD:4:0-0-0:W1 BONO:10:0-0-0-2-5-10-20-40-60-80-100-100-100-100-100-100:SG10"),
			Bonus(Slot(10, "OFFER", 3, 1, "4-4-4", "10", drum, null, 0.35f, "CEREZA:20:5 DOLAR:16:10 BILLETE:12:20 LINGOTE:8:40 CAJA:4:100 WILD:3:200:W2 BONUS:6:1"), 10, false, 3),
			Bonus(Slot(11, "DOORS", 3, 5, "1-1-1", "11", drum, new[] { 20, 21 }, 0.15f, "LLAVE:20:3 CANDADO:16:6 PUERTA:12:12 COFRE:8:25 CORONA:4:60 WILD:3:120:W2 BONUS:21:1"), 11, true, 0),
			Slot(12, "GOLD", 3, 1, "4-4-4", "12", drum, null, 0.12f, "PEPITA:20:5 PICO:16:10 LINTERNA:12:20 LINGOTE:8:40 MINA:4:100 WILD:3:200:W2"),
			Bonus(Slot(13, "HYDRA", 3, 1, "3-3-3", "13", drum, null, 0.7f, "ESCUDO:20:5 CASCO:16:10 HACHA:12:20 ESPADA:8:40 DRAGON:4:100 WILD:3:200:W2 BONUS:6:1"), 12, false, 3),
			Slot(14, "ASSOCIATION", 3, 1, "2-2-2", "14", drum, null, 0.25f, "CEREZA:20:5 CIRUELA:16:10 PERA:12:20 MANZANA:8:40 SIETE:4:100 WILD:3:200:W2"),
			Slot(15, "STREAK", 3, 1, "0-0-0", "15", drum, half, 0.9f, "CEREZA:50:2 LIMON:8:5 BAR:5:15 SIETE:3:50 WILD:6:100:W2"),
		};
	}

	static GameObject Slot(int id, string name, int reels, int lines, string definidos, string sonidos, GameObject reel, int[] disabled, float hue, string symbols)
	{
		GameObject go = Prefab("MACHINE_" + id.ToString("00"));
		DATA d = go.AddComponent<DATA>();
		d.ID = id;
		d.NAME = name;
		d.N_REELS = reels;
		d.N_LINES = lines;
		d.TIPO_FREESPIN = id == 15 ? "PROGRES" : "NORMAL";
		d.SONIDOS_SPIN = sonidos;
		d.SIMBOLOS_DEFINIDOS = definidos;
		d.WIN_ASOCIACION = new float[2];
		d.GRUPOS = new SYMBOL_GROUP[0];
		d.PREF_REEL = reel;
		foreach (int k in disabled ?? new int[0]) d.MI_DENOM[k] = true;
		d.COLOR_REEL_EMOCION = Hue(hue, 1);
		d.COLOR_TORNEO = d.COLOR_LINEPAY = Hue(hue, 0.8f);
		d.COLOR_BOTONERA = Hue(hue, 0.5f);
		d.COLOR_TEXTOS_BOTONERA = new Color(1, 1, 1);
		d.TINTE_PAY = tintePay;
		d.TINTE_BOTONERA = tinteBotonera;
		d.TINTE_TEXTO_BOTONERA = tinteTexto;
		if (id == 15) d.PREF_BONUS = Streak();
		string[] specs = symbols.Split(' ');
		d.SYMBOLOS = specs.Select((spec, i) =>
		{
			string[] f = spec.Split(':');
			float[] pays = f[2].Split('-').Select(float.Parse).ToArray();
			string mode = f.Length > 3 ? f[3] : "";
			int[] freq = f[1].Split('-').Select(int.Parse).ToArray();
			string kind = new string(mode.TakeWhile(char.IsLetter).ToArray());
			int n = kind.Length < mode.Length ? int.Parse(mode.Substring(kind.Length)) : 0;
			bool byCount = kind.StartsWith("S") || kind.StartsWith("F") && kind != "F";
			// Reel 4 of machine 2 shows only the multipliers, reels 1-3 never do.
			bool multi = kind == "M";
			bool[] aparece = Enumerable.Range(0, reels).Select(r => reels != 4 || (r == 3) == multi).ToArray();
			float[] premios = new float[Math.Max(Math.Max(reels, 3), pays.Length + (byCount ? 0 : 2))];
			pays.CopyTo(premios, byCount ? 0 : 2);
			return new SYMBOL
			{
				NOMBRE = f[0], ID = i, MT_SYMBOL = new Material { name = f[0] }, SP_SYMBOL = new Sprite { name = f[0] }, SILUETA = Math.Min(i, 10),
				FRECUENCIA = aparece.Select((a, r) => freq[Math.Min(r, freq.Length - 1)]).ToArray(), APARECE = aparece,
				MODO = Modes[kind], MULTIPLICADOR = kind == "FW" ? 1 : kind == "FS" ? 0 : n, MULTIPLICADOR_FIJO = kind == "F",
				SINPREMIO = kind == "FS" || kind == "FW" ? n : 0,
				PREMIOS = premios, LINEAPREMIOS = new float[0], ASOCIACION = new bool[2], ORDENPAY = Math.Min(i, 10)
			};
		}).ToArray();
		d.N_SYMBOL = d.SYMBOLOS.Length;
		WinRules(d);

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

	static readonly System.Collections.Generic.Dictionary<string, string> Modes = new System.Collections.Generic.Dictionary<string, string>
	{
		{ "", "NORMAL" }, { "N", "NORMAL" }, { "W", "WILD" }, { "F", "WILD" }, { "M", "MULTI" }, { "G", "GROUP_1" },
		{ "S", "SCATTER" }, { "SG", "SCATTER_GLOBAL" }, { "FS", "FREESPIN" }, { "FW", "FREESPIN_WILD" },
	};

	// The rules each machine plays by, beside its symbols: 3 a respin of the odd reel, 4 colours with any-bar and any-seven
	// sets and the any-bar group, 5 free spins paying more each spin, 6 the doubled pay rows (three of symbol k pay row 2k,
	// the PAGO rows are never drawn), 7 mystery free spins with a rising multiplier (FREE on reel 3 only, where the free spins
	// put symbol 6, and FIN, 7, on the last), 8 free spins with the star's reel 2 held, 12 the jackpot, 14 any three and the
	// fruit and seven sets (wilds in both).
	static readonly System.Collections.Generic.Dictionary<int, string> Tipos = new System.Collections.Generic.Dictionary<int, string>
	{
		{ 3, "RESPIN" }, { 4, "COLOR" }, { 5, "INCREMENTO" }, { 6, "DOBLE" }, { 7, "INCOGNITA" }, { 8, "MANTENER" }, { 12, "JACKPOT" },
	};

	static void WinRules(DATA d)
	{
		if (Tipos.ContainsKey(d.ID)) d.TIPO_FREESPIN = Tipos[d.ID];
		foreach (SYMBOL s in d.SYMBOLOS)
		{
			if (d.ID == 4)
			{
				s.COLOR = s.NOMBRE.EndsWith("_ROJO") ? 1 : s.NOMBRE.EndsWith("_BLANCO") ? 2 : s.NOMBRE.EndsWith("_AZUL") ? 3 : 0;
				s.ASOCIACION = new[] { s.NOMBRE.StartsWith("BAR"), s.NOMBRE.StartsWith("SIETE") };
			}
			if (d.ID == 14) s.ASOCIACION = new[] { s.ID < 4 || s.MODO == "WILD", s.ID >= 4 };
		}
		if (d.ID == 4) d.GRUPOS = new[] { new SYMBOL_GROUP { NOMBRE = "ANY BAR", ID = 0, PREMIOS = new float[] { 0, 0, 3 }, SP_SYMBOL = new Sprite { name = "ANY_BAR" } } };
		if (d.ID == 14)
		{
			d.ANY_COM_WIN = 0.5f;
			d.WIN_ASOCIACION = new float[] { 2, 20 };
		}
	}

	static Color Hue(float h, float v) { return new Color(v * Math.Abs(h * 6 - 3) / 3, v * (1 - Math.Abs(h * 6 - 2) / 3), v * (1 - Math.Abs(h * 6 - 4) / 3)); }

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
		ReelParts(go, r, col);
		return go;
	}

	// A digital 5-reel strip (TIPO_REEL 2): COLUMNA1 under the reel, the strip slides down and its four quads move up by 12 each lap.
	static GameObject DigitalReel()
	{
		GameObject go = Prefab("REEL_DIGITAL");
		REEL_CS r = go.AddComponent<REEL_CS>();
		r.TIPO_REEL = 2;
		Transform col = Obj("COLUMNA1", go.transform).transform;
		r.REELS = Obj("TIRA", col);
		r.SYMBOL = Objs("SYMBOL", r.REELS.transform, 4);
		r.SYMBOL_MESH = r.SYMBOL.Select((s, i) =>
		{
			s.transform.localPosition = new Vector3(0, 3 - 3 * i, 1);
			return s.AddComponent<MeshRenderer>();
		}).ToArray();
		ReelParts(go, r, col);
		return go;
	}

	static void ReelParts(GameObject go, REEL_CS r, Transform col)
	{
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
	}

	// Machine 15's panel (DATA builds it for ID 15): the streak bills x2 .. x32 and the buttons that bonus_10.MOSTRAR15 lights.
	static GameObject Streak()
	{
		GameObject go = Prefab("BONUS_15");
		bonus_10 b = go.AddComponent<bonus_10>();
		b.MAQUINA = 15;
		b.GO_TODO = Obj("TODO", go.transform, 0, 0, 0, false);
		b.billetes_GO = Objs("BILLETE_X", go.transform, 6, false);
		b.botones_GO = Objs("BOTON_X", go.transform, 6, false);
		for (int i = 1; i < 6; i++) Text("TX_X", b.billetes_GO[i].transform).text = "x" + (1 << i);
		return go;
	}

	// A lobby cabinet: the collider HUB's tap finds, and the lever, reel, payout, lights and buttons ANIMATION_MAQ plays in idle.
	static GameObject Cabinet(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject maq = Obj(name, parent, x, y, z);
		maq.AddComponent<BoxCollider>().size = new Vector3(1.6f, 3, 1);
		ANIMATION_MAQ a = maq.AddComponent<ANIMATION_MAQ>();
		a.REEL = Obj("REEL", maq.transform).AddComponent<MeshRenderer>();
		a.PALANCA = Obj("PALANCA", maq.transform, 0.9f);
		a.PAYOUT = Obj("PAYOUT", maq.transform, 0, 0, 0, false);
		a.REEL_SPRITE = Objs("REEL_SPRITE", maq.transform, 3, false);
		a.GO_LUZ = Objs("LUZ", maq.transform, 4);
		a.BOTONES_MESH = Many("BOTON", maq.transform, 5, (s, p) => Obj(s, p).AddComponent<MeshRenderer>());
		a.CURVA_PALANCA = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 45), new Keyframe(1, 0));
		a.curvacolor = new AnimationCurve(new Keyframe(0, 0.6f), new Keyframe(0.5f, 1), new Keyframe(1, 0.6f));
		return maq;
	}

	// The lock laid over a closed cabinet: a box a little larger than the cabinet's, so a tap lands on the lock (HUB does nothing with it).
	static GameObject Lock()
	{
		GameObject go = Prefab("BLOQUEO");
		go.AddComponent<BoxCollider>().size = new Vector3(1.8f, 3.2f, 1.2f);
		go.AddComponent<BOQUEADOR>().text = Text("TX_BLOQUEO", go.transform);
		return go;
	}
}
