/*
 * Passes generic, Twitter and Facebook share requests, with text, a texture or a screenshot, to
 * the native layer and writes a debug log line before each one. Init only initialises that native
 * layer.
 */
using UnityEngine;
using VALDATEC.Native;

/// <summary>
/// This class handle all sharing request
/// </summary>
public class ShareAPI : VALDATECSingleton<ShareAPI>
{
    void Awake() { }
    void Start() { }
    void Update() { }
    
    #region API region
    
    /// <summary>
    /// Initialize social sharing component of Unity
    /// </summary>
    public void Init()
    {
        NativeAPI.Instance.Init();
    }

    public void NativeShare(string title, string message)
    {
        DebugAPI.Instance.Log("ShareAPI NativeShare title:" + title + ", message:" + message);
        // Arguments pass through unchanged. Any result or failure of the share is left to the
        // native layer, and nothing is returned here.
        NativeAPI.Instance.NativeShare(title, message);
    }
    
    public void NativeShareScreenshot(string title, string message)
    {
        DebugAPI.Instance.Log("ShareAPI NativeShareScreenshot title:" + title + ", message:" + message);
        NativeAPI.Instance.NativeShareScreenshot(title, message);
    }

    /// <summary>
    /// Only the title is logged; the texture goes to the native layer unchanged.
    /// </summary>
    public void TwitterShare(string title, Texture2D tex)
    {
        DebugAPI.Instance.Log("ShareAPI TwitterShare title:" + title);
        NativeAPI.Instance.TwitterShare(title, tex);
    }

    public void TwitterShareScreenshot(string title)
    {
        DebugAPI.Instance.Log("ShareAPI TwitterShareScreenshot title:" + title);
        NativeAPI.Instance.TwitterShareScreenshot(title);
    }

    public void FacebookShare(string title, Texture2D tex)
    {
        DebugAPI.Instance.Log("ShareAPI FacebookShare title:"+title);
        NativeAPI.Instance.FacebookShare(title, tex);
    }

    public void FacebookShareScreenshot(string title)
    {
        DebugAPI.Instance.Log("ShareAPI FacebookShareScreenshot title:" + title);
        NativeAPI.Instance.FacebookShareScreenshot(title);
    }
        
    #endregion
}
