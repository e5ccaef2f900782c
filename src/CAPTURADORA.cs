/*
 * Each time it is turned on, shows the saved referral code as icons. Each dash-separated number picks an ICON_REF
 * material for the matching MR_CODE_REF renderer.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CAPTURADORA : MonoBehaviour
{
    public Material[] ICON_REF;
    public MeshRenderer[] MR_CODE_REF;

    void OnEnable()
    {
        // Only a 14-character code is drawn, and int.Parse throws if a part is not numeric.
        if (ObscuredPrefs.GetString("MICODEREF").Length == 14)
        {
            string[] tempCod = ObscuredPrefs.GetString("MICODEREF").Split("-"[0]);
            for (int i = 0; i < tempCod.Length; i++)
            {
                MR_CODE_REF[i].material = ICON_REF[int.Parse (tempCod[i])];
            }
             
        }
        
    }

	void Update () {
	
	}
}
