/*
 * Lock overlay whose ID the room loader sets; Start blanks its title.
 */
using UnityEngine;
using CatlikeCoding.TextBox;
using CodeStage.AntiCheat.ObscuredTypes;
public class BOQUEADOR : MonoBehaviour {

	public int ID;
	public TextBox text;

	// Use this for initialization
	void Start () {
		text.MI_SetText("TITULO",string.Empty);
	}
	
	void OnEnable () {
	
	}

	/// <summary>
	/// Same unlock rule as the loader: ID 1 is open, otherwise LEVEL must reach (ID-1)*5.
	/// </summary>
	bool BLOQUEADOS(int ID){
		if (ID==1) {
			return false;
		} else if ((ID-1)*5<=ObscuredPrefs.GetInt("LEVEL")) {
			return false;
		} else {
			return true;
		}
	}
}
