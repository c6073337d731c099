/*
 * Passes preloader, dialog, message and notification requests to the native layer and writes a
 * debug log line before each one. For dialogs and messages it keeps one completion handler per
 * kind in a static field. Each call detaches the previous handler from the native event, then
 * creates and attaches a new one, so repeated calls leave a single subscriber that logs the
 * result.
 */
using System;
using UnityEngine;
using VALDATEC.Native;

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
        // The previous handler is removed before the new one is added, so one completion logs once.
        NativeAPI.Instance.OnDialogComplete -= onShowMobileNativeDialogResultActionHandle;
        // A YES or NO result logs which button was chosen, and any other code adds nothing. Every
        // result then writes the closing log line.
        onShowMobileNativeDialogResultActionHandle = (result) =>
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
        NativeAPI.Instance.OnDialogComplete += onShowMobileNativeDialogResultActionHandle;
    }

    public void ShowMobileNativeMessage(string title, string message)
    {
        DebugAPI.Instance.Log("DialogAPI ShowMobileNativeMessage title:" + title + ", message:" + message);
        NativeAPI.Instance.ShowMobileNativeMessage(title, message);
        // Same as the dialog handler: the previous handler is removed before the new one is added.
        NativeAPI.Instance.OnMessageComplete -= onShowMobileNativeMessageResultActionHandle;
        // The message handler takes no result and writes only one log line.
        onShowMobileNativeMessageResultActionHandle = () => 
        {
            DebugAPI.Instance.Log("DialogAPI ShowMobileNativeMessage NativeAPI.Instance.OnMessageComplete += () =>");
        };
        NativeAPI.Instance.OnMessageComplete += onShowMobileNativeMessageResultActionHandle;
    }

    public void ShowNotificationPopups(string title, string message)
    {
        DebugAPI.Instance.Log("DialogAPI ShowNotificationPopups title:" + title + ", message:" + message);
        NativeAPI.Instance.ShowNotificationPopups(title, message);        
    }

    /// <summary>
    /// Logs the close, then the pressed button for YES or NO; any other code leaves only the first
    /// line.
    /// </summary>
    private void HandleOnDialogComplete(EnumConfigs.DialogResultCode result)
    {
        DebugAPI.Instance.Log("DialogAPI OnDialogClose");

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

    /// <summary>
    /// This field is static, so one stored handler is shared by every DialogAPI. It stays attached
    /// to the native event after the dialog completes, until the next call replaces it.
    /// </summary>
    private static System.Action<EnumConfigs.DialogResultCode> onShowMobileNativeDialogResultActionHandle;

    /// <summary>
    /// Same lifetime as the dialog handler, but for the message completion event.
    /// </summary>
    private static System.Action onShowMobileNativeMessageResultActionHandle;

    #endregion
}
