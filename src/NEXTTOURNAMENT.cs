/*
 * The next two tournaments and the special one, as names and seconds until they start. CONECT_BD
 * fills them from the server; Update counts them down once a second, stopping at zero.
 */
using UnityEngine;

public class NEXTTOURNAMENT : MonoBehaviour {
	public string NEXT_T_NAME1, NEXT_T_NAME2, SPECIAL_T_NAME;
	public int NEXT_T_TIME1, NEXT_T_TIME2, SPECIAL_T_TIME;
	float FRACCION = 0f;

	void Update () {
		FRACCION += Time.deltaTime;
		while (FRACCION >= 1f) {
			FRACCION -= 1f;
			if (NEXT_T_TIME1 > 0) NEXT_T_TIME1--;
			if (NEXT_T_TIME2 > 0) NEXT_T_TIME2--;
			if (SPECIAL_T_TIME > 0) SPECIAL_T_TIME--;
		}
	}
	/// <summary>
	/// Hours keep counting past a day, so 90061 seconds show as "25:01:01".
	/// </summary>
	public string TIEMPO (int segundos) {
		System.TimeSpan t = System.TimeSpan.FromSeconds (segundos);
		return string.Format ("{0:D2}:{1:D2}:{2:D2}", (int)t.TotalHours, t.Minutes, t.Seconds);
	}
}
