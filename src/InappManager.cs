/*
 * Handles the remove-ads purchase: it registers store event handlers, starts the Soomla store with
 * the InappProducts catalog, and keeps the persisted PlayerPrefs flag "removeads" in step with the
 * owned balance. That flag and the static ShowAdmob.bannerView link it to ShowAdmob, which checks
 * the flag before showing ads. The same script drives the "remove-adds" button: pressing it
 * shrinks the button and starts a purchase, and releasing restores the size. Most handlers act
 * only on Android.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;
using System;

public class InappManager : MonoBehaviour {
	int noads=0;
	int Coins=0;
	string ProductPurchasedId=string.Empty;
	float timer=0f;
	GoogleAnalyticsV3 googleAnalytics;
	void OnAwake()
	{
		DontDestroyOnLoad(this.gameObject);
	}
	void Start () {
		if (Application.platform == RuntimePlatform.Android) {
			// Handlers are attached before Initialize so they are in place when the store raises
			// its events.
			StoreEvents.OnSoomlaStoreInitialized += this.onSoomlaStoreInitialize;
			StoreEvents.OnItemPurchased += this.onitemPurchased;
			StoreEvents.OnMarketPurchaseStarted += this.onMarketPurchasestarted;
		
				
			SoomlaStore.Initialize(new InappProducts());
				noads=StoreInventory.GetItemBalance("removeads");

				if(StoreInventory.GetItemBalance("removeads")>=1)
				{
					PlayerPrefs.SetInt("removeads",1);
					PlayerPrefs.Save();
					GameObject.Find("remove-adds").SetActive(false);
				}


		}
	}

	public void onSoomlaStoreInitialize(){
	}
	public void onitemPurchased(PurchasableVirtualItem pvi,string productid){
	
		if (Application.platform == RuntimePlatform.Android) {
			if (productid == "removeads") {
				
				PlayerPrefs.SetInt ("removeads", 1);
				PlayerPrefs.Save ();
				if (ShowAdmob.bannerView != null)
				ShowAdmob.bannerView.Hide ();
				Debug.Log ("user has purchased" + pvi.ItemId);


		
			}
	
		}
	}
	public void onMarketPurchasestarted(PurchasableVirtualItem pvi){
		Debug.Log("onMarketPurchasestarted...from inapp manager........");
	}

	void Update () {
		if (Application.platform == RuntimePlatform.Android) {		
		// Checked every frame, so the banner is hidden and the flag saved whenever the balance is
		// 1 or more, even without a purchase event.
		if(StoreInventory.GetItemBalance("removeads")>=1)
			{
				if (ShowAdmob.bannerView != null)
				ShowAdmob.bannerView.Hide();
				PlayerPrefs.SetInt("removeads",1);
				PlayerPrefs.Save();
				GameObject.Find("remove-adds").SetActive(false);
			}
		}
	}
	
	void OnMouseDown(){
		if (Application.platform == RuntimePlatform.Android) {
			if (this.gameObject.name.Equals ("remove-adds")) {
					this.gameObject.transform.localScale=new Vector2(0.8f,0.8f);
					BuyProduct ("removeads");
					Debug.Log("on mosue down");
					if (googleAnalytics != null)
					googleAnalytics.LogScreen("remove ads button pressed");
			}

		}

	
	}
	
	
	void OnMouseUp(){
	
		if (Application.platform == RuntimePlatform.Android) {
			if (this.gameObject.name.Equals ("remove-adds")) {
					this.gameObject.transform.localScale=new Vector2(1f,1f);
			}

		}
		
	}


public void BuyProduct(string productid){
		// ProductPurchasedId records the request once BuyItem returns; completion is reported
		// through onitemPurchased.
		StoreInventory.BuyItem(productid);
		ProductPurchasedId=productid;

	}
	void OnDestroy () {
		if (Application.platform == RuntimePlatform.Android) {		
		SoomlaStore.StopIabServiceInBg();
		}
	}
}
