// Stand-in for Unity Ads (UnityEngine.Advertisements). This machine is no ad platform: isSupported
// is false and Show calls back with Failed. Not Unity's code.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported => false;

		public static void Initialize (string appId, bool testMode)
		{
		}

		public static void Show (string zoneId, ShowOptions options) => options?.resultCallback?.Invoke (ShowResult.Failed);
	}
}
