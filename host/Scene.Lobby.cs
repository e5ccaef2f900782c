// The lobby scene: the boot and value objects, the cameras, HUB on "SCRIPT" with its cards and blockers, the lobby drum and its rooms.
using System.Linq;
using CatlikeCoding.TextBox;
using UnityEngine;

public static partial class Scene
{
	static void BuildScene()
	{
		// The boot and the saved values come first: their Awake sets the key and seeds what the others read in theirs.
		Material key = new Material { name = "ANTIHACK" };
		key.SetColor("_Color", new Color(0.2f, 0.4f, 0.6f));
		Single<ANTIHACK>("ANTIHACK").material = key;
		Single<VALUES>("VALUES");
		Single<CONECT_BD>("CONECT_BD");
		Single<Facebook_mio>("FACEBOOK");
		Single<IAPP_CREATE>("IAPP");
		Single<DEBUG_BETA>("DEBUG_BETA");
		Single<NEXTTOURNAMENT>("NEXTTOURNAMENT");

		GameObject c2 = Obj("HUB_CAMERA", null, 0, 0, -10);
		c2.tag = "MainCamera";
		Camera2D = c2.AddComponent<Camera>();
		Camera2D.orthographic = true;
		Camera2D.depth = 1;
		// GO_3D is the lobby camera's rig: the zooms tilt it, the camera inside looks along -z.
		GameObject rig = Obj("GO_3D", null, 0, 20, -10);
		GameObject c3 = Obj("3D_CAMERA", rig.transform);
		c3.transform.localEulerAngles = new Vector3(0, 180, 0);
		Camera3D = c3.AddComponent<Camera>();
		Camera3D.fieldOfView = 30;
		Transform hud = Obj("HUD").transform;

		Single<TIMEAPP>("TIMESCALE");
		Sonido();
		BuildIngame();
		Single<ADS_MEDIA>("ADS_MEDIA");
		BuildSigns(Single<CARTELES_HUB>("CARTELES_HUB"), hud);
		BuildTournament(hud);
		Single<ANI_MONEDAS>("ANIMAR_MONEDAS");

		HUB hub = Single<HUB>("SCRIPT");
		hub.MODO_POP = "null";
		hub.C_HUB = hub.C_SLOT = Camera2D;
		hub.C_3D = hub.C_3D2 = Camera3D;
		hub.GO_3D = rig;
		GameObject blocker = Button("BLOQUEADOR", hud, 0, 0, -0.5f, 40, 20, false).gameObject;
		hub.BLOQUEADOR = blocker;
		// The cards and their blocker stand in front of the cashier frame (at -1, its buttons at -2): HUB resets a card's own z, so their holder gives the depth.
		Transform full = Obj("FULL_HOLDER", hud, 0, 0, -2.5f).transform;
		hub.BLOQUEADOR_FULL = Button("BLOQUEADOR_FULL", full, 0, 0, -0.5f, 40, 20, false).gameObject;
		hub.LOBBY_G = Obj("LOBBY_G", null, 0, 20, -10);
		hub.LOBBY_HUB = Obj("LOBBY_HUB", hud, 0, 0, 0, false);
		hub.BOTTON = Obj("BOTTON", hud);
		hub.CURVA_FULL = AnimationCurve.Linear(0, 20, 1, 0);
		hub.CURVA_FULL2 = AnimationCurve.Linear(0, 0, 1, 20);
		// The full-screen cards, each with its texts and buttons; the field names say which card a text belongs to.
		hub.WELCOME_FULL = Card("WELCOME_FULL", full, "WELCOME_FREE");
		hub.XL_FULL = Card("XL_FULL", full, "FULL_XL", "EXIT_XL");
		hub.SALE_FULL = Card("SALE_FULL", full, "SALE_IR", "EXIT_SALE");
		hub.SALEDIARY_FULL = Card("SALEDIARY_FULL", full, "SALE_IR", "EXIT_SALE");
		hub.OUT_FULL = Card("OUT_FULL", full, "OUTCOIN_ADS", "EXIT_FULL");
		hub.RATE_FULL = Card("RATE_FULL", full, "RATE_OK", "EXIT_FULL");
		hub.TORNEO_FULL = Card("TORNEO_FULL", full, "CLAIM");
		hub.INVITAR_FULL = Card("INVITAR_FULL", full, "FACE_INVITAR", "EXIT_FULL");
		hub.NEWAPP_FULL = Card("NEWAPP_FULL", full, "URLVEGASTOWER", "EXIT_FULL");
		hub.FACEBOOK_FULL = Card("FACEBOOK_FULL", full, "LOGIN_FACEBOOK", "EXIT_FULL");
		hub.VIP_FULL = Card("VIP_FULL", full, "EXIT_FULL");
		hub.GOLDUP_FULL = Card("GOLDUP_FULL", full, "CAJERO_PACK_VIP", "EXIT_FULL");
		hub.CERDITO_FULL = Card("CERDITO_FULL", full, "CAJERO_BUY_CERDITO", "EXIT_FULL");
		hub.RULETA_FULL = Card("RULETA_FULL", full, "CAJERO_RULETAX50", "EXIT_FULL");
		hub.JACKPOT_FULL = Card("JACKPOT_FULL", full, "EXIT_FULL");
		hub.SALE_HUB = Obj("SALE_HUB", hud, 4, 4, 0, false);
		hub.TX_SALE_HUB = Text("TX_SALE_HUB", hub.SALE_HUB.transform);
		hub.TX_SALE_TIME_FULL = Text("TX_SALE_TIME_FULL", hub.SALE_FULL.transform);
		hub.TX_SALE_OFERTA_FULL = Text("TX_SALE_OFERTA_FULL", hub.SALE_FULL.transform);
		hub.TX_SALED_TIME_FULL = Text("TX_SALED_TIME_FULL", hub.SALEDIARY_FULL.transform);
		hub.TX_SALED_OFERTA_FULL = Text("TX_SALED_OFERTA_FULL", hub.SALEDIARY_FULL.transform);
		hub.TX_GOLDUP_FULL = Text("TX_GOLDUP_FULL", hub.GOLDUP_FULL.transform);
		hub.TX_CERDITO_FULL = Text("TX_CERDITO_FULL", hub.CERDITO_FULL.transform);
		hub.TX_CERDITO_FULL2 = Text("TX_CERDITO_FULL2", hub.CERDITO_FULL.transform);
		hub.TX_VIP_FULL = Text("TX_VIP_FULL", hub.VIP_FULL.transform);
		hub.SR_VIP_FULL = Obj("SR_VIP_FULL", hub.VIP_FULL.transform).AddComponent<SpriteRenderer>();
		hub.TX_POS_FULL = Text("TX_POS_FULL", hub.TORNEO_FULL.transform);
		hub.TX_COIN_FULL = Text("TX_COIN_FULL", hub.TORNEO_FULL.transform);
		hub.TX_COIN_FULL2 = Text("TX_COIN_FULL2", hub.TORNEO_FULL.transform);
		hub.TX_JACKPOT_FECHA_FULL = Text("TX_JACKPOT_FECHA_FULL", hub.JACKPOT_FULL.transform);
		hub.TX_JACKPOT_NAME_FULL = Text("TX_JACKPOT_NAME_FULL", hub.JACKPOT_FULL.transform);
		hub.TX_JACKPOT_COIN_FULL = Text("TX_JACKPOT_COIN_FULL", hub.JACKPOT_FULL.transform);
		// HUB slides the pop-up to local (-2.8, -23): its holder brings that over the screen.
		hub.POP_GO = Obj("POP_GO", Obj("POP_HOLDER", hud, 2.8f, 23, -3).transform, 0, 0, 0, false);
		Button("CARTEL_POP_BUTTON", hub.POP_GO.transform, 0, -2, -1);
		Button("CARTEL_POP_EXIT", hub.POP_GO.transform, 3, 2, -1);
		hub.POP_TX_TITULO = Text("POP_TX_TITULO", hub.POP_GO.transform);
		hub.POP_TX_MSG = Text("POP_TX_MSG", hub.POP_GO.transform);
		hub.POP_TX_BOTON = Text("POP_TX_BOTON", hub.POP_GO.transform);
		hub.FONDO_FULL = Obj("FONDO_FULL", hud, 0, 0, 1).AddComponent<SpriteRenderer>();
		hub.FONDO_FULL.color = new Color(0, 0, 0, 0);
		Button("SLOT_LOBBY", hub.LOBBY_HUB.transform, -8, 4, 1);
		hub.S_VIP = Sprites("S_VIP", 9);
		hub.T_VIP = Sprites("T_VIP", 9);

		BuildCashier(hub, hud, c3);

		Drag drag = Single<Drag>("LOBBY");
		drag.ESCENARIO = Obj("ESCENARIO", hub.LOBBY_G.transform);
		drag.PARENT_MODULOS = Obj("PARENT_MODULOS", drag.ESCENARIO.transform);
		drag.BLOQUEADOR = blocker;
		drag.POSE_OLD = 2;
		// A 1000-pixel drag turns the drum by one room (180 degrees).
		drag.VELOCIDAD = 12.96f;
		drag.min = 1;
		drag.max = -1;
		drag.FRENO_STATIC = 0.05f;
		drag.GO_PUERTA = Objs("PUERTA", hud, 2, false);
		drag.TX_CONO = Objs("TX_CONO", hud, 4, false);
		drag.CONO_GO = Obj("CONO_GO", hud, 0, 0, 0, false);
		drag.CONO_GO_TIPO = Objs("CONO_GO_TIPO", drag.CONO_GO.transform, 2, false);
		// The drum's rooms; the hub bar's FOCUS_ROOM_n shortcuts (tagged split) turn the lobby to room n.
		drag.MODULOS = new[] { RoomRuleta(), RoomXL(), RoomMaquinas(), RoomSala(6), RoomSala(11), RoomPoker(), RoomKeno() };
		for (int i = 0; i < drag.MODULOS.Length; i++) Button("FOCUS_ROOM_" + i, hub.BOTTON.transform, -6 + 2 * i, -4.5f, 0, 1.5f, 0.8f).tag = "split";
		// The hint cone's text takes the tap that hides it; the hub bar's edges hold the new-app card and the elevator.
		Button("CONO", drag.CONO_GO.transform, -3.5f, 2.5f, 0, 4, 1.5f);
		Button("NEWAPP", hub.BOTTON.transform, 8.2f, 0, 0, 1.2f, 1.5f);
		Button("ASCENSOR", hub.BOTTON.transform, -8.2f, 0, 0, 1.2f, 1.5f);

		BuildSlot(hud);
		BuildWinParts();
		hub.MAQ_G = MaqRoot;
		Decor(hub, hud);
	}

	// The slot room: CARGAR_SALA_MAQ places the five cabinets and the lock over the ones not yet open.
	static GameObject RoomMaquinas()
	{
		GameObject room = Prefab("ROOM_MAQUINAS");
		CARGAR_SALA_MAQ sala = room.AddComponent<CARGAR_SALA_MAQ>();
		sala.PARENT = Obj("PARENT", room.transform, 0, 1.5f, 10);
		sala.MAQUINAS_PREFABS = Enumerable.Range(1, 5).Select(i => Cabinet(i.ToString("00") + "_MAQUINA", prefabs)).ToArray();
		sala.BLOQUEADOR_PREFABS = Lock();
		return room;
	}

	// A room of five slot cabinets from machine FIRST on, at the spots CARGAR_SALA_MAQ uses (raised as its PARENT is); BLOQUEO_NIVEL locks each until LEVEL reaches (ID-1)*5.
	static GameObject RoomSala(int first)
	{
		GameObject room = Prefab("ROOM_SALA_" + first.ToString("00"));
		GameObject lockPrefab = Lock();
		float[] xs = { 0, 4, 2, -2, -4 };
		for (int i = 0; i < 5; i++)
		{
			// Named as a script's clone: HUB enters machine NN by that name.
			GameObject maq = Cabinet((first + i).ToString("00") + "_MAQUINA(Clone)", room.transform, xs[i], -1.6f, i == 0 ? 11.93f : 10.05f);
			BLOQUEO_NIVEL nivel = maq.AddComponent<BLOQUEO_NIVEL>();
			nivel.NIVEL = (first + i - 1) * 5;
			nivel.PF_BLOQUEO = lockPrefab;
		}
		return room;
	}

	static GameObject Card(string name, Transform hud, params string[] buttons)
	{
		GameObject card = Obj(name, hud, 0, 0, 0, false);
		card.AddComponent<BoxCollider2D>().size = new Vector2(40, 20);
		for (int i = 0; i < buttons.Length; i++) Button(buttons[i], card.transform, i * 3 - 1.5f * (buttons.Length - 1), -3, -1, 2, 1);
		return card;
	}

	static AudioClip[] Clips(string name, int n) { return Enumerable.Range(0, n).Select(i => new AudioClip { name = name + i, length = 1 }).ToArray(); }
	static Sprite[] Sprites(string name, int n) { return Enumerable.Range(0, n).Select(i => new Sprite { name = name + i }).ToArray(); }
}
