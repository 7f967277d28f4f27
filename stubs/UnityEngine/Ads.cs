// Stand-in for the Unity Ads service (legacy Advertisement API): shows no ad, answers with NextResult on the next frame.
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

		// The result comes on the next frame, as a real ad answers after Show has returned.
		public static void Show(string placementId, ShowOptions showOptions)
		{
			ShowResult result = initialized ? NextResult : ShowResult.Failed;
			EngineHost.nextFrame += () => showOptions?.resultCallback?.Invoke(result);
		}
	}
}
