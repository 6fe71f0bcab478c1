/*
 * Starts the Vungle SDK in Start, passing the app ID and the placement IDs taken from the
 * placements dictionary. It then hooks SDK events that log progress and record whether each
 * placement is playable. Another component can play the first placement on request.
 */
using UnityEngine;
using System.Collections.Generic;

public class VungleAds : MonoBehaviour {

    public string androidAppID = "VUNGLE_APP_ID_PLACEHOLDER";


    /// <summary>
    /// The keys are the placement IDs handed to Vungle.init. Each value starts as false and is
    /// updated by adPlayableEvent.
    /// </summary>
    private Dictionary<string, bool> placements = new Dictionary<string, bool>
    {
         {"DEFAULT52538", false},

   
    
    };

    private List<string> placementIdList;



    
    void Start()
{
        
        VungleIntilization();

}






    
    void Update() {
	
	}

    public void onPlayPlacement1()
    {
        // This depends on Start having filled placementIdList, and index 0 is the one entry taken
        // from the dictionary.
        Vungle.playAd(placementIdList[0]);
    }



    //以下為 Vungle SDK 內容

    void VungleIntilization()
    {

        Debug.Log("Initializing the Vungle SDK");

        // 綁定Android App ID

        string[] placementsArray = new string[placements.Keys.Count];
        // The keys are copied once into an array, so the same IDs feed both Vungle.init and
        // placementIdList.
        placements.Keys.CopyTo(placementsArray, 0);
        placementIdList = new List<string>(placementsArray);

        Vungle.init(androidAppID, placementsArray);

        // 初始化廣告事件

        initializeEventHandlers();
    }



    /// <summary>
    /// Handlers are added with +=, so each call adds another set; VungleIntilization calls this
    /// once.
    /// </summary>
    void initializeEventHandlers()
    {

        //播放開始

        Vungle.onAdStartedEvent += (placementID) => {
            Debug.Log("Ad " + placementID + " is starting!  Pause your game  animation or sound here.");
        };


        //播放完成

        Vungle.onAdFinishedEvent += (placementID, args) => {
            Debug.Log("Ad finished - placementID " + placementID + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);
        };

        //廣告狀態資訊

        Vungle.adPlayableEvent += (placementID, adPlayable) => {

            Debug.Log("Ad's playable state has been changed! placementID " + placementID + ". Now: " + adPlayable);

            // Indexer assignment adds a new entry if the SDK reports an ID that is not already in
            // the dictionary.
            placements[placementID] = adPlayable;
        };


        //記錄

        Vungle.onLogEvent += (log) => {
            Debug.Log("Log: " + log);
        };

        //Vungle SDK是否初始成功

        Vungle.onInitializeEvent += () => {
            Debug.Log("SDK initialized");
        };

    }



}
