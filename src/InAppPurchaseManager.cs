/*
 * Sets up Google Play in-app billing, subscribes handlers to its events and requests the inventory
 * five seconds later. A purchased or consumed product with one of the two known ids stores its
 * reward in PlayerPrefs: a true string under the no-ads key, or 20 under UnlockTheme1. The
 * inventory handler consumes every owned purchase, so each successful consumption grants the
 * reward again, and it saves every product's price under the product id.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour {
		
	public static List<GoogleSkuInfo> storeProducts;
	public static string pricesArrayKey="pricesArrayKey";
	
	/// <summary>
	/// The handlers depend on this order: index 0 maps to no-ads and index 1 to unlocking.
	/// </summary>
	public static string[] allSkus =  {"com.daldalor.bottleshooterexpert.noads","com.daldalor.bottleshooterexpert.unlockalllevels"};
	public static List<string> prices=new List<string>();
 
	void Start()
	{
	
		// Every start writes these three default price strings under pricesArrayKey.
		string[] defaultPrices ={"1","2","3"};
		PlayerPrefsX.SetStringArray(pricesArrayKey, defaultPrices);
		
		string base64EncodedPublicKey = "your public key from the Android developer portal here";
		base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init( base64EncodedPublicKey );
		
		// Listen for all billing events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		// The inventory query waits five seconds of game time.
		Invoke ("initQueryInventory",5);
	}
	void initQueryInventory()
	{
		GoogleIAB.queryInventory( allSkus );
		
	}

	void billingSupportedEvent()
	{
		Debug.Log("Billing billingSupportedEvent");
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "Billing billingNotSupportedEvent: " + error );
	}
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("Billing purchased Item="+purchase.productId);
		
		  if(purchase.productId == allSkus[0])
		 {		
				PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");;
		 }
		  else if(purchase.productId == allSkus[1])
		 {		
				// This overwrites UnlockTheme1, the counter that GameManager.LevelCompleted moves
				// forward, with 20.
				PlayerPrefs.SetInt("UnlockTheme1",20);
		 }
        else{ 
				// A product with any other id is consumed without a reward.
				GoogleIAB.consumeProduct( purchase.productId );
		 }
	}
	
	void purchaseFailedEvent( string error, int response )
	{
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
		// A new query after a failure lets purchases the store already holds go through the
		// consume path and grant their rewards.
		GoogleIAB.queryInventory(allSkus);
	}
	
	void queryInventoryFailedEvent( string error )
	{
	}

	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		storeProducts =skus;
		foreach( GooglePurchase purchase in purchases )
		{
			Debug.Log("Billing found owned Item Warning..###"+purchase.productId );
			
			// Each consumption raises consumePurchaseSucceededEvent, which grants the reward
			// again.
			GoogleIAB.consumeProduct( purchase.productId );
		}
		foreach( GoogleSkuInfo skuinfo in skus )
		{
			// Prices are saved as display strings keyed by product id.
			PlayerPrefs.SetString(skuinfo.productId,skuinfo.price);
			Debug.Log("-- Found items prices "+ PlayerPrefs.GetString(skuinfo.productId)+" "+skuinfo.productId);
		}
	}
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
			if(purchase.productId == allSkus[0])
			 {		
					PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");;
			 }
		     else if(purchase.productId == allSkus[1])
			 {		
					PlayerPrefs.SetInt("UnlockTheme1",20);
			 }
            else{ 
					GoogleIAB.consumeProduct( purchase.productId );
			 }

			if(Application.loadedLevelName == "InGame")
			{
			}
			else if(Application.loadedLevelName == "LevelSelection")
			{
			}
	}
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
	
}
