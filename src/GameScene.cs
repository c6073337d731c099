using System.Collections.Generic;

/// <summary>
/// A registered game: the scene it starts in and the scenes from which the back key quits it.
/// </summary>
public class GameScene
{
    private EnumConfigs.GameTypeCode gameTypeCode;
    private string scene;
    private List<string> listQuitScene;

    /// <summary>
    /// The game quits from the scene it starts in.
    /// </summary>
    public GameScene(EnumConfigs.GameTypeCode gameTypeCode, string scene)
        : this(gameTypeCode, scene, new List<string>() { scene })
    {
    }

    public GameScene(EnumConfigs.GameTypeCode gameTypeCode, string scene, List<string> listQuitScene)
    {
        this.gameTypeCode = gameTypeCode;
        this.scene = scene;
        this.listQuitScene = listQuitScene;
    }

    public List<string> GetListQuitScene() { return this.listQuitScene; }
}
