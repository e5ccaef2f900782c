// Stand-in for the Unity Ads service (legacy API): always ready; Show shows nothing and reports the ad as watched to the end on the next frame.
using System;
using System.Collections;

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
		public static bool IsReady(string placementId)
		{
			return true;
		}

		// The result arrives a frame later from a hidden object, never inside Show.
		public static void Show(string placementId, ShowOptions options)
		{
			GameObject ads = new GameObject("ADS");
			ads.AddComponent<AdResult>().StartCoroutine(Report(ads, options));
		}

		static IEnumerator Report(GameObject ads, ShowOptions options)
		{
			yield return null;
			Object.Destroy(ads);
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(ShowResult.Finished);
			}
		}

		class AdResult : MonoBehaviour
		{
		}
	}
}
