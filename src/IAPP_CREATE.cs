/*
 * Sells coins, double XP time and the paid wheel spin through the app store. Each price point is
 * one consumable store product. A purchase waits in PENDIENTE until the store answers:
 * ProcessPurchase credits it, OnPurchaseFailed drops it.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using CodeStage.AntiCheat.ObscuredTypes;

public class IAPP_CREATE : MonoBehaviour, IStoreListener {
	/// <summary>
	/// Price points in US dollars that HUB asks for.
	/// </summary>
	int[] PRECIOS = { 1, 2, 4, 10, 20, 50, 100 };
	IStoreController TIENDA;
	string PENDIENTE, ORIGEN;
	int MONEDAS, HORAS, PUNTOS_VIP;

	void Start () {
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		foreach (int PRECIO in PRECIOS) {
			builder.AddProduct (PRODUCTO (PRECIO), ProductType.Consumable);
		}
		UnityPurchasing.Initialize (this, builder);
	}
	string PRODUCTO (int PRECIO) {
		return "tier_" + PRECIO;
	}
	/// <summary>
	/// ORIGEN "CERDITO" also empties the piggy bank once paid.
	/// </summary>
	public void COMPRA_MONEDAS (int PRECIO, int monedas, int vip, string origen) {
		COMPRAR (PRECIO, monedas, 0, vip, origen);
	}
	/// <summary>
	/// Adds HORAS of double XP after the running period, or from now when none runs.
	/// </summary>
	public void COMPRA_EXP (int PRECIO, int horas, int vip, string origen) {
		COMPRAR (PRECIO, 0, horas, vip, origen);
	}
	/// <summary>
	/// Pays for the x25 spin of the daily wheel, which starts once paid.
	/// </summary>
	public void COMPRA_RULETA (int PRECIO, int vip, string origen) {
		COMPRAR (PRECIO, 0, 0, vip, origen);
	}
	void COMPRAR (int PRECIO, int monedas, int horas, int vip, string origen) {
		if (TIENDA == null) {
			Debug.Log ("TIENDA NO DISPONIBLE");
			return;
		}
		PENDIENTE = PRODUCTO (PRECIO);
		MONEDAS = monedas;
		HORAS = horas;
		PUNTOS_VIP = vip;
		ORIGEN = origen;
		TIENDA.InitiatePurchase (PENDIENTE);
	}
	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		TIENDA = controller;
	}
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e) {
		if (e.purchasedProduct.definition.id == PENDIENTE) {
			PENDIENTE = null;
			VALUES VALUES = GameObject.Find ("VALUES").GetComponent<VALUES> ();
			switch (ORIGEN) {
			case "XP":
				VALUES.COMPROBAR_XP2 ();
				string DESDE = ObscuredPrefs.GetString ("TIME_XP2") == "null" ? ObscuredPrefs.GetString ("HOY_TIME") : ObscuredPrefs.GetString ("TIME_XP2");
				ObscuredPrefs.SetString ("TIME_XP2", System.DateTime.Parse (DESDE).AddHours (HORAS).ToString ());
				VALUES.COMPROBAR_XP2 ();
				break;
			case "RULETA":
				RULETA_CS RULETA = GameObject.Find ("RULETA").GetComponent<RULETA_CS> ();
				RULETA.StartCoroutine (RULETA.SPIN_x25 ());
				break;
			case "CERDITO":
				ObscuredPrefs.SetLong ("CERDITO", 0);
				VALUES.CHANGE_BALANCE (MONEDAS);
				break;
			default:
				VALUES.CHANGE_BALANCE (MONEDAS);
				break;
			}
			VALUES.CHANGE_VIP (PUNTOS_VIP);
		}
		return PurchaseProcessingResult.Complete;
	}
	public void OnPurchaseFailed (Product i, PurchaseFailureReason p) {
		Debug.Log ("COMPRA NO PAGADA " + i.definition.id + " " + p);
		PENDIENTE = null;
	}
}
