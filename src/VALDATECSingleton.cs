/*
 * Gives each MonoBehaviour type T one shared instance. Instance first looks for an existing object
 * of T in the scene; if there is none, it creates a named GameObject with T added and keeps it
 * across scene loads.
 */
using UnityEngine;

/// <summary>
/// Generic TYPE of Singleton class
/// </summary>
/// <typeparam name="T">Instance or Native API instance</typeparam>
public class VALDATECSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;
    static object _lock = new object();
    static bool applicationIsQuitting = false;

    /// <summary>
    /// Singleton API instance
    /// </summary>
    public static T Instance
    {
        get
        {
            if (applicationIsQuitting)
            {
                return null;
            }
            lock (_lock)
            {
                if (_instance == null)
                {                    
                    _instance = (T) FindObjectOfType(typeof(T));
                    // When more than one object of T exists, the first one found is returned and
                    // no new object is created.
                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        return _instance;
                    }
                    
                    if (_instance == null)
                    {                        
                        GameObject singleton = new GameObject();
                        _instance = singleton.AddComponent<T>();
                        singleton.name = "[VALDATEC]" + typeof(T).ToString();
                        
                        DontDestroyOnLoad(singleton);
                    }
                }

                return _instance;
            }
        }
    }

    public void OnDestroy()
    {
        // Static fields exist once per T, so destroying any object of this T sets the flag, and
        // Instance returns null for that T from then on.
        applicationIsQuitting = true;
    }
}
