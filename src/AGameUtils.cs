using System;
using UnityEngine;

/// <summary>
/// Store and mail links, built from the app's bundle identifier, company and product name.
/// </summary>
public static class AGameUtils {
    public static void rateUsLink()
    {
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
    }

    public static void moreAppsLink()
    {
        Application.OpenURL("market://search?q=pub:" + Uri.EscapeDataString(Application.companyName));
    }

    public static void SendFeedbackMail()
    {
        Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString(Application.productName + " feedback"));
    }
}
