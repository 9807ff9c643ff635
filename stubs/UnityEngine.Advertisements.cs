// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): an ad service, not rebuilt.
// The host or a test says whether an ad is ready and how a shown ad ends (default: ready,
// watched to the end).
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
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady( string placementId )
		{
			return ready;
		}

		public static void Show( string placementId, ShowOptions options )
		{
			Debug.Log( "Ad " + placementId + ": " + result );
			options.resultCallback( result );
		}
	}
}
