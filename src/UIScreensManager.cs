/*
 * Starts the game screens in one place. The buildings, upgrades, fortune wheel, engineers and shop
 * screens each get the tutorial data; the settings screen is started without it. Each screen must
 * be set in the inspector, since Init calls them all without null checks.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using Tutorial;

public class UIScreensManager : MonoBehaviour
{
    [SerializeField]
    [Required]
    private UIBuildingsScreenVisualManager buildingsScreenVisualManager;
    [SerializeField]
    [Required]
    private UIUpgradesScreenVisualManager upgradesScreenVisualManager;
    [SerializeField]
    [Required]
    private UIEngineersScreenManager engineersScreenManager;
    [SerializeField]
    [Required]
    private UIShopScreenVisualManager shopScreenVisualManager;
    [SerializeField]
    [Required]
    private UIFortuneWheelScreenManager fortuneWheelScreenManager;
    [SerializeField]
    [Required]
    private UISettingsScreenManager settingsScreenManager;

    public void Init(TutorialData tutorialData)
    {
        buildingsScreenVisualManager.Init(tutorialData);
        upgradesScreenVisualManager.Init(tutorialData);
        fortuneWheelScreenManager.Init(tutorialData);
        engineersScreenManager.Init(tutorialData);
        settingsScreenManager.Init();
        shopScreenVisualManager.Init(tutorialData);
    }
}
