// The slot machine: MAQ with MECANIC_SLOT, its reels' scene frame and buttons, the bet steps, lines and effects, and the machines (Scene.Machines.cs).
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

		CREATE_MAQ create = Single<CREATE_MAQ>("CREATE_MAQ", m);
		create.REEL_PADRE = reels;
		create.PREFABS_MAQ = Machines();
		create.PREFABS_POKER = PokerTables();

		// The machine's HUD: bet and win texts, the normal and free-spin bars; the buttons' pressed sprites and lights
		// in MECANIC_SLOT's order SPIN, MAX, MAS, MENOS, INFO.
		Transform bar = Obj("HUD_SLOT", MaqRoot.transform).transform;
		maq.TX_DENOM = Text("TX_BET", bar);
		maq.TX_WIN = Text("TX_WIN", bar);
		// The welcome spins' "N Free" counter that CARTELES_HUB writes stands on the machine bar.
		((CARTELES_HUB)singles[typeof(CARTELES_HUB)]).TX_FREEPLAY = Text("TX_FREEPLAY", bar);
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

	static SpriteRenderer SpriteObj(string name, Transform parent, float x = 0, float y = 0, float z = 0) { return Obj(name, parent, x, y, z).AddComponent<SpriteRenderer>(); }
}
