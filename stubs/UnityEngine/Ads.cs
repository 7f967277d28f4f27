// Stand-in for the Unity Ads service (legacy Advertisement API): shows no ad, answers with NextResult.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed, Skipped, Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		internal static bool initialized;

		public static ShowResult NextResult = ShowResult.Finished;

		public static bool isSupported => true;

		public static bool IsReady(string placementId) => initialized;

		public static void Initialize(string gameId, bool testMode) => initialized = true;

		public static void Show(string placementId, ShowOptions showOptions) => showOptions?.resultCallback?.Invoke(initialized ? NextResult : ShowResult.Failed);
	}
}
