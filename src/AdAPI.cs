using UnityEngine;
using VALDATEC.Native;

/// <summary>
/// This class handle all ad request
/// </summary>
public class AdAPI : VALDATECSingleton<AdAPI>
{
    void Awake() { }
    void Start() { }
    void Update() { }

    #region API region

    /// <summary>
    /// Initialize ad component of Unity
    /// </summary>
    public void Init()
    {
        NativeAPI.Instance.Init();
    }

    public void CreateAdBanner(TextAnchor textAnchor)
    {
        DebugAPI.Instance.Log("AdAPI CreateAdBanner textAnchor:" + textAnchor);
        NativeAPI.Instance.CreateAdBanner(textAnchor);
    }

    #endregion
}
