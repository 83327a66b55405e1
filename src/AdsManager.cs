/*
 * Keeps the most recently woken instance in Instance and starts the ads service with gameId on its
 * first frame. It shows an interstitial video or a rewarded video only when one is ready, and
 * otherwise does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;

	public string gameId;

	void Awake()
	{
		Instance = this;
	}

	void Start () 
	{
		Advertisement.Initialize (gameId);
	}

	//InterstitialAd
	public void ShowUnityAdmob()
	{
		if (Advertisement.IsReady ("video")) 
		{
			Advertisement.Show ("video");
		}
	}
	public void ShowInterstitialUnityAdd()
	{
		ShowUnityAdmob ();
	}
	//RewardedAd
	public void ShowUnityAdd()
	{
		if (Advertisement.IsReady ("rewardedVideo")) 
		{
			Advertisement.Show ("rewardedVideo");
		}
	}
	public void HideBanner()
	{
		Advertisement.Banner.Hide ();
	}
}
