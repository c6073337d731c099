/*
 * Holds descriptive settings for one plugin, namely names, a type and a list of define file names.
 * These sit in private fields with plain setter and getter pairs that do no checks, so unset
 * strings read back as null.
 */
using System.Collections.Generic;

using UnityEngine;

using VALDATEC;

/// <summary>
/// Base plugin
/// to have common properties of plugin
/// </summary>
public class BasePlugin
{
    #region Plugin common properties
    private string pluginName;
    private string defineName;
    private string settingName;
    private string gameObjectName;
    /// <summary>
    /// Starts as an empty list, so the getter returns null only if null is passed to the setter.
    /// The setter keeps the caller's list reference and the getter returns that same list, so edits
    /// made through either side change the plugin's list.
    /// </summary>
    private List<string> listDefineFiles = new List<string>();
    private EnumConfigs.PluginType pluginType;
    #endregion
    

    #region Plugin common properties setter getter
    public void SetPluginName(string p) { this.pluginName = p; }

    public string GetPluginName() { return this.pluginName; }

    public void SetDefineName(string p) { this.defineName = p; }

    public string GetDefineName() { return this.defineName; }

    public void SetSettingName(string p) { this.settingName = p; }

    public string GetSettingName() { return this.settingName; }

    public void SetGameObjectName(string p) { this.gameObjectName = p; }

    public string GetGameObjectName() { return this.gameObjectName; }

    public void SetListDefineFiles(List<string> p) { this.listDefineFiles = p; }

    public List<string> GetListDefineFiles() { return this.listDefineFiles; }

    public void SetPluginType(EnumConfigs.PluginType pt) { this.pluginType = pt; }

    public EnumConfigs.PluginType GetPluginType() { return this.pluginType; }
    #endregion
}
