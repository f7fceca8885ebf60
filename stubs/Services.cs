// Plain stand-ins for the outside services: the AdMob and Chartboost ad services, OneSignal push
// notices, Google Analytics, and Decrypt, behind which the program hides a string (it decodes nothing).
using System.Collections.Generic;

// AdMob: one interstitial is loaded on request and counted when shown.
public static class AdMobAndroid
{
	public static string loadedUnit { get; private set; }
	public static int shown { get; private set; }

	public static bool isInterstitalReady ()
	{
		return loadedUnit != null;
	}

	public static void requestInterstital (string unitId)
	{
		loadedUnit = unitId;
	}

	public static void displayInterstital ()
	{
		if (loadedUnit != null) {
			loadedUnit = null;
			shown++;
		}
	}
}

// Chartboost: an interstitial is cached for a location and counted when shown.
public static class Chartboost
{
	static readonly HashSet<string> cached = new HashSet<string> ();
	public static int shown { get; private set; }

	public static void cacheInterstitial (string location)
	{
		cached.Add (location);
	}

	public static void showInterstitial (string location)
	{
		if (cached.Remove (location))
			shown++;
	}
}

// OneSignal: keeps what Init was given.
public static class OneSignal
{
	public delegate void NotificationReceived (string message, Dictionary<string, object> additionalData, bool isActive);

	public static string appId { get; private set; }
	public static string googleProjectNumber { get; private set; }
	public static NotificationReceived handler { get; private set; }

	public static void Init (string appId, string googleProjectNumber, NotificationReceived handler)
	{
		OneSignal.appId = appId;
		OneSignal.googleProjectNumber = googleProjectNumber;
		OneSignal.handler = handler;
	}
}

// Google Analytics: keeps the screens logged.
public class GoogleAnalyticsV4 : UnityEngine.MonoBehaviour
{
	public readonly List<string> screens = new List<string> ();

	public void LogScreen (string title)
	{
		screens.Add (title);
	}
}

// The program hides a string behind this call; its decoder is not written, so the text comes back as given.
public static class Decrypt
{
	public static string DecryptString (string text)
	{
		return text;
	}
}
