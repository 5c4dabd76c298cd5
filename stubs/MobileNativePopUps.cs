// Stand-in for the native pop-ups plug-in, that is, the device's dialogs: a shown pop-up is logged and
// stays open until the host answers it (MNP.Answer), which fires its OnComplete once.
using System;
using UnityEngine;

public enum MNDialogResult { RATED, REMIND, DECLINED, YES, NO }

public class MobileNativeRateUs
{
    string title, message, url;
    public event Action<MNDialogResult> OnComplete;

    public MobileNativeRateUs(string title, string message)
    {
        this.title = title;
        this.message = message;
    }

    public void SetAndroidAppUrl(string url)
    {
        this.url = url;
    }

    public void Start()
    {
        MNP.Show("Rate pop-up", title, message, result =>
        {
            if (result == MNDialogResult.RATED)
                Application.OpenURL(url);
            if (OnComplete != null)
                OnComplete(result);
        });
    }
}

public class MobileNativeDialog
{
    public event Action<MNDialogResult> OnComplete;

    public MobileNativeDialog(string title, string message)
    {
        MNP.Show("Dialog pop-up", title, message, result =>
        {
            if (OnComplete != null)
                OnComplete(result);
        });
    }
}

public class MobileNativeMessage
{
    public event Action OnComplete;

    public MobileNativeMessage(string title, string message)
    {
        MNP.Show("Message pop-up", title, message, result =>
        {
            if (OnComplete != null)
                OnComplete();
        });
    }
}

public static class MNP
{
    static Action<MNDialogResult> open;

    internal static void Show(string kind, string title, string message, Action<MNDialogResult> answer)
    {
        Debug.Log(kind + ": " + title + " / " + message);
        open = answer;
    }

    /// <summary>
    /// Answers the open pop-up; false when none is open.
    /// </summary>
    public static bool Answer(MNDialogResult result)
    {
        Action<MNDialogResult> answer = open;
        open = null;
        if (answer == null)
            return false;
        Debug.Log("Pop-up answered " + result);
        answer(result);
        return true;
    }

    public static void ShowPreloader(string title, string message)
    {
        Debug.Log("Preloader shown: " + title + " / " + message);
    }

    public static void HidePreloader()
    {
        Debug.Log("Preloader hidden");
    }
}
