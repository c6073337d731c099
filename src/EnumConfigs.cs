/// <summary>
/// The codes of the kit. NativeAPI matches LeaderBoardCode and AchievementCode by name, case
/// ignored, against lbkey and ackey in the remote config.
/// </summary>
public class EnumConfigs
{
    public enum DialogResultCode { YES, NO }

    public enum GameStatusCode { DEVELOPMENT }

    public enum ServiceProviderCode { NONE, GAMECENTER, GOOGLEPLAYSERVICES }

    public enum AdProviderCode { ADMOB, IAD }

    public enum AdTypeCode { BANNER, INTERSTITIAL }

    public enum GameTypeCode { INFINITYRUNNERGAME2D, FRUITLINK, TESTGAME, GUITAR, JEWELSTAR3, BERRY3, JELLY3, HIDDEN, PRISONRUN, ROADCROSSING, RANGERVSDINO, PIANO }

    /// <summary>
    /// PluginConfigs' BasePlugins and WrapperPlugins folders.
    /// </summary>
    public enum PluginType { BASE, WRAPPER }

    public enum LeaderBoardCode { INTBESTSCORE }

    public enum AchievementCode { INCREMENT }

    public enum SkuNameCode { REMOVEADS }
}
