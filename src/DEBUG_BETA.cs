/*
 * Beta testing: the DEBUG button writes the player's main saved values to a text file in the
 * persistent data folder and to the log, for a tester to attach to a report.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DEBUG_BETA : MonoBehaviour {
	public void CAPTURAR () {
		string TEXTO = "USER_ID: " + ObscuredPrefs.GetString ("USER_ID")
			+ "\nHOY_TIME: " + ObscuredPrefs.GetString ("HOY_TIME")
			+ "\nBALANCE: " + ObscuredPrefs.GetLong ("BALANCE")
			+ "\nLEVEL: " + ObscuredPrefs.GetInt ("LEVEL") + " EXP: " + ObscuredPrefs.GetLong ("EXP")
			+ "\nVIP: " + ObscuredPrefs.GetInt ("VIP") + " EXP_VIP: " + ObscuredPrefs.GetInt ("EXP_VIP")
			+ "\nSESION: " + ObscuredPrefs.GetInt ("SESION") + " TIMEPLAY: " + ObscuredPrefs.GetInt ("TIMEPLAY");
		string RUTA = System.IO.Path.Combine (Application.persistentDataPath, "DEBUG_" + System.DateTime.Now.ToString ("yyyyMMdd_HHmmss") + ".txt");
		System.IO.File.WriteAllText (RUTA, TEXTO);
		Debug.Log ("CAPTURAR " + RUTA + "\n" + TEXTO);
	}
}
