/*
 * Wraps the Heyzap ads SDK in one Unity object that persists across scenes. It starts the SDK with
 * the inspector-set key, fetches interstitial, video and incentivized ads, and registers display
 * callbacks. Awake keeps the first instance and destroys later copies, and Start then initializes
 * the SDK. Each public show method tries the three ad types in its own order and shows the first
 * one available. If none is available, it reruns initialization, which fetches again so a later
 * call can succeed.
 */
using UnityEngine;

public class HEYZAPADS : MonoBehaviour
{
    //外部 Key
    public string HeyzapKey;

    //實體化 class

    public static HEYZAPADS Instance;

    //實體化實例

    void InstantiateController()
    {
        // The first instance to wake becomes the shared one and is kept through scene loads.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != Instance)
        {
            // This destroys the whole GameObject, not just this component, so a copy placed in
            // another scene is removed along with anything else attached to it.
            Destroy(gameObject);
        }
    }




    void Awake()
    {
        InstantiateController();
    }

    //初始獨立Sdk

    void Start()
    {

        IntilizeHeyZap();

    }


    void Update()
    {
    


    }

    public void _ADShowHeyzapinteritilail()
    {

        // The order is interstitial, then video, then incentivized; for example, if only a video
        // has been fetched, the video plays.
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {


            Heyzap.HZInterstitialAd.Show();


        }

        else if (Heyzap.HZVideoAd.IsAvailable())
        {

            Heyzap.HZVideoAd.Show();

        }
        else if (Heyzap.HZIncentivizedAd.IsAvailable())
        {

            Heyzap.HZIncentivizedAd.Show();

        }

        else
        {

            // Nothing is shown on this call; the SDK is restarted and all types are fetched again
            // for the next attempt.
            IntilizeHeyZap();


        }
    }



    //heyzap videospingle

    public void _ADShowhyzapVidio()
    {
        // The order is video, then interstitial, then incentivized.
        if (Heyzap.HZVideoAd.IsAvailable())
        {

            Heyzap.HZVideoAd.Show();

        }
        else if (Heyzap.HZInterstitialAd.IsAvailable())
        {

            Heyzap.HZInterstitialAd.Show();

        }
        else if (Heyzap.HZIncentivizedAd.IsAvailable())
        {

            Heyzap.HZIncentivizedAd.Show();

        }
        else
        {

            IntilizeHeyZap();


        }

    }

    //HZIncentivizedAd.

    public void _ADShowHZIncentivizedAd()
    {
        // The order is incentivized, then video, then interstitial.
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {

            Heyzap.HZIncentivizedAd.Show();

        }
        else if (Heyzap.HZVideoAd.IsAvailable())
        {

            Heyzap.HZVideoAd.Show();

        }
        else if (Heyzap.HZInterstitialAd.IsAvailable())
        {

            Heyzap.HZInterstitialAd.Show();

        }
        else
        {

            IntilizeHeyZap();


        }

    }

    public void SDKTEST()
    {

        Debug.Log("heyap sdk");
        // This opens the SDK's mediation test suite for checking ad network setup.
        Heyzap.HeyzapAds.ShowMediationTestSuite();

    }



    public void IntilizeHeyZap()
    {
        // 初始化SDK

        Heyzap.HeyzapAds.Start(HeyzapKey, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);

        // 須放在Start呼叫之後

        Heyzap.HeyzapAds.HideDebugLogs();

        // Interstitial 插頁廣告需依據廣告平台適當做Fetch


        Heyzap.HZInterstitialAd.Fetch();
        Heyzap.HZVideoAd.Fetch();
        Heyzap.HZIncentivizedAd.Fetch();

        Heyzap.HZVideoAd.Fetch();

        // 廣告回饋


        if (bannerListener == null)
        {
            // Each delegate is created once and held in a static field, so repeated calls to
            // IntilizeHeyZap register the same instance.
            bannerListener = new Heyzap.HZBannerAd.AdDisplayListener(adBannerDisplayListener);
        }
        Heyzap.HZBannerAd.SetDisplayListener(bannerListener);

        //插頁式廣告。 激勵廣告。 視頻廣告。


        if (interstitialListener == null)
        {
            interstitialListener = new Heyzap.HZInterstitialAd.AdDisplayListener(adInterstitialDisplayListener);
        }
        Heyzap.HZInterstitialAd.SetDisplayListener(interstitialListener);

        if (incentivizedListener == null)
        {
            incentivizedListener = new Heyzap.HZIncentivizedAd.AdDisplayListener(adIncentivizedDisplayListener);
        }
        Heyzap.HZIncentivizedAd.SetDisplayListener(incentivizedListener);

        if (videoListener == null)
        {
            videoListener = new Heyzap.HZVideoAd.AdDisplayListener(handleVideoCompletion);
        }
        Heyzap.HZVideoAd.SetDisplayListener(videoListener);

    }


    private static Heyzap.HZBannerAd.AdDisplayListener bannerListener;

    private static Heyzap.HZInterstitialAd.AdDisplayListener interstitialListener;

    private static Heyzap.HZIncentivizedAd.AdDisplayListener incentivizedListener;

    private static Heyzap.HZVideoAd.AdDisplayListener videoListener;

    // Banner
    private static void adBannerDisplayListener(string adState, string adTag)
    {

        // When a banner reports "loaded", its current on-screen dimensions are read into
        // bannerRect.
        if (adState == "loaded")
        {
            Rect bannerRect;
            Heyzap.HZBannerAd.GetCurrentBannerDimensions(out bannerRect);


        }
    }





    private static void adInterstitialDisplayListener(string adState, string adTag)
    {
    }


    // 插頁式廣告。 激勵廣告。 視頻廣告。
    private static void adIncentivizedDisplayListener(string adState, string adTag)
    {
    }

    private static void handleVideoCompletion(string adState, string adTag)
    {
    }




}
