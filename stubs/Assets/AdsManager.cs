// Asset stand-in (not the real ad service): says which ad it would show and shows none.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	static AdsManager current;

	// Always there: created on the persistent singleton object on first use.
	public static AdsManager instance
	{
		get
		{
			if (current == null)
				current = SingletonManager.gameobject.AddComponent<AdsManager>();
			return current;
		}
	}

	public void HideBanner()
	{
		Debug.Log("ad stand-in: hide banner");
	}

	public void ShowInterstitial()
	{
		Debug.Log("ad stand-in: interstitial");
	}

	public void ShowUnityAd()
	{
		Debug.Log("ad stand-in: video");
	}
}
