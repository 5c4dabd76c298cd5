/*
 * Shows native mobile pop-ups through a native plugin. Static callers open a rate-us prompt whose
 * result is only logged. Instance helpers cover an exit confirmation that quits on YES, a message
 * box, and a preloader that a coroutine hides after five seconds. The rate prompt is held in a
 * static field so the object stays referenced after the opening call returns.
 */
using UnityEngine;
using System.Collections;

public class JalroRenNativePopUpHandler : MonoBehaviour {

    public static string AppUrl = "https://play.google.com/store/apps/details?id=com.examplestudio.americansnipercontract&hl=en";
    /// <summary>
    /// Replaced with a new prompt on every call to JalroRenRatePopUpOpen.
    /// </summary>
    public static MobileNativeRateUs ratePopUp;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void JalroRenRatePopUpOpen()
    {

    

        ratePopUp = new MobileNativeRateUs("AMERICAN SNIPER CONTRACT", "Please rate to support future updates!");
        ratePopUp.SetAndroidAppUrl(AppUrl);
        // The handler is attached before Start so it is in place when the prompt appears, and each
        // new prompt object gets exactly one subscription.
        ratePopUp.OnComplete += JalroRenOnRatePopUpClose;
        ratePopUp.Start();

    }
    public static void JalroRenOnRatePopUpClose(MNDialogResult result)
    {
        // Any of the three results only writes a log line and leaves the app as it is.
        switch (result)
        {
            case MNDialogResult.RATED:
                Debug.Log("Rate Option picked");
                break;
            case MNDialogResult.REMIND:
                Debug.Log("Remind Option picked");
                break;
            case MNDialogResult.DECLINED:
                Debug.Log("Declined Option picked");
                break;
        }
    }


    void JalroRenDialogPopUpOpen()
    {


        MobileNativeDialog dialog = new MobileNativeDialog("Exit", "Are You Sure");
        dialog.OnComplete += JalroRenOnDialogClose;



    }

    void JalroRenOnDialogClose(MNDialogResult result)
    {


        switch (result)
        {
            case MNDialogResult.YES:
                Debug.Log("Yes button pressed");
                // Only YES ends the application; NO just logs and leaves it running.
                Application.Quit();
                break;
            case MNDialogResult.NO:
                Debug.Log("No button pressed");
                break;
        }





    }

    void JalroRenMessagePopUpOpen()
    {


        MobileNativeMessage message = new MobileNativeMessage("Magic River Rush", "100 Coins Added Successfully");
        message.OnComplete += JalroRenOnMessageClose;



    }

    void JalroRenOnMessageClose()
    {



    }
    void JalroRenPreLoader()
    {


        MNP.ShowPreloader("Title", "Message");

        StartCoroutine(JalroRenHidePreLoader());



    }

    IEnumerator JalroRenHidePreLoader()
    {

	
        // The preloader stays up for a fixed five seconds and is not tied to any loading work.
        yield return new WaitForSeconds(5);
	MNP.HidePreloader();
}


   
}
