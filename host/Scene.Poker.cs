// The video-poker room of the lobby drum (three cabinets that HUB enters by name) and the three tables that CREATE_MAQ clones.
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	static GameObject RoomPoker()
	{
		GameObject room = Prefab("ROOM_POKER");
		string[] names = { "MAQUINA_POKERJACK", "MAQUINA_POKERWILD", "MAQUINA_POKERULTIMATI" };
		for (int i = 0; i < 3; i++) Box(names[i], room.transform, 2.5f * (i - 1), -1, 10, 1.6f);
		return room;
	}

	// PREFABS_POKER in HUB's order: jacks or better, deuces wild, ultimate. The bet and hand buttons, the deal button and the main
	// hand sit along the bottom; BLOCK covers only the bet and hand buttons; secondary hands fill the space above.
	public static GameObject[] PokerTables()
	{
		GameObject card = Carta(true), mini = Carta(false);
		GameObject hand = Prefab("HAND");
		Hand(hand, mini);
		return new[] { Table("JACK", card, mini, hand), Table("WILD", card, mini, hand), Table("ULTIMATE", card, mini, hand) };
	}

	static GameObject Table(string modo, GameObject card, GameObject mini, GameObject hand)
	{
		GameObject go = Prefab("POKER_" + modo);
		POKER_GENERICO p = go.AddComponent<POKER_GENERICO>();
		Transform t = go.transform;
		p.MODO = modo;
		p.TEXT_WIN = Text("TX_POKER_WIN", t);
		p.TEXT_BET = Text("TX_POKER_BET", t);
		p.TEXT_HAND = Text("TX_POKER_HAND", t);
		// BOTONES: the pressed looks of INFO, HANDMAS, HANDMENOS, BETMAX, BETMENOS, the deal look, the two draw looks, the deal glow.
		string[] names = { "POKER_INFO", "POKER_HANDMAS", "POKER_HANDMENOS", "POKER_BETMAX", "POKER_BETMENOS", "POKER_DEAL" };
		float[] xs = { -7, -2.5f, -4.5f, 2, 0, 6.5f };
		Transform[] b = names.Select((n, i) => Button(n, t, xs[i], -4.3f, 0, 1.8f, 0.8f).transform).ToArray();
		p.BOTONES = b.Select(x => Obj("LOOK", x)).Concat(new[] { Obj("DRAW", b[5], 0, 0, 0, false), Obj("DRAW2", b[5], 0, 0, 0, false), Obj("GLOW", b[5], 0, 0, 0, false) }).ToArray();
		p.BLOCK = Button("BLOCK", t, -1.25f, -4.3f, -0.5f, 8.6f, 1, false).gameObject;
		p.PAYTABLE = Button("PAYTABLE", t, 0, 0, -2, 18, 10, false).gameObject;
		p.AVISO = Button("AVISO", t, 0, 0, -3, 18, 10, false).gameObject;
		Button("CAMBIAR", p.AVISO.transform, -2, -1, -0.1f, 3, 1);
		Button("CONTINUAR", p.AVISO.transform, 2, -1, -0.1f, 3, 1);

		CS_MANO_PRINCIPAL m = Obj("MANO_PRINCIPAL", t, 3, -2.2f).AddComponent<CS_MANO_PRINCIPAL>();
		m.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		m.PF_CARTA = card;
		m.WIN = Obj("WIN", m.transform, 0, 2, -0.5f, false);
		m.WIN.AddComponent<SpriteRenderer>();
		m.TEXT_WIN = Text("TX_MAIN_WIN", m.WIN.transform);
		m.TEXT_ULTIMATE = Obj("ULTIMATE", m.transform, -7, 0).AddComponent<SpriteRenderer>();
		m.TEXT_ULTIMATE_NEXT = Obj("ULTIMATE_NEXT", m.transform, 7, 0.5f).AddComponent<SpriteRenderer>();
		m.TEXT_ULTIMATE_NEXT_MULTI = Obj("ULTIMATE_NEXT_MULTI", m.transform, 7, -0.5f).AddComponent<SpriteRenderer>();
		p.MANO_PRINCIPAL = m;
		p.PREF_HAND = hand;
		// JACK and WILD clone their hands from PREF_HAND in Awake; ULTIMATE holds its four.
		p.MANOS_SECUNDARIAS = modo != "ULTIMATE" ? new CS_MANO_SECUNDARIA[0] : Enumerable.Range(0, 4).Select(i =>
		{
			GameObject h = Obj("HANDSECUNDARIA_" + i, t, 3, -0.2f + 1.2f * i, -0.1f);
			h.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
			return Hand(h, mini);
		}).ToArray();
		p.REVERSO = new Sprite { name = "REVERSO" };
		p.COLOR_WINNER = Enumerable.Range(0, 10).Select(i => new Material { name = "WINNER" + i }).ToArray();
		p.MULTI_ULTIMATE = Sprites("MULTI", 13);
		p.FIGURAS = Sprites("FIGURA", 5);
		p.PALOS = Sprites("PALO", 4);
		p.NUMEROS = Sprites("NUMERO", 13);
		return go;
	}

	// A secondary hand: tapped (tag split) it picks the hands up to it; OCULTO covers it when it is not played.
	static CS_MANO_SECUNDARIA Hand(GameObject go, GameObject card)
	{
		go.tag = "split";
		go.AddComponent<BoxCollider2D>().size = new Vector2(5.5f, 2.8f);
		CS_MANO_SECUNDARIA h = go.AddComponent<CS_MANO_SECUNDARIA>();
		h.PF_CARTA = card;
		h.WIN = Obj("WIN", go.transform, 0, 0, -0.8f, false);
		h.WIN.AddComponent<SpriteRenderer>();
		h.TEXT_WIN = Text("TX_HAND_WIN", h.WIN.transform);
		h.TEXT_ULTIMATE = Obj("ULTIMATE", go.transform, -3.5f, 0).AddComponent<SpriteRenderer>();
		h.TEXT_ULTIMATE_NEXT = Obj("ULTIMATE_NEXT", go.transform, 3.5f, 0.5f).AddComponent<SpriteRenderer>();
		h.TEXT_ULTIMATE_NEXT_MULTI = Obj("ULTIMATE_NEXT_MULTI", go.transform, 3.5f, -0.5f).AddComponent<SpriteRenderer>();
		h.OCULTO = Obj("OCULTO", go.transform);
		h.OCULTO.AddComponent<SpriteRenderer>();
		return h;
	}

	// A card: six sprites (suit twice, rank, face art on main cards, back), the HOLD mark and the back; main cards catch taps.
	static GameObject Carta(bool primary)
	{
		GameObject go = Prefab(primary ? "CARTA" : "CARTA_MINI");
		CS_CARTA c = go.AddComponent<CS_CARTA>();
		c.primary = primary;
		c.SPRITES = Many("SPRITE", go.transform, 6, (s, p) => Obj(s, p).AddComponent<SpriteRenderer>());
		c.HOLD = Obj("HOLD", go.transform, 0, -1.3f, -0.1f, false);
		c.REVERSO = Obj("REVERSO", go.transform, 0, 0, -0.2f, false);
		if (primary) go.AddComponent<BoxCollider2D>().size = new Vector2(2, 3);
		return go;
	}
}
