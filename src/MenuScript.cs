/*
 * Runs the main menu. The title is made fully opaque at once, and five seconds after load the
 * buttons spring into place with staggered delays. A chain of TitleFade methods, each scheduling
 * the next by name 0.2 s later, alternates the title alpha between 1 and 0.2. On each click the
 * name of the raycast hit collider picks a scene load, sharing, an external page or a social UI.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

	public GameObject playBtn;
	public GameObject moreGamesBtn;
    public GameObject shareBtn;
    public GameObject settingsBtn;
    public GameObject titleName;
    public GameObject fbLikeBtn;
    public GameObject leaderboardBtn;
    public GameObject achievementBtn;
    

	// Use this for initialization
	void Start ()
    {

        // ButtonsTween runs only once, five seconds after load. A button's collider can already be
        // hit before then, wherever the button sits at the time.
        Invoke("ButtonsTween", 5f);
        iTween.FadeTo(titleName, iTween.Hash("alpha",1,"time",0));
	}
    void TitleFade1()
    {
        iTween.FadeTo(titleName, iTween.Hash("alpha", 1, "time", 0.3));
        // The string must match the method name, because a rename that misses it ends the chain at
        // this step.
        Invoke("TitleFade2", .2f);

    }
    /// <summary>
    /// The 0.2 s step is shorter than the 0.3 s fade, so each new FadeTo starts before the previous
    /// one has finished.
    /// </summary>
    void TitleFade2()
    {
        iTween.FadeTo(titleName, iTween.Hash("alpha", 0.2, "time", 0.3));
        Invoke("TitleFade3", .2f);

    }
    void TitleFade3()
    {
        iTween.FadeTo(titleName, iTween.Hash("alpha", 1, "time", 0.3));
        Invoke("TitleFade4", .2f);

    }
    void TitleFade4()
    {
        iTween.FadeTo(titleName, iTween.Hash("alpha", 0.2, "time", 0.3));
        Invoke("TitleFade5", .2f);

    }
    void TitleFade5()
    {
        // As the last step it schedules nothing, and it leaves the title fully opaque.
        iTween.FadeTo(titleName, iTween.Hash("alpha", 1, "time", 0.3));
        

    }

    void ButtonsTween()
    {
        // Play rises to 0.92 with no delay. Settings follows at 0.2 s, share at 0.3, more games at
        // 0.4 and the like button at 0.5. The leaderboard and achievement buttons are not moved
        // here.
        iTween.MoveTo(playBtn, iTween.Hash("y", 0.92, "time", 0.7, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(moreGamesBtn, iTween.Hash("y", -3.89, "time", 0.7,"delay",0.4, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(shareBtn, iTween.Hash("y", -3.89, "time", 0.7, "delay", 0.3, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(settingsBtn, iTween.Hash("y", -1.18, "time", 0.7, "delay", 0.2, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(fbLikeBtn, iTween.Hash("y", -3.82, "time", 0.7, "delay", 0.5, "easetype", iTween.EaseType.spring));

    }

	// Update is called once per frame
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			
			// The ray comes from the main camera, so the scene needs a camera tagged MainCamera.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
			{
				
				if(hit.collider.name == "PlayBtn")
				{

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

                if (hit.collider.name == "SettingsBtn")
                {

                    Application.LoadLevel("Settings");

                }
                      
                if (hit.collider.name == "AchievementBtn")
                {
                    Social.ShowAchievementsUI();
                    
                }

                if (hit.collider.name == "LeaderboardBtn")
                {
                    Social.ShowLeaderboardUI();

                }

                if (hit.collider.name == "FbLikeBtn")
                {
                    Application.OpenURL("https://www.facebook.com/ExampleStudio/");
                }



            }



            
        }
    }
}
