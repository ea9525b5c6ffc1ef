/*
 * Checks the wrappers around billing, games services, push notifications and Facebook. It uses
 * test hooks such as GoogleIAB.TestList and TestMarkBought and reads back records such as
 * GoogleIAB.asked, Chartboost.interstitialsShown, OneSignal.tags and FB.posts. Results are read
 * from PlayerPrefs keys and from printed console text captured by ResultTests.Printed.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using Prime31;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Index 0 of allSkus is the no-ads product and index 1 is unlock-all.
	/// </summary>
	static string noAds = InAppPurchaseManager.allSkus[0], unlockAll = InAppPurchaseManager.allSkus[1];

	[Fact]
	public void TheStoreIsQueriedFiveSecondsInForPricesAndOwnedProductsAreConsumed()
	{
		Host.Start("MainMenu");
		GoogleIAB.TestList(noAds, "0.99");
		GoogleIAB.TestMarkBought(unlockAll);
		// The store is queried five seconds in: at 4.5 s no price is stored, and at 5 s the listed
		// price is saved under the product's key.
		Host.Do("wait 4.5");
		Assert.Equal("", PlayerPrefs.GetString(noAds));
		Host.Do("wait 0.5");
		Assert.Equal("0.99", PlayerPrefs.GetString(noAds));
		// The owned unlock-all is consumed during the query and sets UnlockTheme1 to 20.
		Assert.Equal(20, PlayerPrefs.GetInt("UnlockTheme1"));
	}

	[Fact]
	public void ABoughtNoAdsStopsThePagesAdAndAFailedPurchaseQueriesAgain()
	{
		Host.Start("Level1");
		// Level1 has already shown one interstitial.
		Assert.Equal(1, Chartboost.interstitialsShown);
		GoogleIAB.TestList(noAds, "0.99");
		// A purchase of an unowned product stores the price again but does not set NoAdsDone.
		GoogleIAB.purchaseProduct(noAds);
		Assert.Equal("0.99", PlayerPrefs.GetString(noAds));
		Assert.NotEqual("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		GoogleIAB.TestMarkBought(noAds);
		GoogleIAB.purchaseProduct(noAds);
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		// Once NoAdsDone is "true", loading Level2 and the failed page shows no further
		// interstitial.
		Host.Do("load Level2");
		Host.Do("load LevelFailedd");
		Host.Do("wait 3");
		Assert.Equal(1, Chartboost.interstitialsShown);
	}

	[Fact]
	public void JStoreStartsItsPurchasesAndABoughtUnlockAllOpensEveryLevel()
	{
		Host.Start("MainMenu");
		Host.Do("send JStore RemoveAds");
		Host.Do("send JStore UnlockAlllevels");
		// The two JStore messages start purchases of two different products; neither is owned, so
		// nothing is unlocked.
		Assert.Equal(2, GoogleIAB.asked.Distinct().Count());
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockTheme1"));
		Assert.Equal("", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		GoogleIAB.TestMarkBought(GoogleIAB.asked[1]);
		Host.Do("send JStore UnlockAlllevels");
		// Once asked[1] is owned, UnlockAlllevels through JStore sets 35, while the billing
		// purchase of unlockAll sets 20.
		Assert.Equal(35, PlayerPrefs.GetInt("UnlockTheme1"));
		GoogleIAB.TestMarkBought(unlockAll);
		GoogleIAB.purchaseProduct(unlockAll);
		Assert.Equal(20, PlayerPrefs.GetInt("UnlockTheme1"));
	}
}

public class GamesServicesTests
{
	[Fact]
	public void CollectedCountsAreSavedWhenNewAndLoadedWhenStored()
	{
		Host.Start("MainMenu");
		// With no stored counts, 18 zeroed entries are saved; after a reset, stored counts are
		// loaded as they are.
		Assert.Equal(18, PlayerPrefsX.GetIntArray("objCollectedCount").Length);
		Engine.Reset();
		PlayerPrefsX.SetIntArray("objCollectedCount", new[] { 4, 5 });
		new GameObject("GS").AddComponent<GSConfig>();
		Engine.Frame();
		Assert.Equal(new[] { 4, 5 }, GSConfig.objCollectList);
	}

	[Fact]
	public void EachShowSignsInFirstThenShowsWhatWasAsked()
	{
		Host.Start("MainMenu");
		// Each show call signs in first and then prints its screen, and each clears its matching
		// OnSignIn flag.
		string shown = ResultTests.Printed(GSConfig.ShowLeaderBoard);
		Assert.True(PlayGameServices.isSignedIn());
		Assert.True(GSConfig.isSignG);
		Assert.Contains("Leaderboard", shown);
		Assert.False(GameConfigs2015.ShowLeaderBoardsOnSignIn);
		Host.Start("MainMenu");
		Assert.Contains("Achievements", ResultTests.Printed(GSConfig.ShowAchievements));
		Assert.False(GameConfigs2015.ShowAchievementsOnSignIn);
		Host.Start("MainMenu");
		PlayerPrefs.SetInt("bestDistance", 7);
		PlayerPrefs.SetInt("totalCoins", 30);
		// The saved-game description is built from bestDistance, totalCoins and one gem.
		Assert.Contains("7 Best Distance, 30 Coins, 1 Total Gems", ResultTests.Printed(GSConfig.SaveMyDataSavedGames));
		Assert.Contains("Saved Game Progress", ResultTests.Printed(GSConfig.ShowSavedGames));
		Assert.False(GameConfigs2015.ShowSavedGamesOnSignIn);
	}
}

public class PushTests
{
	/// <summary>
	/// Builds the one-entry payload that a notification carries.
	/// </summary>
	static Dictionary<string, object> Data(string key, object value) { return new Dictionary<string, object> { { key, value } }; }

	[Fact]
	public void AnOpenedNotificationAddsCoinsOrUnlocksATrain()
	{
		Host.Start("MainMenu");
		Assert.False(OneSignal.vibrate);
		Assert.False(OneSignal.inAppAlerts);
		PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, 10);
		// A payload delivered with the last argument false adds its coins (10 + 25 = 35); with
		// true, it adds nothing.
		Assert.Contains("25 Coins added", ResultTests.Printed(() => OneSignal.Deliver("gift", Data("coins", 25), false)));
		Assert.Equal(35, PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable));
		OneSignal.Deliver("gift", Data("coins", 25), true);
		Assert.Equal(35, PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable));
		// A train payload rewrites the stored unlocked-trains string.
		OneSignal.Deliver("train", Data("train", 3), false);
		Assert.Equal("1001000000", PlayerPrefs.GetString(GlobalVariables.sTrainsUnlockedString));
	}

	[Fact]
	public void TagsAreSentAndWeeklyMessagesArePicked()
	{
		Host.Start("MainMenu");
		PushNotificator.setPushTag("level", "3");
		Assert.Equal("3", OneSignal.tags["level"]);
		// Two calls still leave exactly five notifications, at 3, 6, 9, 12 and 15 days given in
		// seconds (3 × 86400 = 259200 first), each with a message.
		PushNotificator.ShowLocalNotification(0);
		PushNotificator.ShowLocalNotification(0);
		Assert.Equal(new[] { 3, 6, 9, 12, 15 }.Select(days => days * 24 * 60 * 60), LocalNotifications.scheduled.Select(n => n.Key));
		Assert.All(LocalNotifications.scheduled, n => Assert.NotEmpty(n.Value));
	}
}

public class FacebookTests
{
	[Fact]
	public void TheButtonLogsInAndOutAndItsLabelFollows()
	{
		Host.Start("MainMenu");
		Assert.Equal("MainMenu: FBLabel=Connect", Host.Status());
		// The button at the screen point 640,400 toggles login; the label and the ConnectedFb key
		// follow the state.
		Host.Do("tap 640 400");
		Host.Do("wait 1");
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("MainMenu: FBLabel=Disconnect", Host.Status());
		Assert.Equal("true", PlayerPrefs.GetString(GlobalVariables.ConnectedFb));
		Host.Do("tap 640 400");
		Host.Do("wait 1");
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("MainMenu: FBLabel=Connect", Host.Status());
	}

	[Fact]
	public void AShareAskedWhileLoggedOutIsDoneAfterLogInAndAgainWhileLoggedIn()
	{
		Host.Start("MainMenu");
		GameManager.score = 70;
		// A share asked while logged out logs in first and then posts the score 70 once.
		// IsShareOnLoggedIn is cleared, so it will not share again on later logins.
		Host.Do("send FBButton extClick shareOnly");
		Host.Do("wait 1");
		Assert.True(FB.IsLoggedIn);
		Assert.False(FBMainMenu.IsShareOnLoggedIn);
		Assert.Equal("MainMenu: FBLabel=Share It", Host.Status());
		Assert.Contains("70", Assert.Single(FB.posts));
		// While logged in, a share posts straight away, giving two posts.
		Host.Do("send FBButton extClick shareOnly");
		Host.Do("wait 1");
		Assert.Equal(2, FB.posts.Count);
	}
}
