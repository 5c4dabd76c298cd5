/*
 * Runs the settings screen. On load the two caption objects are made transparent and the logo is
 * hidden; one second later they fade in and the logo appears, while the buttons slide in after 0.1
 * s. Sound is toggled through AudioListener: SoundON pauses audio and sets volume to 0, SoundOFF
 * undoes both, and the two buttons swap visibility. Other taps go back to the menu, share the app
 * or open external pages.
 */
using UnityEngine;

public class SettingBtn : MonoBehaviour {

	public GameObject moregamesBtn;
    public GameObject shareBtn;
	public GameObject backBtn;
	public GameObject SoundONBtn;
	public GameObject SoundOFFBtn;
    public GameObject fbLikeBtn;
    public GameObject its;
    public GameObject presents;
    public GameObject logo;

	// Use this for initialization
	void Start () 
	{
       
        // Alpha is set with time 0 so the captions start invisible and LogoFade can bring them in.
        iTween.FadeTo(its,iTween.Hash("alpha",0,"time",0));
        iTween.FadeTo(presents,iTween.Hash("alpha",0,"time",0));
        logo.gameObject.SetActive(false);
		// Only one sound button is active at a time, so each tap hits the one matching the current
		// state, which AudioListener keeps across scene loads.
		SoundONBtn.gameObject.SetActive(!AudioListener.pause);
		SoundOFFBtn.gameObject.SetActive(AudioListener.pause);
       
        // The buttons start moving before the captions appear at 1 s.
        Invoke("ButtonsTween", 0.1f);

        Invoke("LogoFade", 1f);
		
	}

    void LogoFade()
    {
        iTween.FadeTo(its, iTween.Hash("alpha", 1, "time", 0.8f));
        iTween.FadeTo(presents, iTween.Hash("alpha", 1, "time", 0.8f));
        logo.gameObject.SetActive(true);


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
				
				
				if(hit.collider.name == "SoundON")
				{
				
					// Start reads only pause to choose the visible button. Volume is set as well
					// so the two stay in step.
					AudioListener.pause = true;
					AudioListener.volume = 0f;
					
					// Swapping the two objects keeps exactly one sound button active, which is
					// what Start relies on.
					SoundONBtn.gameObject.SetActive(false);
					SoundOFFBtn.gameObject.SetActive(true);
				}
				
				
				if(hit.collider.name == "SoundOFF")
				{
				
					AudioListener.pause = false;
					// A volume of 1 is full volume, so any lower level set before muting is not
					// restored.
					AudioListener.volume = 1f;
				
					SoundONBtn.gameObject.SetActive(true);
					SoundOFFBtn.gameObject.SetActive(false);
				}
				
				
				if(hit.collider.name == "BackBtn")
				{
				
					Application.LoadLevel("MenuScene");
				}
				
				if(hit.collider.name == "MoreGamesBtn")
				{
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
				}
                
                if (hit.collider.name == "ShareBtn")
                {

                    ShareApp.shareText();

                }

                if (hit.collider.name == "FbLikeBtn")
                {
                    Application.OpenURL("https://www.facebook.com/ExampleStudio/");
                }
				
				
			}
			
			
			
		}
	}

    void ButtonsTween()
    {

        // None of these tweens has a delay, so all start together. Back and the like button move
        // sideways to x -7 and 7, share to x -5.5, and more games down to y -4.
        iTween.MoveTo(backBtn, iTween.Hash("x", -7, "time", 1, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(fbLikeBtn, iTween.Hash("x", 7, "time", 1, "easetype", iTween.EaseType.spring));
        
        iTween.MoveTo(shareBtn, iTween.Hash("x", -5.5, "time", 1, "easetype", iTween.EaseType.spring));
        
        iTween.MoveTo(moregamesBtn, iTween.Hash("y", -4, "time", 1, "easetype", iTween.EaseType.spring));

        // Only SoundONBtn slides in here, while SoundOFFBtn stays where the scene places it.
        iTween.MoveTo(SoundONBtn, iTween.Hash("x", 5.5, "time", 1, "easetype", iTween.EaseType.spring));



    }
}
