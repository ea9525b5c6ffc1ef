// Stand-in for the Prime31 Google Play billing and games-services plug-ins: no store and no network. Billing answers unpaid unless a test's own call marks a product bought.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return "purchase " + productId; }
}

public class GoogleSkuInfo
{
	public string productId, price;
	public override string ToString() { return productId + " at " + price; }
}

public static class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
}

public static class GoogleIAB
{
	static HashSet<string> bought = new HashSet<string>();
	static Dictionary<string, string> listed = new Dictionary<string, string>();
	/// <summary>Every product that the code asked to buy, in order.</summary>
	public static List<string> asked = new List<string>();

	public static void init(string publicKey)
	{
		// The event fires inside init here, while the real plug-in reports billing support later,
		// from the device.
		if (GoogleIABManager.billingSupportedEvent != null) GoogleIABManager.billingSupportedEvent();
	}

	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = skus.Where(bought.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
		List<GoogleSkuInfo> infos = skus.Where(listed.ContainsKey).Select(s => new GoogleSkuInfo { productId = s, price = listed[s] }).ToList();
		if (GoogleIABManager.queryInventorySucceededEvent != null) GoogleIABManager.queryInventorySucceededEvent(purchases, infos);
	}

	public static void purchaseProduct(string sku, string developerPayload = "")
	{
		asked.Add(sku);
		// Nothing opens a store here: a purchase succeeds only for a product that TestMarkBought
		// named, and otherwise fails with code 1.
		if (bought.Contains(sku))
		{
			if (GoogleIABManager.purchaseSucceededEvent != null) GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = sku });
		}
		else if (GoogleIABManager.purchaseFailedEvent != null) GoogleIABManager.purchaseFailedEvent("not paid: " + sku, 1);
	}

	public static void consumeProduct(string sku)
	{
		if (bought.Remove(sku))
		{
			if (GoogleIABManager.consumePurchaseSucceededEvent != null) GoogleIABManager.consumePurchaseSucceededEvent(new GooglePurchase { productId = sku });
		}
		else if (GoogleIABManager.consumePurchaseFailedEvent != null) GoogleIABManager.consumePurchaseFailedEvent("not owned: " + sku);
	}

	/// <summary>For tests only: the player has paid for this product.</summary>
	public static void TestMarkBought(string sku) { bought.Add(sku); }
	/// <summary>For tests only: the store lists this product at this price.</summary>
	public static void TestList(string sku, string price) { listed[sku] = price; }

	internal static void Reset()
	{
		bought.Clear();
		listed.Clear();
		asked.Clear();
		GoogleIABManager.billingSupportedEvent = null;
		GoogleIABManager.billingNotSupportedEvent = GoogleIABManager.queryInventoryFailedEvent = GoogleIABManager.consumePurchaseFailedEvent = null;
		GoogleIABManager.purchaseSucceededEvent = GoogleIABManager.consumePurchaseSucceededEvent = null;
		GoogleIABManager.purchaseFailedEvent = null;
		GoogleIABManager.queryInventorySucceededEvent = null;
	}
}

namespace Prime31
{
	public static class Utils
	{
		/// <summary>Prints the object, a list item by item.</summary>
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items == null || obj is string) Debug.Log(obj);
			else foreach (object item in items) Debug.Log(item);
		}
	}

	public static class GPGManager
	{
		public static Action<string> authenticationSucceededEvent, authenticationFailedEvent;
	}

	public static class PlayGameServices
	{
		static bool signedIn;
		static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();
		/// <summary>The best score on each board.</summary>
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static HashSet<string> achievements = new HashSet<string>();

		/// <summary>Signs the local player in.</summary>
		public static void authenticate()
		{
			// Sign-in always succeeds at once here, with no sign-in screen and no failure event.
			signedIn = true;
			Debug.Log("Games services: signed in");
			if (GPGManager.authenticationSucceededEvent != null) GPGManager.authenticationSucceededEvent("local player");
		}

		public static bool isSignedIn() { return signedIn; }

		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			long best;
			if (!scores.TryGetValue(leaderboardId, out best) || score > best) scores[leaderboardId] = score;
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { achievements.Add(achievementId); }
		/// <summary>
		/// Achievements are only logged here, not shown on the games-services screen.
		/// </summary>
		public static void showAchievements() { Debug.Log("Achievements: " + string.Join(", ", achievements)); }

		public static void showLeaderboard(string leaderboardId)
		{
			long best;
			scores.TryGetValue(leaderboardId, out best);
			Debug.Log("Leaderboard " + leaderboardId + ": " + best);
		}

		public static void showSnapshotList(int maxSavedGamesToShow, string title) { Debug.Log(title + " " + string.Join(", ", snapshots.Keys)); }
		public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description)
		{
			snapshots[snapshotName] = data;
			Debug.Log("Saved " + snapshotName + ": " + description);
		}

		public static byte[] loadSnapshot(string snapshotName)
		{
			byte[] data;
			snapshots.TryGetValue(snapshotName, out data);
			return data;
		}

		internal static void Reset()
		{
			signedIn = false;
			snapshots.Clear();
			scores.Clear();
			achievements.Clear();
			GPGManager.authenticationSucceededEvent = GPGManager.authenticationFailedEvent = null;
		}
	}
}
