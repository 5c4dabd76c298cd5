/*
 * Runs the mission selection screen. On load it reads the saved unlock count into a static field
 * that GameManager raises and saves when a mission is won. Tapping marker "N" slides mission N's
 * panel to the centre only if the count is at least N-1, so mission 1 is always open. A
 * StartMissionBtnN collider loads scene Level1.N. The back, home, share and link buttons act as on
 * the other menus.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {

    public GameObject mission1;
    public GameObject mission2;
    public GameObject mission3;
    public GameObject mission4;
    public GameObject mission5;
    public GameObject mission6;
    public GameObject mission7;
    public GameObject mission8;
    public GameObject mission9;
    public GameObject mission10;
    /// <summary>
    /// Counts the missions unlocked beyond the first: 0 opens mission 1 only, and 3 opens missions
    /// 1 to 4. GameManager reads and updates the same static, so the value is shared across scenes.
    /// </summary>
    public static int levelUnlockCount;
    public static int presentUnlockedLevelNumber;
    


	// Use this for initialization
	void Start () 
	{
        // Defaults to 0 when nothing has been saved yet, so a fresh install opens mission 1 only.
        levelUnlockCount = PlayerPrefs.GetInt("Level_Unlock_Count", 0);
       
		}
	
	// Update is called once per frame
	void Update () 
    {

        


        // The ray is built every frame, but && short-circuits, so Raycast runs only on the frame
        // the button goes down.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {

            // Each threshold is the mission number minus one. With a count of 2, taps on "1", "2"
            // and "3" move their panels and a tap on "4" does nothing.
            if(hit.collider.name == "1" && levelUnlockCount >= 0)
            {
               // Every panel goes to the same target, x 0 and y 0.5 in world space over 0.7 s, so
               // an opened panel takes the same central spot whichever mission it is.
               iTween.MoveTo(mission1, iTween.Hash("x",0,"y",0.5,"time",0.7));
            }
            if (hit.collider.name == "2" && levelUnlockCount >= 1)
            {

                iTween.MoveTo(mission2, iTween.Hash("x", 0, "y", 0.5, "time", 0.7));
            }
            if (hit.collider.name == "3" && levelUnlockCount >= 2)
            {

                iTween.MoveTo(mission3, iTween.Hash("x", 0, "y", 0.5, "time", 0.7));
            }
            if (hit.collider.name == "4" && levelUnlockCount >= 3)
            {

                iTween.MoveTo(mission4, iTween.Hash("x", 0, "y", 0.5, "time", 0.7));
            }
            if (hit.collider.name == "5" && levelUnlockCount >= 4)
            {

                iTween.MoveTo(mission5, iTween.Hash("x", 0, "y", 0.5, "time", 0.7));
            }
            if (hit.collider.name == "6" && levelUnlockCount >= 5)
            {

                iTween.MoveTo(mission6, iTween.Hash("x", 0, "y", 0.5, "time", 0.7));
            }
            if (hit.collider.name == "7" && levelUnlockCount >= 6)
            {

                iTween.MoveTo(mission7, iTween.Hash("x", 0, "y", 0.5, "time", 0.7));
            }
            if (hit.collider.name == "8" && levelUnlockCount >= 7)
            {

                iTween.MoveTo(mission8, iTween.Hash("x", 0, "y", 0.5, "time", 0.7));
            }
            if (hit.collider.name == "9" && levelUnlockCount >= 8)
            {

                iTween.MoveTo(mission9, iTween.Hash("x", 0, "y", 0.5, "time", 0.7));
            }
            if (hit.collider.name == "10" && levelUnlockCount >= 9)
            {

                iTween.MoveTo(mission10, iTween.Hash("x", 0, "y", 0.5, "time", 0.7));
            }

            // Only the marker taps check the unlock count. These start buttons load their scene
            // whenever their collider is hit.
            if (hit.collider.name == "StartMissionBtn1")
            {

                // Scene names need the "Level1." prefix and a numeric suffix, because GameManager
                // parses the text after that prefix as the mission number when deciding whether to
                // raise the unlock count.
                Application.LoadLevel("Level1.1");
            }
            if (hit.collider.name == "StartMissionBtn2")
            {

                Application.LoadLevel("Level1.2");
            }
            if (hit.collider.name == "StartMissionBtn3")
            {

                Application.LoadLevel("Level1.3");
            }
            if (hit.collider.name == "StartMissionBtn4")
            {

                Application.LoadLevel("Level1.4");
            }
            if (hit.collider.name == "StartMissionBtn5")
            {

                Application.LoadLevel("Level1.5");
            }
            if (hit.collider.name == "StartMissionBtn6")
            {

                Application.LoadLevel("Level1.6");
            }
            if (hit.collider.name == "StartMissionBtn7")
            {

                Application.LoadLevel("Level1.7");
            }
            if (hit.collider.name == "StartMissionBtn8")
            {

                Application.LoadLevel("Level1.8");
            }
            if (hit.collider.name == "StartMissionBtn9")
            {

                Application.LoadLevel("Level1.9");
            }
            if (hit.collider.name == "StartMissionBtn10")
            {

                Debug.Log("level 10 clicked");
                // Level1.10 parses to 10, which needs a count of 9 to reach through marker "10".
                Application.LoadLevel("Level1.10");
            }

            if (hit.collider.name == "BackBtn")
            {

                Application.LoadLevel("MenuScene");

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
