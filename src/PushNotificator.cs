using UnityEngine;
using System.Collections.Generic;

public class PushNotificator : MonoBehaviour {
	public static string PushTag=string.Empty;
	
	static int wklyNotificationID;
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
				
			if (additionalData != null && !isActive) {
				if(additionalData != null) {
				        if (additionalData.ContainsKey("coins")) {
					
				        int coinsss = int.Parse(additionalData["coins"].ToString());
					        int coinssAvailable = PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable);
					        coinssAvailable+=coinsss;
					        PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable,coinssAvailable);
					        gameConfigs.mee.jarToast( additionalData["coins"].ToString() +" Coins added successfully..");
				        }
				        if (additionalData.ContainsKey("train")) {
					        int trainnumm = int.Parse(additionalData["train"].ToString());
					        string trainUnnlockedData = PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString,"1000000000");
					        string s = trainUnnlockedData.Remove(trainnumm, 1);
					        string result = s.Insert(trainnumm, "1");
					        PlayerPrefs.SetString(GlobalVariables.sTrainsUnlockedString,result);
					        string trunkdaaaaaaaa = PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString);
					        Debug.Log ("trains push data "+ trunkdaaaaaaaa);
				        }
				}
				}
				else{
				Debug.Log("Push Opened=additiondataw=" + additionalData+ " isActive=" + isActive);
			
				
			}
		}
		
		public static void setPushTag(string keyyy,string valuee)
		{
			OneSignal.SendTag(keyyy,valuee);
		}
		public static void ShowLocalNotification(int seconds) 
		{
			ClearLocalNotifications();
			
			for (int i = 1; i < 6; i++) {
				ShowwklylNotification(i * 3 * 24 * 60 * 60);
			}
			
			
		}
		public static void ClearLocalNotifications() {
			LocalNotifications.CancelAll();
		}
		public static void ShowwklylNotification(int seconds) {
			int rnd=Random.Range(0, localNotifList.Length);
		Debug.Log("----wklyNotification rnd::"+rnd);
			LocalNotifications.Schedule(seconds, localNotifList[rnd]);
		if(PlayerPrefs.HasKey("wklyNotificationID"))
		{
			wklyNotificationID=PlayerPrefs.GetInt("wklyNotificationID");
		}

			PlayerPrefs.SetInt("wklyNotificationID",wklyNotificationID);
		}
	
}
