/*
 * Opens the Android share sheet with a fixed subject and body, using Unity's Java bridge. It
 * builds an ACTION_SEND intent of type text/plain and adds the subject and text extras. It then
 * starts the intent from the current Unity player activity.
 */
using UnityEngine;

public class ShareApp : MonoBehaviour {

    public static string subject = "American Sniper Contract";
    public static string body = " Play It and Get It On The PlayStore At Link   https://play.google.com/store/apps/details?id=com.examplestudio.americansnipercontract&hl=en";

    /// <summary>
    /// Calls Android Java classes through AndroidJavaClass, so it can only work in an Android
    /// player build.
    /// </summary>
    public static void  shareText()
    {
        MonoBehaviour.print("sharing pop up");
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Intent setters return the intent itself, so these calls are typed AndroidJavaObject and
        // their return values are dropped.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);

    }
}
