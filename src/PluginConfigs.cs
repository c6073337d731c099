/// <summary>
/// Holds the shared strings that plugin tooling builds paths, file names and preprocessor lines
/// from: separators, folder names, file postfixes, extensions, and a group of five names for each
/// plugin. Each derived plugin name is made by joining a base plugin name with EDITOR_PATH,
/// POSTFIX_SETTINGS_FILE, POSTFIX_API_FILE, or UNDERLINE plus POSTFIX_ENABLED_VALUE. All fields are
/// static but not readonly, and their initializers run once, in textual order, when the class is
/// first used, so a field must be declared after every field it reads or it would read null.
/// Assigning a new value to a base string at runtime leaves the names already derived from it
/// unchanged.
/// </summary>
public class PluginConfigs {
    // basic
    public static string DS = "/";
    /// <summary>
    /// DOT, STAR and UNDERLINE are single-character pieces. Of these, only UNDERLINE is joined into
    /// other fields in this class, as in "Piano" + "_" + "Enabled".
    /// </summary>
    public static string DOT = ".";
    public static string STAR = "*";
    public static string UNDERLINE = "_";
    /// <summary>
    /// None of these three root names are combined with other fields here. VALDATEC_GO_ROOT is
    /// VALDATEC_ROOT wrapped in square brackets.
    /// </summary>
    public static string ASSETS_ROOT = "Assets";
    public static string VALDATEC_ROOT = "VALDATEC";
    public static string VALDATEC_GO_ROOT = "[VALDATEC]";

    // paths that the user does not need to touch
    public static string RESOURCES_PATH = "Resources";
    /// <summary>
    /// PLUGINS_PATH and ANDROID_PATH are both declared before ANDROID_MANIFEST_FILE_PATH, which
    /// joins them with DS into "/Plugins/Android/AndroidManifest.xml". That path starts with a
    /// separator and does not include ASSETS_ROOT.
    /// </summary>
    public static string PLUGINS_PATH = "Plugins";
    // #android
    public static string ANDROID_PATH = "Android";
    // #ios
    public static string IOS_PATH = "iOS";
    // #wp8
    public static string WP8_PATH = "WP8";
    // #WinStoreApp
    public static string WSA_PATH = "WSA";

    /// <summary>
    /// Like the other folder names here, these are bare segments with no separator, so any path
    /// joining them needs DS between segments.
    /// </summary>
    public static string X86_PATH = "x86";
    public static string X86_64_PATH = "x86_64";
    // #standard assets
    public static string STANDARD_ASSETS_PATH = "Standard Assets";
    /// <summary>
    /// Both standard-assets names contain spaces, so a path built from them has a space inside a
    /// segment.
    /// </summary>
    public static string PRO_STANDARD_ASSETS_PATH = "Pro Standard Assets";
    // #streaming assets
    public static string STREAMING_ASSETS_PATH = "StreamingAssets";
    // #web player template
    public static string WEB_PLAYER_TEMPLATES_PATH = "WebPlayerTemplates";
    //#gizmos
    public static string GIZMOS_PATH = "Gizmos";

    // paths that will be used internally
    public static string SCRIPTS_PATH = "Scripts";
    /// <summary>
    /// EDITOR_PATH is also the suffix of every *_EDITOR_NAME field, for example "Piano" + "Editor"
    /// = "PianoEditor". Changing it changes both the folder name and all of those derived names.
    /// </summary>
    public static string EDITOR_PATH = "Editor";
    public static string APIS_PATH = "APIs";

    // basic file postfix
    public static string POSTFIX_API_FILE = "API";
    /// <summary>
    /// The settings and API postfixes are appended with no separator, so "Piano" becomes
    /// "PianoSettings" and "PianoAPI".
    /// </summary>
    public static string POSTFIX_SETTINGS_FILE = "Settings";
    /// <summary>
    /// In this class, POSTFIX_ENABLED_VALUE is only used after UNDERLINE, in the *_DEFINE_NAME
    /// fields such as "Piano_Enabled".
    /// </summary>
    public static string POSTFIX_ENABLED_VALUE = "Enabled";
    // asset
    public static string ASSET_EXTENSION = "asset";
    // code file
    public static string CS_EXTENSION = "cs";
    // #JavaScript
    public static string JS_EXTENSION = "js";

    // file path
    //#android
    public static string ANDROID_MANIFEST_FILE_PATH = PluginConfigs.DS + PluginConfigs.PLUGINS_PATH + PluginConfigs.DS + PluginConfigs.ANDROID_PATH + PluginConfigs.DS + "AndroidManifest.xml";

    // marco define
    public static string ENABLE_PLUGIN_STR = "#define ";
    /// <summary>
    /// The two prefixes differ only by a leading "//", and both end in a space. Prefixing a define
    /// name gives "#define Piano_Enabled" or "//#define Piano_Enabled", which is the same directive
    /// commented out.
    /// </summary>
    public static string DISABLE_PLUGIN_STR = "//#define ";

    // custom

    // folder: all custom valdatec plugins
    public static string BASE_PLUGINS_PATH = "BasePlugins";
    /// <summary>
    /// Both plugin folder names are plain segment names without separators, like the platform
    /// folder names above.
    /// </summary>
    public static string WRAPPER_PLUGINS_PATH = "WrapperPlugins";
    // folder: all common apis
    public static string COMMON_APIS_PATH = "CommonAPIs";

    // go name for plugin init
    public static string GO_PLUGIN_INIT = "PluginInit";

    // plugin path
    public static string PLUGINMANAGER_PLUGIN_NAME = "PluginManager";
    /// <summary>
    /// Each plugin group follows this pattern. Here the editor, settings and API names come out as
    /// "PluginManagerEditor", "PluginManagerSettings" and "PluginManagerAPI". The GAMEOBJECT_API
    /// field takes its suffix from POSTFIX_API_FILE.
    /// </summary>
    public static string PLUGINMANAGER_EDITOR_NAME = PLUGINMANAGER_PLUGIN_NAME + EDITOR_PATH;
    public static string PLUGINMANAGER_SETTINGS_NAME = PLUGINMANAGER_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string PLUGINMANAGER_GAMEOBJECT_API_NAME = PLUGINMANAGER_PLUGIN_NAME + POSTFIX_API_FILE;

    /// <summary>
    /// This evaluates to "PluginManager_Enabled", the base name, an underscore and "Enabled".
    /// </summary>
    public static string PLUGINMANAGER_DEFINE_NAME = PLUGINMANAGER_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;

    /// <summary>
    /// No plugin group reads another group's fields. A new plugin needs its own base-name field,
    /// declared first, and four derived fields declared after it.
    /// </summary>
    public static string BESTHTTP_PLUGIN_NAME = "BestHTTP";
    public static string BESTHTTP_EDITOR_NAME = BESTHTTP_PLUGIN_NAME + EDITOR_PATH;
    public static string BESTHTTP_SETTINGS_NAME = BESTHTTP_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string BESTHTTP_GAMEOBJECT_API_NAME = BESTHTTP_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string BESTHTTP_DEFINE_NAME = BESTHTTP_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;

    public static string JSONNET_PLUGIN_NAME = "JsonNet";
    public static string JSONNET_EDITOR_NAME = JSONNET_PLUGIN_NAME + EDITOR_PATH;
    public static string JSONNET_SETTINGS_NAME = JSONNET_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string JSONNET_GAMEOBJECT_API_NAME = JSONNET_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string JSONNET_DEFINE_NAME = JSONNET_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;

    public static string NATIVE_PLUGIN_NAME = "Native";
    public static string NATIVE_EDITOR_NAME = NATIVE_PLUGIN_NAME + EDITOR_PATH;
    public static string NATIVE_SETTINGS_NAME = NATIVE_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string NATIVE_GAMEOBJECT_API_NAME = NATIVE_PLUGIN_NAME + POSTFIX_API_FILE;

    /// <summary>
    /// The define name here is "Native_Enabled". Because ENABLE_PLUGIN_STR and DISABLE_PLUGIN_STR
    /// are declared earlier, they are already set whenever this group is read.
    /// </summary>
    public static string NATIVE_DEFINE_NAME = NATIVE_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string FRUITLINK_PLUGIN_NAME = "FruitLink";
    public static string FRUITLINK_EDITOR_NAME = FRUITLINK_PLUGIN_NAME + EDITOR_PATH;
    public static string FRUITLINK_SETTINGS_NAME = FRUITLINK_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string FRUITLINK_GAMEOBJECT_API_NAME = FRUITLINK_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string FRUITLINK_DEFINE_NAME = FRUITLINK_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string STARTAPP_PLUGIN_NAME = "StartApp";
    public static string STARTAPP_EDITOR_NAME = STARTAPP_PLUGIN_NAME + EDITOR_PATH;
    public static string STARTAPP_SETTINGS_NAME = STARTAPP_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string STARTAPP_GAMEOBJECT_API_NAME = STARTAPP_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string STARTAPP_DEFINE_NAME = STARTAPP_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    /// <summary>
    /// Derived names keep the base name's casing exactly, so this group gives
    /// "Infinityrunnergame2dEditor" and "Infinityrunnergame2d_Enabled". Only the field identifiers
    /// are upper case.
    /// </summary>
    public static string INFINITYRUNNERGAME2D_PLUGIN_NAME = "Infinityrunnergame2d";
    public static string INFINITYRUNNERGAME2D_EDITOR_NAME = INFINITYRUNNERGAME2D_PLUGIN_NAME + EDITOR_PATH;
    public static string INFINITYRUNNERGAME2D_SETTINGS_NAME = INFINITYRUNNERGAME2D_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string INFINITYRUNNERGAME2D_GAMEOBJECT_API_NAME = INFINITYRUNNERGAME2D_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string INFINITYRUNNERGAME2D_DEFINE_NAME = INFINITYRUNNERGAME2D_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string OIAB_PLUGIN_NAME = "OIAB";
    public static string OIAB_EDITOR_NAME = OIAB_PLUGIN_NAME + EDITOR_PATH;
    public static string OIAB_SETTINGS_NAME = OIAB_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string OIAB_GAMEOBJECT_API_NAME = OIAB_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string OIAB_DEFINE_NAME = OIAB_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string JELLY3_PLUGIN_NAME = "Jelly3";
    public static string JELLY3_EDITOR_NAME = JELLY3_PLUGIN_NAME + EDITOR_PATH;
    public static string JELLY3_SETTINGS_NAME = JELLY3_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string JELLY3_GAMEOBJECT_API_NAME = JELLY3_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string JELLY3_DEFINE_NAME = JELLY3_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string BERRY3_PLUGIN_NAME = "Berry3";
    public static string BERRY3_EDITOR_NAME = BERRY3_PLUGIN_NAME + EDITOR_PATH;
    public static string BERRY3_SETTINGS_NAME = BERRY3_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string BERRY3_GAMEOBJECT_API_NAME = BERRY3_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string BERRY3_DEFINE_NAME = BERRY3_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string GUITAR_PLUGIN_NAME = "Guitar";
    public static string GUITAR_EDITOR_NAME = GUITAR_PLUGIN_NAME + EDITOR_PATH;
    public static string GUITAR_SETTINGS_NAME = GUITAR_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string GUITAR_GAMEOBJECT_API_NAME = GUITAR_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string GUITAR_DEFINE_NAME = GUITAR_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string JEWELSTAR3_PLUGIN_NAME = "JewelStar3";
    public static string JEWELSTAR3_EDITOR_NAME = JEWELSTAR3_PLUGIN_NAME + EDITOR_PATH;
    public static string JEWELSTAR3_SETTINGS_NAME = JEWELSTAR3_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string JEWELSTAR3_GAMEOBJECT_API_NAME = JEWELSTAR3_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string JEWELSTAR3_DEFINE_NAME = JEWELSTAR3_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string HIDDEN_PLUGIN_NAME = "Hidden";
    public static string HIDDEN_EDITOR_NAME = HIDDEN_PLUGIN_NAME + EDITOR_PATH;
    public static string HIDDEN_SETTINGS_NAME = HIDDEN_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string HIDDEN_GAMEOBJECT_API_NAME = HIDDEN_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string HIDDEN_DEFINE_NAME = HIDDEN_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string BUBBLEBUNNY_PLUGIN_NAME = "BubbleBunny";
    public static string BUBBLEBUNNY_EDITOR_NAME = BUBBLEBUNNY_PLUGIN_NAME + EDITOR_PATH;
    public static string BUBBLEBUNNY_SETTINGS_NAME = BUBBLEBUNNY_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string BUBBLEBUNNY_GAMEOBJECT_API_NAME = BUBBLEBUNNY_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string BUBBLEBUNNY_DEFINE_NAME = BUBBLEBUNNY_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string PRISONRUN_PLUGIN_NAME = "PrisonRun";
    public static string PRISONRUN_EDITOR_NAME = PRISONRUN_PLUGIN_NAME + EDITOR_PATH;
    public static string PRISONRUN_SETTINGS_NAME = PRISONRUN_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string PRISONRUN_GAMEOBJECT_API_NAME = PRISONRUN_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string PRISONRUN_DEFINE_NAME = PRISONRUN_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string ROADCROSSING_PLUGIN_NAME = "RoadCrossing";
    public static string ROADCROSSING_EDITOR_NAME = ROADCROSSING_PLUGIN_NAME + EDITOR_PATH;
    public static string ROADCROSSING_SETTINGS_NAME = ROADCROSSING_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string ROADCROSSING_GAMEOBJECT_API_NAME = ROADCROSSING_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string ROADCROSSING_DEFINE_NAME = ROADCROSSING_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string RANGERVSDINO_PLUGIN_NAME = "RangerVsDino";
    public static string RANGERVSDINO_EDITOR_NAME = RANGERVSDINO_PLUGIN_NAME + EDITOR_PATH;
    public static string RANGERVSDINO_SETTINGS_NAME = RANGERVSDINO_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string RANGERVSDINO_GAMEOBJECT_API_NAME = RANGERVSDINO_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string RANGERVSDINO_DEFINE_NAME = RANGERVSDINO_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string JIGSAW_PLUGIN_NAME = "JigSaw";
    public static string JIGSAW_EDITOR_NAME = JIGSAW_PLUGIN_NAME + EDITOR_PATH;
    public static string JIGSAW_SETTINGS_NAME = JIGSAW_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string JIGSAW_GAMEOBJECT_API_NAME = JIGSAW_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string JIGSAW_DEFINE_NAME = JIGSAW_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    /// <summary>
    /// An all-capitals base name produces names such as "GMASettings" and "GMA_Enabled", with no
    /// separator between the base and the postfix.
    /// </summary>
    public static string GMA_PLUGIN_NAME = "GMA";
    public static string GMA_EDITOR_NAME = GMA_PLUGIN_NAME + EDITOR_PATH;
    public static string GMA_SETTINGS_NAME = GMA_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string GMA_GAMEOBJECT_API_NAME = GMA_PLUGIN_NAME + POSTFIX_API_FILE;

    public static string GMA_DEFINE_NAME = GMA_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
    public static string PIANO_PLUGIN_NAME = "Piano";
    public static string PIANO_EDITOR_NAME = PIANO_PLUGIN_NAME + EDITOR_PATH;
    public static string PIANO_SETTINGS_NAME = PIANO_PLUGIN_NAME + POSTFIX_SETTINGS_FILE;
    public static string PIANO_GAMEOBJECT_API_NAME = PIANO_PLUGIN_NAME + POSTFIX_API_FILE;

    /// <summary>
    /// This is the last plugin group. Any group added after it can read every field above, since
    /// all of them are initialized before its initializer runs.
    /// </summary>
    public static string PIANO_DEFINE_NAME = PIANO_PLUGIN_NAME + UNDERLINE + POSTFIX_ENABLED_VALUE;
}
