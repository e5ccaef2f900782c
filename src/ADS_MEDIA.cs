/*
 * Shows Unity Ads rewarded videos and pays coins when one is watched to the end. Start finds the
 * VALUES component and begins a polling coroutine that checks once a second whether the
 * rewardedVideo placement is ready, then sets VIDEOCARGADO. mostrarvideo stores the reward type
 * and amount in V_TIPO and V_CANTIDAD before showing the ad. HandleShowResult reads those fields
 * back when the ad reports its result, and a finished "COIN" reward hands the amount to HUB and
 * opens a collect popup. Each mostrarvideo call also increments a persisted ad counter in
 * ObscuredPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;

public class ADS_MEDIA : MonoBehaviour
{
    public HUB HUB;

    public bool VIDEOCARGADO;


    string V_TIPO;
    int V_CANTIDAD;
    VALUES VALUES;
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            // Game time is frozen while the ad plays; HandleShowResult sets it back to 1 whatever
            // the result.
            Time.timeScale = 0;

        }
    }

    //rewardedVideo
    void HandleShowResult(ShowResult result)
    {
        // Runs for every result, including skipped and failed, so the game always resumes after
        // ShowRewardedAd paused it.
        Time.timeScale = 1;

        switch (result)
        {
          
            case ShowResult.Finished:
                {
                    Debug.Log("The ad was successfully shown.");
               
                        // Only a "COIN" reward is paid out here; any other V_TIPO value logs
                        // success and grants nothing.
                        if (V_TIPO == "COIN")
                        {

                            HUB.WIN_VIDEO_PENDIENTE = V_CANTIDAD;
                            // N0 adds group separators, e.g. 2500 appears as "2,500" under an
                            // English culture.
                            StartCoroutine(HUB.CARGAR_POP("WIN_COINS", "WIN COINS", "HERE IS YOUR REWARD. COLLECT IT NOW AND KEEP PLAYING!\n" + V_CANTIDAD.ToString("N0") + " <ICON>A</ICON>", "COLLECT", false, false));


                        }
                      
                      

                   
                }
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        VALUES = GameObject.Find("VALUES").GetComponent<VALUES>();
        StartCoroutine(comprobante());
    }
    public void mostrarvideo(string TIPO,int CANTIDAD)
    {

        // Stored before Show because HandleShowResult runs later as the callback and needs these
        // to know what to grant.
        V_TIPO = TIPO;
        V_CANTIDAD = CANTIDAD;
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
       
        // Counts the request, not the completion, so the counter also rises when the ad is later
        // skipped or fails.
        ObscuredPrefs.SetInt("ANUNCIOS", ObscuredPrefs.GetInt("ANUNCIOS") + 1);
        Debug.Log("anuncios vistos:" + ObscuredPrefs.GetInt("ANUNCIOS"));
    }
    IEnumerator comprobante()
    {
        yield return new WaitForSeconds(1);

        // Reschedules itself every second until the placement is ready; VIDEOCARGADO is then set
        // true and is not reset here.
        if (Advertisement.IsReady("rewardedVideo"))
        {
           
            VIDEOCARGADO = true;
        }

        else
            StartCoroutine(comprobante());

    }
}
