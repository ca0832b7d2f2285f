/*
 * Wraps four ad networks (Unity Ads, Vungle, AdColony and Tapjoy) behind one component. Setup
 * methods register each SDK and its callbacks, and showAds plays from the first network that
 * reports an ad ready. If none is ready, showAds does nothing. Vungle readiness is cached in a
 * field that the SDK's playable event updates, while Unity Ads and AdColony are queried live at
 * each call. Tapjoy keeps one placement in field p, which the callbacks re-request after each
 * success or dismissal.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using TapjoyUnity;

public class AdManager : MonoBehaviour {
    /// <summary>
    /// Current Tapjoy placement; null until setTapJoy runs, so the Tapjoy readiness and show
    /// methods need setTapJoy called first.
    /// </summary>
    private TJPlacement p = null;

    private bool startTapJoy = false;

    /// <summary>
    /// Written only by the Vungle adPlayableEvent handler, so it stays false until Vungle first
    /// reports an ad.
    /// </summary>
    private bool isVungleAvailable = false;

    private int ad;
    
    [SerializeField]
    bool enableTestMode = false;

    [SerializeField]
    string iosGameId = "IOS_GAME_ID";
    
    [SerializeField]
    string androidGameId = "ANDROID_GAME_ID";

    [SerializeField]
    string adcolonyZoneId = "ADCOLONY_ZONE_ID";

    /// <summary>
    /// Order is Unity Ads, then Vungle, then AdColony: if Unity Ads is not ready but Vungle and
    /// AdColony both are, only Vungle plays.
    /// </summary>
    public void showAds() {

        if (isUnityEnabled()) {
            showUnity();
        }
        else if (isVungleReady()) {
            showVungle();
        }
        else if (isAdColonyReady()) {
            showAdColony();
        }
    }
	/*
	 * Vungle
 	 */
     public void setVungle() {
        Vungle.init("VUNGLE_ANDROID_APP_ID","VUNGLE_IOS_APP_ID","VUNGLE_WINDOWS_APP_ID");

        // The handler mirrors the SDK's flag into isVungleAvailable; calling setVungle again
        // subscribes another identical handler.
        Vungle.adPlayableEvent += (isAdAvailable) =>
        {
            if(isAdAvailable) {
                isVungleAvailable = true;
            } else {
                isVungleAvailable = false;
            }
        };        
     }

     public bool isVungleReady() {
         return isVungleAvailable;
         
     }

     public void showVungle() {
         Vungle.playAd(false,string.Empty,6);
     }
     
     /// <summary>
     /// Unity calls this when the app goes to or returns from the background, and the state is
     /// forwarded so the Vungle SDK can pause and resume with it.
     /// </summary>
     private void OnApplicationPause(bool pauseStatus) {
        if(pauseStatus) {
            Vungle.onPause();
        } else {
            Vungle.onResume();
        }
     }
    
	/*
	 * TapJoy
	 */
    public void setTapJoy() {
        // The events below are static and fire for every placement, but the handlers act on field
        // p rather than on the placement argument they receive.
        p = TJPlacement.CreatePlacement ("Launch");
        TJPlacement.OnRequestSuccess += PlacementRequestSuccess;
        TJPlacement.OnRequestFailure += PlacementRequestFailure;
        TJPlacement.OnContentShow += PlacementContentShow;
        TJPlacement.OnContentDismiss += PlacementContentDismiss;
        // Set only here and never cleared; isTapJoyStarted reports it.
        startTapJoy = true;
    }

	/*
	 * Unity Ads
	 */
	public void setUnity() {
         // Reads androidGameId. The checks below return early with a log line on an empty ID, an
         // unsupported platform or an earlier initialization, so a repeated call only logs.
         string gameId = androidGameId;
 
         if (string.IsNullOrEmpty(gameId))
         {
             Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
             return;
         }
 
         if (!Advertisement.isSupported)
         {
             Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
             return;
         }
 
         if (Advertisement.isInitialized)
         {
             Debug.Log("Unity Ads is already initialized.");
             return;
         }
 
         Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, (enableTestMode) ? "enabled" : "disabled"));
         Advertisement.Initialize(gameId, enableTestMode);
     }
     
     public void showUnity() {
        Advertisement.Show();
     }
     
     public bool isUnityEnabled() {
         // Asks Unity Ads whether its default placement has an ad loaded, so the answer can change
         // between calls.
         if(Advertisement.IsReady()) {
             return true;
         } else {
             return false;
         }
     }
     
     void Start() {
     }

     void Update() {
     }

     public bool isTapJoyStarted() {
         return startTapJoy;
     }
     public bool isTapJoyConnected () {
        if(Tapjoy.IsConnected) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Dereferences p, so setTapJoy must have run first.
    /// </summary>
    public bool isTapJoyContentsReady() {
        if (p.IsContentReady()) {
             return true;
         } else {
             return false;
         }
    }

    public void showTapJoy () {
        p.ShowContent();
    }
    
    public void PlacementRequestSuccess( TJPlacement placement ) {
        p.RequestContent();
    }
    
    /// <summary>
    /// Replaces p with a new "AppLaunch" placement; no content request is made for it here.
    /// </summary>
    public void PlacementRequestFailure( TJPlacement placement, string error ) {
        p = TJPlacement.CreatePlacement ("AppLaunch");
    }

    public void PlacementContentShow( TJPlacement placement ) {
    }

    /// <summary>
    /// Requests again after each dismissal so that the next showTapJoy call can find content ready.
    /// </summary>
    public void PlacementContentDismiss( TJPlacement placement ) {
        p.RequestContent();
    }

    /*
     * AdColony
     */
    public void setAdColony() {
        // Assignment rather than +=, so this replaces any earlier finish handler.
        AdColony.OnVideoFinished = OnVideoFinished;

        AdColony.Configure(
           "version:1.0.1,store:google",
           "ADCOLONY_APP_ID",
           "ADCOLONY_ZONE_ID", "ADCOLONY_ZONE_ID", "ADCOLONY_ZONE_ID_2");
   }

   public void showAdColony() {
        // Check whether the video is available for a specified zone
        if (AdColony.IsVideoAvailable(adcolonyZoneId)) {
            Debug.Log("Play AdColony Video");
            AdColony.ShowVideoAd(adcolonyZoneId);
        }
        else {
            Debug.Log("Video Not Available" );
        }
   }

   public bool isAdColonyReady() {
        if (AdColony.IsVideoAvailable(adcolonyZoneId)) {
            return true;
        }
        else {
            return false;
        }
   }
   /// <summary>
   /// Only logs; the flag saying whether the ad was shown is not used.
   /// </summary>
   private void OnVideoFinished(bool ad_was_shown) {
       Debug.Log("On Video Finished");
   }

}
