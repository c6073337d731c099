/*
 * Settings asset holding a game ID and a JSON string, reached through a static Instance that loads
 * the asset once and caches it.
 */
using UnityEngine;

public class NativeSettings : ScriptableObject
{
	public string GameID;
	public string JsonFromBase;

	static NativeSettings instance = null;
	public static NativeSettings Instance
	{
	    get
	    {
	        if (instance == null)
	        {
	            instance = Resources.Load(PluginConfigs.NATIVE_SETTINGS_NAME) as NativeSettings;
	            // With no asset in Resources, a blank in-memory instance is created, so Instance
	            // never returns null.
	            if (instance == null)
	            {
	                instance = CreateInstance<NativeSettings>();
	            }
	        }
	        return instance;
	    }
	}
}
