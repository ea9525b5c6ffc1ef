/*
 * Sets up Google Play in-app billing and turns two owned products into local PlayerPrefs unlocks.
 * Start initialises billing and subscribes to purchase and inventory events. RemoveAds and
 * UnlockAlllevels only start a purchase, and the result arrives later through those events. The
 * purchase-success and inventory-success handlers apply the same product-to-setting mapping, so a
 * listed past purchase sets the same values as a fresh one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JStore : MonoBehaviour
{
    private GUITexture Store_Text;
    private GUITexture noads;
    private GUITexture unlockguns;

    private GUITexture unlockgunslevels;
    private GUITexture Exit_BT;

    private GUITexture Buy1;
    private GUITexture Buy2;
    private GUITexture Buy3;
    public static JStore instance;
    bool onTimeclick;
    bool mgamesclicked;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        checkLocks();
        string _base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        // Billing must be initialised before the purchase methods call purchaseProduct.
        GoogleIAB.init(_base64EncodedPublicKey);
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

        // Also cleared when a purchase succeeds or fails.
        this.onTimeclick = false;
    }

    void checkLocks()
    {
       
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        this.onTimeclick = false;
        if (purchase.productId == "com.daldalor.bottleshootexpert.noads")
        {
            // Records the no-ads purchase as the string "true" under the key held in
            // gameConfigs.NoAdsDone.
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
        }
        if (purchase.productId == "com.daldalor.bottleshootexpert.unlockalllevels")
        {
            PlayerPrefs.SetInt("UnlockTheme1", 35);
        }

        checkLocks();
    }

    void purchaseFailedEvent(string error, int err)
    {
        this.onTimeclick = false;
    }

    void queryInventoryFailedEvent(string error)
    {
    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        // Each owned purchase writes the same fixed values, so repeated queries or duplicate
        // entries leave the same result.
        foreach (GooglePurchase current in purchases)
        {
            if (current.productId == "com.daldalor.bottleshootexpert.noads")
            {
                PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            }
            if (current.productId == "com.daldalor.bottleshootexpert.unlockalllevels")
            {
                PlayerPrefs.SetInt("UnlockTheme1", 35);
            }
        }

        checkLocks();
    }

    public void RemoveAds()
    {
       
        // The second argument is a developer payload string sent along with the purchase request.
        GoogleIAB.purchaseProduct("com.daldalor.bottleshootexpert.noads", "payload that gets stored and returned");
        
    }
    public void UnlockAlllevels()
    {
        
        GoogleIAB.purchaseProduct("com.daldalor.bottleshootexpert.unlockalllevels", "payload that gets stored and returned");
       
       
    }
    

}
