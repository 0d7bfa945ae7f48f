// Stand-in for Unity Ads: Initialize makes every placement ready while the device is online (the service loads the
// next ad itself), and Show writes what it shows and reports the ad as watched to its end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize (string gameId)
		{
			initialized = Application.internetReachability != NetworkReachability.NotReachable;
		}

		public static bool IsReady (string placementId)
		{
			return initialized;
		}

		public static void Show (string placementId, ShowOptions options = null)
		{
			Console.WriteLine ("Unity Ads: " + placementId + " shown");
			options?.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
