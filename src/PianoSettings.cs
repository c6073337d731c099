/*
 * Lazily provides one shared settings asset, loaded from Resources under a configured name, or an
 * empty in-memory instance when none loads.
 */
using UnityEngine;

public class PianoSettings : ScriptableObject
{
	public string GameID;
	public string JsonFromBase;

	static PianoSettings instance = null;
	public static PianoSettings Instance
	{
		get
		{
			if(instance == null)
			{
				instance = Resources.Load (PluginConfigs.PIANO_SETTINGS_NAME) as PianoSettings;
				// The fallback means callers never get null, though its string fields stay null
				// and the created object is not written to disk.
				if(instance == null)
					instance = CreateInstance<PianoSettings>();
				
			}
			return instance; 
		}
	}
}
