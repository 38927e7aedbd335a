using UnityEngine;

/// <summary>
/// Opens the game's store page and the feedback mail.
/// </summary>
public static class AGameUtils
{
    public static void rateUsLink()
    {
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
    }

    public static void SendFeedbackMail()
    {
        Application.OpenURL("mailto:?subject=" + Application.bundleIdentifier + "%20feedback");
    }
}
