using UnityEngine;

namespace VALDATEC.PluginManager
{
    /// <summary>
    /// Init brings the plugin manager up; nothing more is asked of it.
    /// </summary>
    public class PluginManagerAPI : VALDATECSingleton<PluginManagerAPI>
    {
        public void Init()
        {
        }

        void Awake()
        {
        }

        void Start()
        {
        }

        void Update()
        {
        }
    }
}
