/*
 * Writes Unity console logs only on listed test devices or when the remote game status reads as
 * development. Each log call stores its message in one shared static field, and GetLog then
 * formats that field with a fixed tag, so the field must be set before GetLog runs. The test
 * device list is filled on the first Instance access.
 */
using UnityEngine;

using System.Collections.Generic;

public class DebugAPI
{
    public const string ADMOB_BANNER_TEST_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public const string ADMOB_INTERSTITIAL_TEST_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

    #region Singleton Region

    /// <summary>
    /// Keys are only labels; IsTestMachine compares the device identifier against the values.
    /// </summary>
    static Dictionary<string, string> LIST_TEST_DEVICES = new Dictionary<string, string>();
    static DebugAPI instance = null;    
	public static DebugAPI Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DebugAPI();

                LIST_TEST_DEVICES.Add("DeveloperALaptopDeviceID", "51d637a13a5b8fa9ef4de3bd9e9eb9fdda56296d");
                LIST_TEST_DEVICES.Add("DeveloperBDesktopPCDeviceID", "8413d9a0486c8a8458de29a30ec923ac1b176d52");
                LIST_TEST_DEVICES.Add("DeveloperBiMacPCDeviceID", "5479F024-2250-5C2F-AC1B-741F9EA44CE9");
                LIST_TEST_DEVICES.Add("EmulatorIPhone6DeviceID", "7A3148E2-04E0-4C70-9B92-7278B5BFEE7B");
            }
            return instance;
        }
    }
    #endregion


    #region Singleton API Region

    static string TAG = "[VALDATEC]>";
    static object objectLog;

    /// <summary>
    /// Returns true only when the remote game status matches the development code name, ignoring
    /// case. A missing game, any other status or any exception gives false. The exception message
    /// goes straight to Debug.LogError rather than through LogError, so this check does not call
    /// itself.
    /// </summary>
    public bool IsDevelopment()
    {
        try
        {
            RemoteConfig.Game game = GameAPI.Instance.getRemoteConfig().getGame();
            if (game != null)
            {
                if (StringAPI.Instance.equalIgnoreCase(game.getStatus(), EnumConfigs.GameStatusCode.DEVELOPMENT.ToString()))
                {
                    return true;
                }
            }
        }
        catch (System.Exception ex)
        {
            objectLog = ex.Message;
            Debug.LogError(GetLog());
        }        
        return false;
    }

    public void Log(object pObject)
    {
        // IsTestMachine runs first, so on a listed device the remote config is not read at all.
        if (IsTestMachine() || IsDevelopment())
        {
            objectLog = pObject;
            Debug.Log(GetLog());
        }
    }

    public void LogWarning(object pObject)
    {
        if (IsTestMachine() || IsDevelopment())
        {
            objectLog = pObject;
            Debug.LogWarning(GetLog());
        }
    }

    public void LogError(object pObject)
    {
        if (IsTestMachine() || IsDevelopment())
        {
            objectLog = pObject;
            Debug.LogError(GetLog());
        }        
    }
    #endregion


    #region Private methods region        
    public bool IsTestMachine()
    {
        // The identifier is matched against each value ignoring case, so an entry stored in lower
        // case still matches an upper-case identifier.
        string pID = SystemInfo.deviceUniqueIdentifier;
        foreach (var key in LIST_TEST_DEVICES.Keys)
        {
            string value = LIST_TEST_DEVICES[key];
            if (StringAPI.Instance.equalIgnoreCase(pID, value))
            {
                return true;
            }
        }
        return false;
    }

    public string GetLog()
    {
        // Result has the form "[VALDATEC]>" + message + newline. A null message gives only the tag
        // and the newline.
        return TAG + objectLog + "\n";
    }

    public void WriteLogToFile()
    {
    }

    public void SendLogToServer()
    {
    }

    #endregion
}
