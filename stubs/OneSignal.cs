// Stand-in for the OneSignal push SDK: no push service; it keeps its settings and tags, and the host or a test delivers a notification.
using System.Collections.Generic;

public static class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	static NotificationReceived handler;
	public static bool vibrate = true, inAppAlerts = true;
	public static Dictionary<string, string> tags = new Dictionary<string, string>();

	public static void Init(string appId, string googleProjectNumber, NotificationReceived notificationReceived) { handler = notificationReceived; }
	public static void EnableVibrate(bool enable) { vibrate = enable; }
	public static void EnableInAppAlertNotification(bool enable) { inAppAlerts = enable; }
	public static void SendTag(string key, string value) { tags[key] = value; }

	/// <summary>A notification arrives, or is opened when isActive is false.</summary>
	public static void Deliver(string message, Dictionary<string, object> additionalData, bool isActive)
	{
		if (handler != null) handler(message, additionalData, isActive);
	}

	internal static void Reset()
	{
		handler = null;
		vibrate = inAppAlerts = true;
		tags.Clear();
	}
}
