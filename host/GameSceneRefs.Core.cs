using Tutorial;
using UnityEngine;

/// <summary>
/// What the parts of the game scene hand to each other; each part declares its own fields.
/// </summary>
public partial class GameSceneRefs
{
    /// <summary>
    /// The scene's root, inactive until the whole scene is built.
    /// </summary>
    public GameObject Root;

    /// <summary>
    /// The UI, under the root; it carries the Canvas and the CanvasScaler.
    /// </summary>
    public GameObject Canvas;

    /// <summary>
    /// The inactive holder of the prefabs cloned by Instantiate.
    /// </summary>
    public GameObject Templates;

    public GameObject BuildingsScreen;
    public GameObject UpgradesScreen;
    public GameObject FortuneWheelScreen;
    public GameObject EngineersScreen;
    public GameObject ShopScreen;

    /// <summary>
    /// Made before the screens, for the settings screen's Skip tutorial.
    /// </summary>
    public TutorialController TutorialController;
}
