using UnityEngine;

public class AdMob_Manager : MonoBehaviour    //DontDestroyOnLoad
{

	public static AdMob_Manager instance;
    #region references
    private bool hasShownOnce;

    [Tooltip("Assign the interstitial IDs here")]
	public string interIDAndroid;
    [Tooltip("Assign the interstitial IDs here")]
	public string interIDIOS;
    [Tooltip("Assign the banner IDs here")]
	public string bannerIDAndroid;
    [Tooltip("Assign the banner IDs here")]
	public string bannerIDIOS;
    [Tooltip("Assign the rewarded video ad IDs here")]
	public string rewardedIDAndroid;
    [Tooltip("Assign the rewarded video ad IDs here")]
	public string rewardedIDIOS;
    
	[HideInInspector]
	public GoogleMobileAds.Api.InterstitialAd myInterstitial;

    #endregion

    private static AdMob_Manager _instance;                // Static singleton instance

    public static AdMob_Manager myAdmobInstance;

	private bool bannerHidden;

	private bool rewardEventsHooked;


	// Check which ads do you want to see
	#region Toggle Ads - Editor Only
	[Tooltip("Select which ads you want to view")]
	public bool usingInterstitial;
    [Tooltip("Select which ads you want to view")]
	public bool usingBanner;
    [Tooltip("Select which ads you want to view")]
	public bool usingRewardedVideo;
	#endregion Toggle Ads - Editor Only
	
	private GoogleMobileAds.Api.BannerView bView;
	private GoogleMobileAds.Api.RewardBasedVideoAd rbVideoAd;



    void Awake()
    {
        // The first instance to wake stays; any later copy, such as one from a reloaded scene,
        // destroys itself.
        if (_instance != null)                             // If there is an instance, and it's not me, delete myself.
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
            instance = this;
        }
    }
    void Start()
	{

		#region Preset all the ad IDs

        // This keeps the manager and its ad objects alive across scene loads.
        DontDestroyOnLoad(gameObject);
        myAdmobInstance = this;
        rbVideoAd = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
        #endregion Preset all the ad IDs
        
        #region RequestingAds
        if (usingInterstitial) {
			RequestInterstitial();
			
		}
		
		if (usingBanner) {
			RequestBanner();
		}
		
		if (usingRewardedVideo) {
			RequestRewardedVideo();
		}
		#endregion RequestingAds

	}
	
	void Update()
	{
		#region controlling ad banner visibility
		// Show the banner if toggled to true
		if (usingBanner  && bannerHidden) {
			// A new BannerView is built and loaded each time the banner is turned back on.
			RequestBanner();
			bannerHidden = false;
		}
		// Or hide it otherwise
		if (!usingBanner && !bannerHidden) {
			HideBanner();
		}
		#endregion controlling ad banner visibility
	}

    /// <summary>
    /// This lets buttons or other scripts run Start again, which repeats the ad requests for each
    /// enabled ad type.
    /// </summary>
    public void start()
    {
        Start();
    }


    public void open()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en");
    }


    #region Ad Request functions
    public void RequestInterstitial() {
#if UNITY_IOS
		string adUnitID = interIDIOS;
#else
		string adUnitID = interIDAndroid;
#endif
		myInterstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitID);

		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		myInterstitial.LoadAd(request);
	}
	
	public void RequestBanner(){
#if UNITY_IOS
		string adUnitID = bannerIDIOS;
#else
		string adUnitID = bannerIDAndroid;
#endif
		// The banner this one replaces is destroyed, not left on screen.
		if (bView != null) {
			bView.Destroy();
		}

		bView = new GoogleMobileAds.Api.BannerView(adUnitID, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom); 
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		bView.LoadAd(request);
		
		bView.OnAdLoaded += this.OnBannerViewedSuccessfuly;
		bView.OnAdFailedToLoad += this.OnBannerViewedUnsuccessfuly;
	}

	/// <summary>
	/// Ads will start requesting when this function is called
	/// </summary>
	void RequestRewardedVideo() {
#if UNITY_IOS
		string adUnitId = rewardedIDIOS;
#else
		string adUnitId = rewardedIDAndroid;
#endif
		
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		// Load the rewarded video ad with the request.
		rbVideoAd.LoadAd(request, adUnitId);

		// rbVideoAd is one shared instance and this method runs again after every show, so
		// handlers are attached only once. Attaching them again would pay the reward once per
		// extra subscription.
		if (rewardEventsHooked) {
			return;
		}
		rewardEventsHooked = true;

		// Called when the ad is closed.
		rbVideoAd.OnAdClosed += HandleOnAdClosed;
		// Called when an ad request failed to load.
		rbVideoAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		// Called when the ad click caused the user to leave the application.
		rbVideoAd.OnAdLeavingApplication += HandleOnAdLeavingApplication;
		// Called when an ad request has successfully loaded.
		rbVideoAd.OnAdLoaded += HandleOnAdLoaded;
		// Called when an ad is shown.
		rbVideoAd.OnAdOpening += HandleOnAdOpening;
		// Called when the user should be rewarded for watching a video.
		rbVideoAd.OnAdRewarded += HandleOnAdRewarded;
		// Called when the ad starts to play.
		rbVideoAd.OnAdStarted += HandleOnAdStarted;
	}
	#endregion Ad Request functions

	#region Call Ad Functions

	/// <summary>
	/// Shows the interstitial ad
	/// </summary>
	public void ShowInterAd(){

        Debug.Log("<color=blue>Inter Ads played...</color>");

        // If the ad has not finished loading, nothing is shown, but the reload below still runs.
        if (myInterstitial.IsLoaded()) {
			myInterstitial.Show();
		} 
		// A new interstitial is requested after every call, whether or not one was shown, so a
		// later call has one loading.
		RequestInterstitial();

	}

    /// <summary>
    /// Shows the rewarded video ad
    /// </summary>
    public void ShowRewardAd(){ 

        Debug.Log("<color=blue>video Ads played...</color>");

        if (rbVideoAd.IsLoaded()) {
			rbVideoAd.Show();
		}
		// This reloads the shared rewarded ad for the next show; the handlers stay hooked only
		// once.
		RequestRewardedVideo();
	}
	
	/// <summary>
	/// Hides the banner ad
	/// </summary>
	public void HideBanner(){
		// The banner is hidden and stays so, as Update does not request it again, until UnhideBanner.
		if (!bannerHidden) {
			bannerHidden = true;
			usingBanner = false;
			if (bView != null) {
				bView.Hide();
			}
		}
	}
	
	/// <summary>
	/// Shows the banner ad
	/// </summary>
	public void UnhideBanner() {
		if (bannerHidden) {
			bView.Show();
			bannerHidden = false;
			usingBanner = true;
		}
	}
	#endregion

	#region Ad Event handling functions

	public void OnBannerViewedSuccessfuly(object sender, System.EventArgs args) {
		Debug.Log("Admob banner showed successfuly");
	}
	
	public void OnBannerViewedUnsuccessfuly(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args) {
		Debug.Log("Admob banner failed to load due to: " + args.Message);
	}
	
	public void OnApplicationQuit() {
		Debug.Log("Quitting the application, so destroying admob instances");
		// Either ad may never have been requested, so each one is checked for null before it is
		// destroyed.
		if (bView != null) {
			bView.Destroy();
		}
		if (myInterstitial != null) {
			myInterstitial.Destroy();
		}
	}


    #region RewardBasedVideo callback handlers

    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        print("The video ad successfuly loaded");
    }

    public void HandleOnAdFailedToLoad(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs args)
    {
        print("The video did'nt load, try again");
    }

    public void HandleOnAdOpening(object sender, System.EventArgs args)
    {
        print("The video ad is about to be opened");
    }

    public void HandleOnAdStarted(object sender, System.EventArgs args)
    {
        print("Video ad started");
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        print("Video ad closed");
    }

    public void HandleOnAdRewarded(object sender, GoogleMobileAds.Api.Reward args)
    {
        Debug.Log("User got " + args.Amount + " number of " + args.Type);

        // GetInt gives 0 when the key is missing, so the first reward leaves 100 coins. The amount
        // in args is ignored, so a balance of 250 always becomes 350.
        int money = PlayerPrefs.GetInt("PL_Money");
        money += 100;
        PlayerPrefs.SetInt("PL_Money", money);
        Debug.Log(money);

        print(
            "HandleRewardBasedVideoRewarded event received for "
                        + args.Amount.ToString() + " " + args.Type);
    }

    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {

    }
    #endregion RewardBasedVideo callback handler

    #endregion Ad Event Functions
}
