// Stand-in for the mobile native plugin's device UI, sharing and analytics (MNP, MobileNativeDialog,
// MobileNativeMessage, UM_NotificationController, AndroidNativeUtility, UM_ShareUtility,
// GoogleAnalytics): no device, only the calls that NativeAPI makes. What the device would show is
// printed; the user's answer to a dialog or message is one call of the host.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each call prints to the console what the device would show; only the open dialogs, the open
/// messages and the analytics tracking id are kept. Each dialog and message joins its own open list
/// when constructed; PressButton and PressOk take the newest one still open, remove it before
/// raising its OnComplete, and do nothing when none is open.
/// </summary>
public enum MNDialogResult { YES, NO }

public static class MNP
{
    public static void ShowPreloader(string title, string message)
    {
        Console.WriteLine("Device: preloader shown: " + title + " - " + message);
    }

    public static void HidePreloader()
    {
        Console.WriteLine("Device: preloader hidden");
    }
}

public class MobileNativeDialog
{
    static readonly List<MobileNativeDialog> open = new List<MobileNativeDialog>();

    public event Action<MNDialogResult> OnComplete = delegate { };

    public MobileNativeDialog(string title, string message)
    {
        Console.WriteLine("Device: dialog shown: " + title + " - " + message + " [YES] [NO]");
        open.Add(this);
    }

    /// <summary>
    /// The user presses a button of the dialog on top.
    /// </summary>
    public static void PressButton(MNDialogResult result)
    {
        if (open.Count == 0) { return; }
        MobileNativeDialog dialog = open[open.Count - 1];
        open.Remove(dialog);
        Console.WriteLine("Device: dialog answered " + result);
        dialog.OnComplete(result);
    }
}

public class MobileNativeMessage
{
    static readonly List<MobileNativeMessage> open = new List<MobileNativeMessage>();

    public event Action OnComplete = delegate { };

    public MobileNativeMessage(string title, string message)
    {
        Console.WriteLine("Device: message shown: " + title + " - " + message + " [OK]");
        open.Add(this);
    }

    /// <summary>
    /// The user closes the message on top.
    /// </summary>
    public static void PressOk()
    {
        if (open.Count == 0) { return; }
        MobileNativeMessage message = open[open.Count - 1];
        open.Remove(message);
        Console.WriteLine("Device: message closed");
        message.OnComplete();
    }
}

public class UM_NotificationController
{
    public static UM_NotificationController Instance { get; } = new UM_NotificationController();

    public void ShowNotificationPoup(string title, string message)
    {
        Console.WriteLine("Device: notification: " + title + " - " + message);
    }
}

public static class AndroidNativeUtility
{
    public static void OpenAppRatingPage(string url)
    {
        Console.WriteLine("Device: open " + url);
    }
}

public static class UM_ShareUtility
{
    public static void ShareMedia(string title, string message)
    {
        Console.WriteLine("Share sheet: " + title + " - " + message);
    }

    public static void ShareMedia(string title, string message, Texture2D image)
    {
        Console.WriteLine("Share sheet: " + title + " - " + message + ", " + Describe(image));
    }

    public static void TwitterShare(string title, Texture2D image)
    {
        Console.WriteLine("Twitter share: " + title + ", " + Describe(image));
    }

    public static void FacebookShare(string title, Texture2D image)
    {
        Console.WriteLine("Facebook share: " + title + ", " + Describe(image));
    }

    static string Describe(Texture2D image)
    {
        return image == null ? "no image" : "image " + image.width + "x" + image.height;
    }
}

public static class GoogleAnalytics
{
    public static string TrackingId { get; private set; }

    public static void SetTrackingId(string trackingId)
    {
        TrackingId = trackingId;
        Console.WriteLine("Analytics: tracking id " + trackingId);
    }
}
