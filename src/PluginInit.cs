using UnityEngine;

/// <summary>
/// Unity runs Awake before any Start, so every plugin bridge is initialized before other scripts'
/// Start methods run.
/// </summary>
public class PluginInit : VALDATECSingleton<PluginInit> {
	// Use this for initialization
	void Awake ()
	{
		//Init all plugins here call Init API First.  
		//All will listen to event come back to unity and handle game call back on the same way~.
		VALDATECSingleton<GameAPI>.Instance.Init ();
		VALDATECSingleton<VALDATEC.PluginManager.PluginManagerAPI>.Instance.Init ();
		VALDATECSingleton<AdAPI>.Instance.Init();
		VALDATECSingleton<ShareAPI>.Instance.Init();
		VALDATECSingleton<DialogAPI>.Instance.Init();
		VALDATECSingleton<GameServiceAPI>.Instance.Init();
		VALDATECSingleton<IAPAPI>.Instance.Init();
	}

}
