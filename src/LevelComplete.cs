/*
 * Drives the level-complete screen. On load it raises a session counter, copies the last and total
 * score from DamageManager into text, slides the buttons in, and shows an interstitial ad after
 * 1.6 seconds. On every second visit in a session it also opens the rate prompt. On each click it
 * raycasts into the scene, and the name of the hit collider picks a scene load, sharing, an
 * external page or a social UI.
 */
using UnityEngine;


public class LevelComplete : MonoBehaviour {

	public GameObject homeBtn;
	public GameObject nextBtn;
	public GameObject moreGamesBtn;
    public GameObject fbLikeBtn;
    public GameObject shareBtn;
    public static int levelCompleteCount;
    /// <summary>
    /// Static and never saved, so it counts visits across scenes for one run only and starts again
    /// at zero on each launch.
    /// </summary>
    public static int numberForRate;
    public GameObject scoreText;
    public GameObject totalScoreText;


	// Use this for initialization
	void Start ()
    {
        numberForRate = numberForRate + 1;
        Debug.Log("numberForRate" + numberForRate);
        Invoke("ButtonsTween",0.1f);
        // The empty-string prefix turns the int score into text for the GUIText.
        scoreText.guiText.text = "" + DamageManager.Score; 
        totalScoreText.guiText.text = "" + DamageManager.totalScore;
        Invoke("ShowAd", 1.6f);
	}

	void ButtonsTween()
	{
       

        // The top row lands at y -0.77 and the bottom row at -3.58. Staggered delays make the
        // buttons arrive one after another, and spring easing overshoots before it settles.
        iTween.MoveTo(homeBtn, iTween.Hash("y", -0.77, "time", 1, "delay", 0.6,"easetype",iTween.EaseType.spring));
        iTween.MoveTo(nextBtn, iTween.Hash("y", -0.77, "time", 1, "delay", 0.8, "easetype", iTween.EaseType.spring));

        iTween.MoveTo(moreGamesBtn, iTween.Hash("y", -3.58, "time", 1, "delay", 0, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(fbLikeBtn, iTween.Hash("y", -3.58, "time", 1, "delay", .2, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(shareBtn, iTween.Hash("y", -3.58, "time", 1, "delay", .4, "easetype", iTween.EaseType.spring));

        // The counter was raised in Start 0.1 s earlier. The first visit gives 1 and no prompt,
        // the second gives 2 and opens it, the third gives 3 and skips it.
        if (numberForRate % 2 == 0)
        {

            JalroRenNativePopUpHandler.JalroRenRatePopUpOpen();

        }

       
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
			if (Physics.Raycast (ray, out hit))
			{
				
				// Every if tests the same hit, and the names differ, so at most one branch acts
				// per click.
				if(hit.collider.name == "NextBtn")
				{
					// NextBtn returns to level selection, not straight into a particular mission.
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

                if (hit.collider.name == "AchievementBtn")
                {
                    Social.ShowAchievementsUI();

                }

                if (hit.collider.name == "LeaderboardBtn")
                {
                    Social.ShowLeaderboardUI();

                }




            }



            
        }
    }
}
