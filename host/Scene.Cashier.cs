// The hub bar's menu buttons, the achievement toast and CARTELERIA's cashier frame CARTEL[1] with the panels HUB switches in it.
using CatlikeCoding.TextBox;
using UnityEngine;

public static partial class Scene
{
	static void BuildCashier(HUB hub, Transform hud, GameObject c3)
	{
		CARTELERIA carteleria = Single<CARTELERIA>("CARTELERIA");
		carteleria.HUB_CS = hub;
		carteleria.CAMARA3D = c3;
		carteleria.TX_TICKET = Texts("TX_TICKET", carteleria.transform, 2);
		carteleria.TX_HEADER = Texts("TX_HEADER", hud, 2);
		carteleria.FONDO_NEGRO = Obj("FONDO_NEGRO", hud, 0, 0, -0.9f).AddComponent<SpriteRenderer>();
		carteleria.FONDO_NEGRO.color = new Color(0, 0, 0, 0);
		// The frame slides to local y -25.8 when open: its holder puts it over the screen there, its back catches the taps it covers.
		GameObject frame = Obj("CARTEL1", Obj("CAJERO", hud, 0.25f, 25.8f).transform, 0, 0, 0, false);
		frame.AddComponent<BoxCollider2D>().size = new Vector2(40, 20);
		carteleria.CARTEL = new[] { Obj("CARTEL0", hud, 0, 0, 0, false), frame };
		Transform f = frame.transform;
		// BACK and EXIT take turns in the same corner; the frame opens with EXIT.
		carteleria.BACK = Button("CAJERO_IRA_INICIAL", f, 8, 4.2f, -1, 1.4f, 0.8f, false).gameObject;
		carteleria.EXIT = Button("CAJERO_EXIT", f, 8, 4.2f, -1, 1.4f, 0.8f).gameObject;

		hub.PANEL_INICIAL = Panel("PANEL_INICIAL", f, "TIENDACOIN", "TIENDABOOST", "CERDITO", "VIP", "LOGROS", "AVATAR", "COUPON", "MENU", "TIENDA");
		hub.PANEL_TIENDA = Panel("PANEL_TIENDA", f, "TIENDACOIN", "TIENDABOOST", "CERDITO");
		// The coin shop's six packs in rows PACK0..5 of prices; their buttons come with the buying.
		hub.PANEL_TIENDACOIN = Panel("PANEL_TIENDACOIN", f);
		Transform shop = hub.PANEL_TIENDACOIN.transform;
		carteleria.BUYCOIN_SALE = Text("BUYCOIN_SALE", shop);
		carteleria.FREE_COIN = Obj("FREE_COIN", shop, 0, 0, 0, false);
		carteleria.BUYCOIN_T_FREE = new TextBox[6];
		carteleria.BUYCOIN_T_BASE = new TextBox[6];
		carteleria.BUYCOIN_T_COIN = new TextBox[6];
		carteleria.BUYCOIN_T_VIPMULTI = new TextBox[6];
		carteleria.BUYCOIN_T_VIP = new TextBox[6];
		carteleria.TACHADOS = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			Transform row = Obj("PACK" + i, shop, 0, 2.5f - 0.9f * i).transform;
			carteleria.BUYCOIN_T_FREE[i] = Text("BUYCOIN_T_FREE" + i, row);
			carteleria.BUYCOIN_T_BASE[i] = Text("BUYCOIN_T_BASE" + i, row);
			carteleria.TACHADOS[i] = Obj("TACHADOS" + i, row);
			carteleria.BUYCOIN_T_COIN[i] = Text("BUYCOIN_T_COIN" + i, row);
			carteleria.BUYCOIN_T_VIPMULTI[i] = Text("BUYCOIN_T_VIPMULTI" + i, row);
			carteleria.BUYCOIN_T_VIP[i] = Text("BUYCOIN_T_VIP" + i, row);
		}
		hub.PANEL_TIENDABOOST = Panel("PANEL_TIENDABOOST", f);
		hub.PANEL_FREE = Panel("PANEL_FREE", f);
		hub.TX_CERDITO = Text("TX_CERDITO", hub.PANEL_FREE.transform);
		hub.TX_CERDITO_OFFERT = Text("TX_CERDITO_OFFERT", hub.PANEL_FREE.transform);

		// Settings: the check marks 0 music, 1 vibration, 2 effects sit on their buttons and read ON when shown.
		hub.PANEL_MENU = Panel("PANEL_MENU", f);
		Transform menu = hub.PANEL_MENU.transform;
		string[] checks = { "CHECK_MUSIC", "CHECK_VIBRATION", "CHECK_EFF" };
		hub.CHECK_ON = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			hub.CHECK_ON[i] = Obj("CHECK_ON" + i, Button(checks[i], menu, -4, 2 - i, -1, 3, 0.8f).transform, 0, 0, 0, false);
			hub.CHECK_ON[i].AddComponent<TextBox>().SetText("ON");
		}
		Button("CHECK_LOW", menu, -5, -1.5f, -1, 1.8f, 0.8f);
		Button("CHECK_HIGH", menu, -3, -1.5f, -1, 1.8f, 0.8f);
		Button("CAJERO_EMAIL", menu, 4, 2, -1, 3, 0.8f);
		Button("DEBUG", menu, 4, 1, -1, 3, 0.8f);
		Button("CLOSE_APP", menu, 4, -2, -1, 3, 0.8f);

		// VIP status: tier names, points, benefits and icons, the progress bar, the card and the gold offer below VIP 2.
		hub.PANEL_VIP = Panel("PANEL_VIP", f, "VIPINFO");
		Transform vip = hub.PANEL_VIP.transform;
		hub.TX_VIP_ARR = Texts("TX_VIP_ARR", vip, 11);
		hub.BARRA_VIP = Obj("BARRA_VIP", vip);
		hub.VIP_MENU = Obj("VIP_MENU", vip).AddComponent<SpriteRenderer>();
		hub.UPGOLD = Obj("UPGOLD", vip, 0, 0, 0, false);
		hub.NOUPGOLD = Obj("NOUPGOLD", vip, 0, 0, 0, false);
		hub.TX_VIP_ARR[10].transform.parent = hub.UPGOLD.transform;
		hub.PANEL_VIPINFO = Panel("PANEL_VIPINFO", f);

		// Achievements and stats: LOGROS keeps its six rows from the start, so the counts reach it before the panel opens.
		hub.PANEL_LOGROS = Panel("PANEL_LOGROS", f);
		LOGROS logros = Single<LOGROS>("LOGROS", hud);
		logros.TX_NAME = new TextBox[6];
		logros.TX_PREMIO = new TextBox[6];
		logros.TX_PORCEN = new TextBox[6];
		for (int i = 0; i < 6; i++)
		{
			Transform row = Obj("LOGRO" + i, hub.PANEL_LOGROS.transform, 0, 2.5f - i).transform;
			logros.TX_NAME[i] = Text("TX_NAME" + i, row);
			logros.TX_PREMIO[i] = Text("TX_PREMIO" + i, row);
			logros.TX_PORCEN[i] = Text("TX_PORCEN" + i, row);
		}
		hub.TX_STATS = Text("TX_STATS", hub.PANEL_LOGROS.transform);
		// The toast slides down from above the screen; its claim button opens the achievements.
		CARTELES_HUB signs = (CARTELES_HUB)singles[typeof(CARTELES_HUB)];
		signs.GO_LOGROS = Obj("GO_LOGROS", Obj("LOGROS_TOAST", hud, 0, 6.4f, -2).transform, -7.05f, 0, 1);
		signs.TX_LOGROS_TITULO = Text("TX_LOGROS_TITULO", signs.GO_LOGROS.transform);
		signs.TX_LOGROS_SUB = Text("TX_LOGROS_SUB", signs.GO_LOGROS.transform);
		signs.CLAIM_LOGRO = Button("CLAIMLOGRO", signs.GO_LOGROS.transform, 3, 0, -1, 2, 0.8f, false).gameObject;

		// The coupon panel's parts: the icon grid and the 3 and 5 slot rows, the referral count, the message and the wait sign.
		hub.PANEL_COUPON = Panel("PANEL_COUPON", f);
		Transform coupon = hub.PANEL_COUPON.transform;
		hub.COUPON_CODES = Obj("COUPON_CODES", coupon);
		hub.MATRIZ = Obj("MATRIZ", hub.COUPON_CODES.transform);
		hub.COUPON_R3 = Obj("COUPON_R3", hub.COUPON_CODES.transform);
		hub.COUPON_R5 = Obj("COUPON_R5", hub.COUPON_CODES.transform, 0, 0, 0, false);
		hub.MR_COUPON = new MeshRenderer[8];
		for (int i = 0; i < 8; i++) hub.MR_COUPON[i] = Obj("MR_COUPON" + i, (i < 3 ? hub.COUPON_R3 : hub.COUPON_R5).transform).AddComponent<MeshRenderer>();
		hub.COUPON_REF = Obj("COUPON_REF", coupon, 0, 0, 0, false);
		hub.TX_COUPON_REFERIDOS = Text("TX_COUPON_REFERIDOS", hub.COUPON_REF.transform);
		hub.TX_COUPON_REFERIDOS_COIN = Text("TX_COUPON_REFERIDOS_COIN", hub.COUPON_REF.transform);
		hub.COUPON_MENSAJE = Obj("COUPON_MENSAJE", coupon, 0, 0, 0, false);
		hub.TX_COUPON_ERROR = Text("TX_COUPON_ERROR", hub.COUPON_MENSAJE.transform);
		hub.YIELD = Obj("YIELD", coupon, 0, 0, 0, false);

		// Avatars: CARTELERIA adds AVATAR_2..36 and MARCO_1..18 from the prefab; the first tile is the Facebook picture.
		hub.PANEL_AVATAR = Panel("PANEL_AVATAR", f, "MARCO");
		carteleria.PARENT_AVATAR = Obj("PARENT_AVATAR", hub.PANEL_AVATAR.transform, -2.5f, 1.5f, -1);
		carteleria.PREF_AVATAR = Prefab("AVATAR");
		carteleria.PREF_AVATAR.AddComponent<SpriteRenderer>();
		carteleria.PREF_AVATAR.AddComponent<BoxCollider2D>();
		carteleria.PREF_AVATAR.tag = "split";
		GameObject facebook = Button("AVATAR_1", carteleria.PARENT_AVATAR.transform, 0, 0).gameObject;
		facebook.AddComponent<SpriteRenderer>();
		facebook.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		facebook.tag = "split";
		hub.PANEL_MARCO = Panel("PANEL_MARCO", f);
		carteleria.PARENT_MARCOS = Obj("PARENT_MARCOS", hub.PANEL_MARCO.transform, 0, 0, -1);
		hub.PANEL_CONECTAR = Panel("PANEL_CONECTAR", f);
		hub.PANEL_ACTIVO = Panel("PANEL_ACTIVO", f);

		// The hub bar around the room shortcuts: the avatar and VIP card (with their sprites), boost, shop and menu along the top,
		// VIP, piggy bank and free coins in the bottom corners. The VIP card pop-up's benefits button opens the VIP panel.
		Transform bar = hub.BOTTON.transform;
		carteleria.HEADER_AVATAR = Button("IR_AVATAR", bar, -8.1f, 4.4f, 0, 1.4f, 0.8f).gameObject.AddComponent<SpriteRenderer>();
		hub.TARJETA = Button("TARJETA_VIP", bar, -6.5f, 4.4f, 0, 1.4f, 0.8f).gameObject.AddComponent<SpriteRenderer>();
		Button("HUB_XPBOOST", bar, 4.9f, 4.4f, 0, 1.4f, 0.8f);
		Button("HUB_BUY", bar, 6.5f, 4.4f, 0, 1.4f, 0.8f);
		Button("HUB_MENU", bar, 8.1f, 4.4f, 0, 1.4f, 0.8f);
		Button("HUB_VIP", bar, -8.1f, -4.5f, 0, 1.4f, 0.8f);
		Button("HUB_CERDO", bar, 8.1f, -4.5f, 0, 1.4f, 0.8f);
		Button("FREECOINS", bar, 8.1f, -3.6f, 0, 1.4f, 0.8f);
		Button("VIP_BENEFITS", hub.VIP_FULL.transform, 3, -3, -1, 2, 1);
		BuildShop(hub, carteleria);
	}

	// A panel of the cashier frame, closed, with its CAJERO_IRA_<to> buttons in rows of three.
	static GameObject Panel(string name, Transform frame, params string[] to)
	{
		GameObject panel = Obj(name, frame, 0, 0, 0, false);
		for (int i = 0; i < to.Length; i++) Button("CAJERO_IRA_" + to[i], panel.transform, 4 * (i % 3) - 4, -3 + 1.5f * ((to.Length - 1) / 3 - i / 3), -1, 3, 1.2f);
		return panel;
	}
}
