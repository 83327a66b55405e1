// Stand-in for the Unity Ads service (UnityEngine.Advertisements), with no network: an ad is ready once the
// service is initialised with a non-empty game id; an ad shown is printed and its placement kept in LastShown.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;
		public static string LastShown;

		public static void Initialize (string gameId)
		{
			initialized = !string.IsNullOrEmpty (gameId);
		}

		public static bool IsReady () => initialized;

		public static bool IsReady (string placementId) => initialized;

		public static void Show (string placementId)
		{
			LastShown = placementId;
			Console.WriteLine ("ad shown: " + placementId);
		}

		public static class Banner
		{
			public static bool IsHidden;

			public static void Hide ()
			{
				IsHidden = true;
				Console.WriteLine ("banner hidden");
			}
		}
	}
}
