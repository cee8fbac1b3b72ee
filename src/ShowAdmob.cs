using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using ChartboostSDK;
using Soomla;
using Soomla.Store;

public class ShowAdmob : MonoBehaviour {
	
	public static InterstitialAd interstitial;
	public string currentScene;
	public GoogleAnalyticsV3 googleAnalytics;
	public string scenename;
	int noads=0;
	int Coins=0;
	string ProductPurchasedId=string.Empty;
	float timer=0f;
	public static BannerView bannerView;
	public static int count=1;
	void Start () {
		if(StoreInventory.GetItemBalance("removeads")>=1)
				{
					PlayerPrefs.SetInt("removeads",1);
					
					PlayerPrefs.Save();
					GameObject.Find("remove-adds").SetActive(false);
				count =count+1;
				if(bannerView!=null)
				bannerView.Hide();
				}if( PlayerPrefs.GetInt("removeads") >= 1)
				{
			
					if(bannerView!=null)
					bannerView.Hide();
				
				}
				else if (count == 1) {
						RequestBanner();
						
						RequestInterstitial ();
						count = count + 1;
					}
		googleAnalytics.LogScreen (scenename);
		if( PlayerPrefs.GetInt("removeads") >= 1)
				{
		
		if(bannerView!=null)
		bannerView.Hide();
		
	}
	else if (currentScene.Equals ("sel")) {
		
	} else {
			ChartboostSDK.Chartboost.setAutoCacheAds (true);
			showCharboostInterstitial ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
			
				if( PlayerPrefs.GetInt("removeads") >= 1)
						{
			
						}else{
					currentScene = "quit";
					showCharboostInterstitial ();
						}
			}
	}

	}
	
	
	public void showCharboostInterstitial()
	{
		ChartboostSDK.Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		ChartboostSDK.Chartboost.didCloseInterstitial += didCloseInterstitial;
		ChartboostSDK.Chartboost.didClickInterstitial += didClickInterstitial;
		ChartboostSDK.Chartboost.didCacheInterstitial += didCacheInterstitial;
		ChartboostSDK.Chartboost.setAutoCacheAds (true);
		
		if (currentScene.Equals ("main")) {
			ChartboostSDK.Chartboost.showInterstitial (CBLocation.MainMenu);
		} else if (currentScene.Equals ("mid")) {
			ChartboostSDK.Chartboost.showInterstitial (CBLocation.GameScreen);
		} else if (currentScene.Equals ("last")) {
			ChartboostSDK.Chartboost.showInterstitial (CBLocation.GameOver);
		} else if (currentScene.Equals ("quit")) {
			ChartboostSDK.Chartboost.showInterstitial (CBLocation.Quit);
		}
	}

	
	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
		
		ShowAdmobInterstitial ();
	}
	void didCloseInterstitial(CBLocation location) {
		
		if(currentScene.Equals("main"))
		{
			ChartboostSDK.Chartboost.cacheInterstitial (CBLocation.MainMenu);
		}else if(currentScene.Equals("mid"))
		{
			ChartboostSDK.Chartboost.cacheInterstitial (CBLocation.GameScreen);
		}else if(currentScene.Equals("last"))
		{
			ChartboostSDK.Chartboost.cacheInterstitial (CBLocation.GameOver);
		}else if(currentScene.Equals("quit"))
		{
			ChartboostSDK.Chartboost.cacheInterstitial (CBLocation.Quit);
		}
	}
		void didCacheInterstitial(CBLocation location) {
	}
	
	void didClickInterstitial(CBLocation location) {
		
		
		if(currentScene.Equals("main"))
		{
			ChartboostSDK.Chartboost.cacheInterstitial (CBLocation.MainMenu);
		}else if(currentScene.Equals("mid"))
		{
			ChartboostSDK.Chartboost.cacheInterstitial (CBLocation.GameScreen);
		}else if(currentScene.Equals("last"))
		{
			ChartboostSDK.Chartboost.cacheInterstitial (CBLocation.GameOver);
		}else if(currentScene.Equals("quit"))
		{
			ChartboostSDK.Chartboost.cacheInterstitial (CBLocation.Quit);
		}
	}
	
	
		
		void OnMouseDown(){
		}
		

		void OnMouseUp(){
		}

		

	public bool isProductPurchased(string productid){
			int val=StoreInventory.GetItemBalance(productid);
			if(val==0)
			{
			return false;
			}else if(val==1)
			{
				return true;
			}
					
			return false;
		}


public void RequestBanner()
	{
#if UNITY_EDITOR
		string adUnitId = "unused";
#elif UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
#else
		string adUnitId = "unexpected_platform";
#endif
		
		//Instantiate a Banner AdView object.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		
		// Load a banner ad.
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (request);
	}
	
	public void RequestInterstitial()
	{
		
#if UNITY_EDITOR
		string adUnitId = "unused";
#elif UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
#else
		string adUnitId = "unexpected_platform";
#endif
		
		// Create an interstitial.
		interstitial = new InterstitialAd (adUnitId);
		
		// Load an interstitial ad.
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
		
		// Add Event Handlers
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
	}
	
	
	public static void ShowAdmobInterstitial(){
		Debug.Log ("in showadmob");
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			
			//reload intersitial
			#if UNITY_EDITOR
			string adUnitId = "unused";
			#elif UNITY_ANDROID
			string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
			#elif UNITY_IPHONE
			string adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
			#else
			string adUnitId = "unexpected_platform";
			#endif
			
			// Create an interstitial.
			interstitial = new InterstitialAd (adUnitId);
			
			// Load an interstitial ad.
			AdRequest request = new AdRequest.Builder ().Build ();
			interstitial.LoadAd (request);
		} else {
			// Load an interstitial ad.
			AdRequest request = new AdRequest.Builder ().Build ();
			interstitial.LoadAd (request);
		}
		
	}
	
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: "
		      + args.Message);
	}

	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	

	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
}
