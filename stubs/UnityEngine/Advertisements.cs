// Stand-in for the Unity Ads service: no network; a video shown reports itself watched to the end at the next frame.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("video " + placementId + " shown");
			Engine.Later(null, 0, () => options.resultCallback(ShowResult.Finished));
		}
	}
}
