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

		GameObject c2 = Obj("2D_CAMERA", null, 0, 0, -10);
		c2.tag = "MainCamera";
		Camera2D = c2.AddComponent<Camera>();
		Camera2D.orthographic = true;
		Camera2D.depth = 1;
		GameObject c3 = Obj("3D_CAMERA");
		c3.transform.localEulerAngles = new Vector3(0, 180, 0);
		Camera3D = c3.AddComponent<Camera>();
		Transform hud = Obj("HUD").transform;

		Single<TIMEAPP>("TIMESCALE");
		SONIDO sonido = Single<SONIDO>("SONIDO");
		sonido.SONIDOS = Clips("SONIDO", 78);
		sonido.SPINS = Clips("SPIN", 22);
		sonido.MUSICA = Clips("MUSICA", 5);
		sonido.OIDO = Obj("OIDO", sonido.transform);
		Single<CARTEL_INGAME>("CARTEL_INGAME");
		Single<ADS_MEDIA>("ADS_MEDIA");
		TOURNAMENT torneo = Single<TOURNAMENT>("TOURNAMENT");
		torneo.TX_INFO = Texts("TX_INFO", torneo.transform, 5);
		torneo.TX_START = Texts("TX_START", torneo.transform, 2);
		torneo.TX_NEXT_TORNEO = Texts("TX_NEXT_TORNEO", torneo.transform, 6);
		Transform tabla = Obj("TABLA", torneo.transform, 0, 0, 0, false).transform;
		torneo.TX_POSITION = Texts("TX_POSITION", tabla, 5);
		torneo.TX_PRIZE = Texts("TX_PRIZE", tabla, 5);
		torneo.TX_NAME = Texts("TX_NAME", tabla, 5);
		torneo.TX_PUNTOS = Texts("TX_PUNTOS", tabla, 5);
		torneo.SR_AVATAR = Many("SR_AVATAR", tabla, 5, (n, p) => Obj(n, p).AddComponent<SpriteRenderer>());
		torneo.SR_MARCO = Many("SR_MARCO", tabla, 5, (n, p) => Obj(n, p).AddComponent<SpriteRenderer>());
		Single<CARTELES_HUB>("CARTELES_HUB");
		Single<ANI_MONEDAS>("ANIMAR_MONEDAS");

		HUB hub = Single<HUB>("SCRIPT");
		hub.MODO_POP = "null";
		hub.C_HUB = hub.C_SLOT = Camera2D;
		hub.C_3D = hub.C_3D2 = Camera3D;
		hub.GO_3D = c3;
		GameObject blocker = Button("BLOQUEADOR", hud, 0, 0, -0.5f, 40, 20, false).gameObject;
		hub.BLOQUEADOR = blocker;
		hub.BLOQUEADOR_FULL = Button("BLOQUEADOR_FULL", hud, 0, 0, -0.5f, 40, 20, false).gameObject;
		hub.LOBBY_G = Obj("LOBBY_G");
		hub.LOBBY_HUB = Obj("LOBBY_HUB", hud, 0, 0, 0, false);
		hub.BOTTON = Obj("BOTTON", hud);
		hub.WELCOME_FULL = Obj("WELCOME_FULL", hud, 0, 0, -3, false);
		Button("WELCOME_FREE", hub.WELCOME_FULL.transform, 0, -2, -1);
		hub.XL_FULL = Obj("XL_FULL", hud, 0, 0, -3, false);
		Button("FULL_XL", hub.XL_FULL.transform, -2, -2, -1);
		Button("EXIT_XL", hub.XL_FULL.transform, 2, -2, -1);
		hub.POP_GO = Obj("POP_GO", hud, 0, 0, -3, false);
		Button("CARTEL_POP_BUTTON", hub.POP_GO.transform, 0, -2, -1);
		Button("CARTEL_POP_EXIT", hub.POP_GO.transform, 3, 2, -1);
		hub.POP_TX_TITULO = Text("POP_TX_TITULO", hub.POP_GO.transform);
		hub.POP_TX_MSG = Text("POP_TX_MSG", hub.POP_GO.transform);
		hub.POP_TX_BOTON = Text("POP_TX_BOTON", hub.POP_GO.transform);
		hub.FONDO_FULL = Obj("FONDO_FULL", hud, 0, 0, 1).AddComponent<SpriteRenderer>();
		hub.FONDO_FULL.color = new Color(0, 0, 0, 0);
		Button("SLOT_LOBBY", hub.LOBBY_HUB.transform, -8, 4);
		hub.TX_VIP_ARR = Texts("TX_VIP_ARR", hub.transform, 11);
		hub.CHECK_ON = Objs("CHECK_ON", hub.transform, 3);
		hub.MR_COUPON = Many("MR_COUPON", hub.transform, 8, (s, p) => Obj(s, p).AddComponent<MeshRenderer>());
		hub.S_VIP = Sprites("S_VIP", 9);
		hub.T_VIP = Sprites("T_VIP", 9);

		CARTELERIA carteleria = Single<CARTELERIA>("CARTELERIA");
		carteleria.HUB_CS = hub;
		carteleria.CAMARA3D = c3;
		carteleria.CARTEL = Objs("CARTEL", hud, 2, false);
		carteleria.TX_TICKET = Texts("TX_TICKET", carteleria.transform, 2);
		carteleria.TX_HEADER = Texts("TX_HEADER", hud, 2);
		carteleria.BACK = Button("CAJERO_IRA_INICIAL", hud, 6, 4, -1, 1, 1, false).gameObject;
		carteleria.EXIT = Button("CAJERO_EXIT", hud, 8, 4, -1, 1, 1, false).gameObject;
		carteleria.PREF_AVATAR = Prefab("AVATAR");
		carteleria.PREF_AVATAR.AddComponent<SpriteRenderer>();
		carteleria.PARENT_AVATAR = Obj("PARENT_AVATAR", carteleria.transform);
		carteleria.PARENT_MARCOS = Obj("PARENT_MARCOS", carteleria.transform);
		carteleria.BUYCOIN_T_FREE = Texts("BUYCOIN_T_FREE", carteleria.transform, 6);
		carteleria.BUYCOIN_T_BASE = Texts("BUYCOIN_T_BASE", carteleria.transform, 6);
		carteleria.BUYCOIN_T_COIN = Texts("BUYCOIN_T_COIN", carteleria.transform, 6);
		carteleria.BUYCOIN_T_VIPMULTI = Texts("BUYCOIN_T_VIPMULTI", carteleria.transform, 6);
		carteleria.BUYCOIN_T_VIP = Texts("BUYCOIN_T_VIP", carteleria.transform, 6);
		carteleria.TACHADOS = Objs("TACHADOS", carteleria.transform, 6);

		Drag drag = Single<Drag>("LOBBY");
		drag.ESCENARIO = Obj("ESCENARIO", hub.LOBBY_G.transform);
		drag.PARENT_MODULOS = Obj("PARENT_MODULOS", drag.ESCENARIO.transform);
		drag.BLOQUEADOR = blocker;
		drag.POSE_OLD = 2;
		drag.VELOCIDAD = 0.05f;
		drag.min = 1;
		drag.max = -1;
		drag.FRENO_STATIC = 0.05f;
		drag.GO_PUERTA = Objs("PUERTA", hud, 2, false);
		drag.TX_CONO = Objs("TX_CONO", hud, 4, false);
		drag.CONO_GO = Obj("CONO_GO", hud, 0, 0, 0, false);
		drag.CONO_GO_TIPO = Objs("CONO_GO_TIPO", drag.CONO_GO.transform, 2, false);
		drag.MODULOS = new[] { RoomRuleta(), RoomXL(), RoomMaquinas() };

		BuildSlot(hud);
	}

	// The slot room: CARGAR_SALA_MAQ places the five cabinets and the lock over the ones not yet open.
	static GameObject RoomMaquinas()
	{
		GameObject room = Prefab("ROOM_MAQUINAS");
		CARGAR_SALA_MAQ sala = room.AddComponent<CARGAR_SALA_MAQ>();
		sala.PARENT = Obj("PARENT", room.transform, 0, 0, 10);
		sala.MAQUINAS_PREFABS = Enumerable.Range(1, 5).Select(i =>
		{
			GameObject maq = Prefab(i.ToString("00") + "_MAQUINA");
			maq.AddComponent<BoxCollider>().size = new Vector3(1.6f, 3, 1);
			return maq;
		}).ToArray();
		sala.BLOQUEADOR_PREFABS = Prefab("BLOQUEO");
		sala.BLOQUEADOR_PREFABS.AddComponent<BoxCollider>().size = new Vector3(1.8f, 3.2f, 1.2f);
		BOQUEADOR lockText = sala.BLOQUEADOR_PREFABS.AddComponent<BOQUEADOR>();
		lockText.text = Text("TX_BLOQUEO", sala.BLOQUEADOR_PREFABS.transform);
		return room;
	}

	static AudioClip[] Clips(string name, int n) { return Enumerable.Range(0, n).Select(i => new AudioClip { name = name + i, length = 1 }).ToArray(); }
	static Sprite[] Sprites(string name, int n) { return Enumerable.Range(0, n).Select(i => new Sprite { name = name + i }).ToArray(); }
}
