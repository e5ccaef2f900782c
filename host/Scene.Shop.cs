// The buying, codes and account buttons in the cashier frame's panels: coin packs, boosts, the piggy bank and gold pack, the coupon
// and referral panel with its icons, the capture camera that draws my code, the connect and activation panels and the header's connect button.
using System.Linq;
using CatlikeCoding.TextBox;
using UnityEngine;

public static partial class Scene
{
	static void BuildShop(HUB hub, CARTELERIA carteleria)
	{
		// TIER_n buys the pack shown in row PACK(n-1); the tagged TIER_n_BD in the shop's first panel are ordered through the server.
		for (int i = 0; i < 6; i++)
		{
			Button("TIER_" + (i + 1), hub.PANEL_TIENDACOIN.transform.Find("PACK" + i), 6, 0, -1, 2, 0.8f);
			Button("TIER_" + (i + 1) + "_BD", hub.PANEL_TIENDA.transform, 3 * i - 7.5f, 1.5f, -1, 2.6f, 0.8f).tag = "split";
		}
		for (int i = 1; i <= 3; i++) Button("CAJERO_XP" + i, hub.PANEL_TIENDABOOST.transform, 4 * i - 8, 0, -1, 3, 1.2f);
		Button("CAJERO_PACK_VIP", hub.UPGOLD.transform, 0, -3, -1, 3, 1);
		Button("CAJERO_BUY_CERDITO", hub.PANEL_FREE.transform, 0, -3, -1, 3, 1);

		// Coupons and referral codes are typed with sixteen icons; the code's icons fill the slot rows with the icon's material.
		Material[] icons = Enumerable.Range(0, 16).Select(i => new Material { name = "ICON_" + i }).ToArray();
		for (int i = 0; i < icons.Length; i++)
		{
			BoxCollider2D icon = Button("ICON_" + i, hub.MATRIZ.transform, 1.5f * (i % 8) - 5.25f, 2 - 1.2f * (i / 8), -1, 1.2f, 1);
			icon.tag = "split";
			icon.gameObject.AddComponent<MeshRenderer>().material = icons[i];
		}
		Button("COUPON_RESET", hub.MATRIZ.transform, -2, -0.8f, -1, 2.6f, 0.8f);
		Button("COUPON_CHECK", hub.MATRIZ.transform, 2, -0.8f, -1, 2.6f, 0.8f);
		Button("COUPON_BACK", hub.COUPON_MENSAJE.transform, 0, -1.5f, -1, 2.6f, 0.8f);
		Button("COUPON_BACK", hub.COUPON_REF.transform, 0, -1.5f, -1, 2.6f, 0.8f);
		string[] row = { "P_COUPON", "P_REFERIDOS", "COUPON_REF", "COUPON_CHECK_REF", "COUPON_SHARE" };
		for (int i = 0; i < row.Length; i++) Button(row[i], hub.PANEL_COUPON.transform, 3 * i - 6, -3.2f, -1, 2.6f, 0.8f);
		Button("COUPON_URL", hub.PANEL_COUPON.transform, -6, 3.5f, -1, 2.6f, 0.8f);

		// The capture camera renders my code's five icons into its texture for the shared picture; it is on only while capturing.
		GameObject capture = Obj("CAPTURADORA", hub.transform, 0, 0, 0, false);
		hub.CAPTURADORA = capture.AddComponent<Camera>();
		hub.CAPTURADORA.targetTexture = new RenderTexture(Screen.height, Screen.height, 24);
		CAPTURADORA code = capture.AddComponent<CAPTURADORA>();
		code.ICON_REF = icons;
		code.MR_CODE_REF = Many("MR_CODE_REF", capture.transform, 5, (s, p) => Obj(s, p).AddComponent<MeshRenderer>());

		// Sign-in: the connect panel's two ways in, the guest's connect buttons (header and first panel), the activation button.
		// Only these lead out of the connect and activation panels: their backs cover the frame's corner.
		Button("CONECTAR_FONDO", hub.PANEL_CONECTAR.transform, 0, 0, -1.5f, 40, 20);
		Button("ACTIVO_FONDO", hub.PANEL_ACTIVO.transform, 0, 0, -1.5f, 40, 20);
		Button("LOGIN_FACEBOOK", hub.PANEL_CONECTAR.transform, -3, 0, -2, 4, 1.2f);
		Button("LOGIN_INVITADO", hub.PANEL_CONECTAR.transform, 3, 0, -2, 4, 1.2f);
		// The panel's one comes first, so that a tap by name reaches it while the frame covers the header.
		carteleria.LOGIN2 = Button("CAJERO_IRA_CONECTAR2", hub.PANEL_INICIAL.transform, 0, 2.5f, -1, 4, 1).gameObject;
		carteleria.LOGIN = Button("CAJERO_IRA_CONECTAR2", hub.BOTTON.transform, -4.9f, 4.4f, 0, 1.4f, 0.8f).gameObject;
		Text("TX_ACTIVO", hub.PANEL_ACTIVO.transform).SetText("THIS ACCOUNT IS PLAYING ON ANOTHER DEVICE");
		Button("DEVICE_ACTIVAR", hub.PANEL_ACTIVO.transform, 0, -2, -2, 4, 1.2f);
	}
}
