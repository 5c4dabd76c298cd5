/*
 * Drives the level-failed screen with the same pattern as the completion screen. The buttons
 * spring in, an interstitial ad shows after 1.5 seconds, and on each click the name of the raycast
 * hit picks the action. It shows no score and never opens the rate prompt.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour {

	public GameObject homeBtn;
	public GameObject retryBtn;
	public GameObject moreGamesBtn;
    public GameObject fbLikeBtn;
    public GameObject shareBtn;

	// Use this for initialization
	void Start () 
	{
        

        Invoke("ButtonsTween",0.1f);
        Invoke("ShowAd", 1.5f);
	}
	void ButtonsTween()
	{

        // Home and retry rise to y 0 after 0.6 s and 0.8 s. The bottom row lands at -2.8, with
        // more games first, share at 0.2 s and the like button at 0.4 s.
        iTween.MoveTo(homeBtn, iTween.Hash("y", 0, "time", 1,"delay",0.6, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(retryBtn, iTween.Hash("y", 0, "time", 1, "delay", .8, "easetype", iTween.EaseType.spring));

        iTween.MoveTo(moreGamesBtn, iTween.Hash("y", -2.8, "time", 1, "delay", 0, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(fbLikeBtn, iTween.Hash("y", -2.8, "time", 1, "delay", 0.4, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(shareBtn, iTween.Hash("y", -2.8, "time", 1, "delay", .2, "easetype", iTween.EaseType.spring));



      
    }

    void ShowAd()
    {
        addingAdSetUp.ShowInterstitialADS();

    }

	// Update is called once per frame
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// The ray needs a collider to hit, so only button objects with colliders react.
			if (Physics.Raycast (ray, out hit))
			{
				
				if(hit.collider.name == "RetryBtn")
				{
					// Retry returns to level selection and does not reload the failed mission
					// directly.
					Application.LoadLevel("LvlSelection");
				}

                if (hit.collider.name == "ShareBtn")
                {

                    ShareApp.shareText();

                }

                if (hit.collider.name == "MoreGamesBtn")
                {
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");


                }
                if (hit.collider.name == "HomeBtn")
                {

                    Application.LoadLevel("MenuScene");

                }
                if (hit.collider.name == "FbLikeBtn")
                {
                    Application.OpenURL("https://www.facebook.com/ExampleStudio/");
                }






            }



            
        }
    }
}
