/*
 * Settings asset for the StartApp integration, holding a game ID, a JSON string, developer and
 * per-platform app IDs and a screen orientation, reached through a lazily loaded, cached
 * singleton.
 */
using UnityEngine;

public class StartAppSettings : ScriptableObject
{
	public string GameID;
	public string JsonFromBase;

	public string DevID;
	public string AndroidAppID;
	public string IOSAppID;
	/// <summary>
	/// Auto-rotation is the default for new assets and for the blank fallback instance.
	/// </summary>
	public ScreenOrientation ScreenOrientation = ScreenOrientation.AutoRotation;
    
	static StartAppSettings instance = null;
	public static StartAppSettings Instance
	{
	    get
	    {
	        if (instance == null)
	        {
	            instance = Resources.Load(PluginConfigs.STARTAPP_SETTINGS_NAME) as StartAppSettings;
	            // A missing asset yields an empty instance rather than null.
	            if (instance == null)
	            {
	                instance = CreateInstance<StartAppSettings>();
	            }
	        }
	        return instance;
	    }
	}
}
