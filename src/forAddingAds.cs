/*
 * Keeps one object alive across scene loads that raises a flag 1.2 seconds after start and then
 * every 60 seconds. Update turns each flag into a create call after 0.5 seconds and a load request
 * after 1.5 seconds. Background music starts 8 seconds after start.
 */
using UnityEngine;

public class forAddingAds : MonoBehaviour {
	public static float timerForAd;
	bool timeToCreateAD;

	void Start ()
	{
		DontDestroyOnLoad(this);
		// A copy started while another already exists destroys its own object.
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
		InvokeRepeating("TimerForGettingADs",1.2f,60f);
		Invoke("startBGMusic",8f);

	}

	void startBGMusic()
	{
		GetComponent<AudioSource>().Play();
	}
	// Update is called once per frame
	void Update () {
		if (timeToCreateAD)
		{
			Invoke("CreatingInterstitials",0.5f);
			Invoke("RequestingInterstitials",1.5f);	
			// Clearing the flag limits each timer tick to one create and request pair.
			timeToCreateAD = false;
		}
	}

	void CreatingBanner()
	{
		addingAdSetUp.OnBannerCreate();
	}
	
	void LoadingBanner()
	{
		addingAdSetUp.OnBannerLoad();
	}

	void TimerForGettingADs()
	{
		timeToCreateAD = true;
	}

	void CreatingInterstitials()
	{
		addingAdSetUp.CreateInterstitialADS();
	}
	void RequestingInterstitials()
	{
		addingAdSetUp.RequestingForInterstitialADS();
	}

}
