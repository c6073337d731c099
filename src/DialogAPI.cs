using System;
using UnityEngine;
using VALDATEC.Native;

/// <summary>
/// Thin logging wrapper that forwards dialog, message, preloader and notification requests to
/// NativeAPI.
/// </summary>
public class DialogAPI : VALDATECSingleton<DialogAPI>
{

    void Awake () {}

	void Start () {}
	
	void Update () {}

    /// <summary>
    /// Initialize preloader for scene
    /// </summary>
    public void Init()
    {        
        NativeAPI.Instance.Init();
    }

    public void ShowPreloader(string title, string message)
    {
        DebugAPI.Instance.Log("DialogAPI ShowPreloader title:"+title+", message:"+message);
        NativeAPI.Instance.ShowPreloader(title, message);        
    }

    public void HidePreloader()
    {
        DebugAPI.Instance.Log("DialogAPI HidePreloader");
        NativeAPI.Instance.HidePreloader();
    }

    public void ShowMobileNativeDialog(string title, string message)
    {
        DebugAPI.Instance.Log("DialogAPI ShowMobileNativeDialog title:" + title + ", message:" + message);
        NativeAPI.Instance.ShowMobileNativeDialog(title, message);
        // A new handler is added on every call and never removed. After three dialogs, one
        // completion logs three times.
        NativeAPI.Instance.OnDialogComplete += (result) =>
        {
            switch (result)
            {
                case EnumConfigs.DialogResultCode.YES:
                    DebugAPI.Instance.Log("DialogAPI ShowMobileNativeDialog YES");
                    break;
                case EnumConfigs.DialogResultCode.NO:
                    DebugAPI.Instance.Log("DialogAPI ShowMobileNativeDialog NO");
                    break;
                default:
                    break;
            }
            DebugAPI.Instance.Log("DialogAPI ShowMobileNativeMessage NativeAPI.Instance.OnDialogComplete += (result) =>");
        };
    }

    public void ShowMobileNativeMessage(string title, string message)
    {
        DebugAPI.Instance.Log("DialogAPI ShowMobileNativeMessage title:" + title + ", message:" + message);
        NativeAPI.Instance.ShowMobileNativeMessage(title, message);
        // Same as the dialog handler: handlers pile up with each call, one per message shown.
        NativeAPI.Instance.OnMessageComplete += () => 
        {
            DebugAPI.Instance.Log("DialogAPI ShowMobileNativeMessage NativeAPI.Instance.OnMessageComplete += () =>");
        };
    }

    public void ShowNotificationPopups(string title, string message)
    {
        DebugAPI.Instance.Log("DialogAPI ShowNotificationPopups title:" + title + ", message:" + message);
        NativeAPI.Instance.ShowNotificationPopups(title, message);        
    }

    /// <summary>
    /// Not attached to any event here, so it runs only if something subscribes it.
    /// </summary>
    private void HandleOnDialogComplete(EnumConfigs.DialogResultCode result)
    {
        DebugAPI.Instance.Log("DialogAPI OnDialogClose");

        // Results other than YES and NO are ignored without a log line.
        switch (result)
        {
            case EnumConfigs.DialogResultCode.YES:
                DebugAPI.Instance.Log("DialogAPI HandleOnDialogComplete: Yes button pressed");
                break;
            case EnumConfigs.DialogResultCode.NO:
                DebugAPI.Instance.Log("DialogAPI HandleOnDialogComplete: No button pressed");
                break;
        }
    } 

    private void HandleOnMessageComplete()
    {
        DebugAPI.Instance.Log("DialogAPI HandleOnMessageComplete");        
    }



    #region Action region

    private static System.Action<EnumConfigs.DialogResultCode> onShowMobileNativeDialogResultActionHandle;

    private static System.Action onShowMobileNativeMessageResultActionHandle;

    #endregion
}
