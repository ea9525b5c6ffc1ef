/*
 * Sets up OneSignal push notifications with HandleNotification and schedules local reminder
 * notifications. A tester event sends a push tag of 1 or 0. When a notification is opened while
 * the app is not active, a coins value is added to the saved coin total and a train value unlocks
 * that train. ShowLocalNotification cancels all pending local notifications and schedules new
 * ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class PushNotificator : MonoBehaviour {
	public static string PushTag=string.Empty;
	
	static int weeklyNotificationID;
	private string notificationText = "Pushwoosh is not initialized";
	
	static string localNotifText = "Lives full - Come back to Pastry Mania..!";
	
	
	static string[] localNotifList = new string[]{"Yummy, Tasty, Delicious Pastries awaits you!",
		"Come back to Pastry Mania and play the next level!",
		"We miss you @ Pastry Mania",			
		"Get ready to conquer Pastry World! Play Now!"};
	
	void Start ()
	{
		OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
		OneSignal.EnableVibrate(false);
		OneSignal.EnableInAppAlertNotification(false);
		
		GameConfigs2015.TesterEventIm+=imtester;
	}
	void imtester(bool iam)
	{
		if(iam)
		{Debug.Log ("I'm tester..");
			setPushTag("testertimuz","1");
		}
		else
		{
			Debug.Log ("I'm Not tester..");
			setPushTag("testertimuz","0");
		}
	}
	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
			
		print ("GameControllerExample:HandleNotification:message" + message);
			if (additionalData != null) {
				if (additionalData.ContainsKey("discount")) {
				
					
				}
				if (additionalData.ContainsKey("actionSelected")) {
				}
			}
				
			// Rewards apply only when data is present and the app is not active; in every other
			// case the else branch only logs.
			if (additionalData != null && !isActive) {
				if(additionalData != null) {
				        if (additionalData.ContainsKey("coins")) {
					
				        // int.Parse throws if the value is not a whole number.
				        int coins = int.Parse(additionalData["coins"].ToString());
					        int coinsAvailable = PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
					        coinsAvailable+=coins;
					        PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable,coinsAvailable);
					        gameConfigs.mee.jarToast( additionalData["coins"].ToString() +" Coins added successfully..");
				        }
				        if (additionalData.ContainsKey("train")) {
					        int trainNumber = int.Parse(additionalData["train"].ToString());
					        // The unlock string holds one character per train and defaults to ten
					        // with only the first unlocked; train 3 turns 1000000000 into
					        // 1001000000, and an index past the end makes Remove throw.
					        string trainUnlockedData = PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString,"1000000000");
					        string s = trainUnlockedData.Remove(trainNumber, 1);
					        string result = s.Insert(trainNumber, "1");
					        PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString,result);
					        string storedTrainData = PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString);
					        Debug.Log ("trains push data "+ storedTrainData);
				        }
				}
				}
				else{
				Debug.Log("Push Opened=additiondataw=" + additionalData+ " isActive=" + isActive);
			
				
			}
		}
		
		public static void setPushTag(string key,string value)
		{
			OneSignal.SendTag(key,value);
		}
		public static void ShowLocalNotification(int seconds) 
		{
			ClearLocalNotifications();
			
			// Five notifications at 3-day steps, from 259200 up to 1296000 seconds.
			for (int i = 1; i < 6; i++) {
				ShowWeeklyNotification(i * 3 * 24 * 60 * 60);
			}
			
			
		}
		public static void ClearLocalNotifications() {
			LocalNotifications.CancelAll();
		}
		public static void ShowWeeklyNotification(int seconds) {
			// The int overload of Random.Range excludes the upper bound, so each of the four
			// messages can be chosen.
			int rnd=Random.Range(0, localNotifList.Length);
		Debug.Log("----wklyNotification rnd::"+rnd);
			LocalNotifications.Schedule(seconds, localNotifList[rnd]);
		// Reads the saved ID into the static field when present and writes it back, so after the
		// first call the key holds 0 if nothing was saved before.
		if(PlayerPrefs.HasKey("wklyNotificationID"))
		{
			weeklyNotificationID=PlayerPrefs.GetInt("wklyNotificationID");
		}

			PlayerPrefs.SetInt("wklyNotificationID",weeklyNotificationID);
		}
	
}
