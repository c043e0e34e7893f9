using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using IdleCore;
using Tutorial;

/// <summary>
/// Engineers screen: the engineers owned, the engineers a reset would add, and the reset button
/// that opens the reset popup.
/// </summary>
public class UIEngineersScreenManager : MonoBehaviour
{
    [SerializeField, Required] private TextMeshProUGUI engineersText;
    [SerializeField, Required] private TextMeshProUGUI engineersAfterResetText;
    [SerializeField, Required] private ResetWorldButtonController resetWorldButtonController;

    public void Init(TutorialData tutorialData)
    {
        CoreEventsUnityImpl.OnWorldChangedAction += OnWorldChanged;
        OnWorldChanged(CachedPlayerData.WorldID);
        Refresh();
    }

    /// <summary>
    /// The button stays inactive while a reset would add no engineers, and taps on it are then
    /// ignored.
    /// </summary>
    public void OnResetButton()
    {
        if (resetWorldButtonController.Interactable)
        {
            PopupManager.Instance.TryDisplayResetPopup();
        }
    }

    private void Update()
    {
        Refresh();
    }

    private void OnDestroy()
    {
        CoreEventsUnityImpl.OnWorldChangedAction -= OnWorldChanged;
    }

    private void OnWorldChanged(int worldID)
    {
        resetWorldButtonController.RefreshVisual(DBs.UIVisuals.UIVisualInfos[worldID]);
    }

    private void Refresh()
    {
        Cash engineers = IdleCoreManager.Instance.UIReader.GetCurrentEngineersCount();
        Cash engineersAfterReset = IdleCoreManager.Instance.UIReader.GetEngineersCountAfterReset();

        engineersText.text = $"{engineers.ValueAsString().value} {engineers.ValueAsString().suffix}";
        engineersAfterResetText.text = $"{engineersAfterReset.ValueAsString().value} {engineersAfterReset.ValueAsString().suffix}";

        resetWorldButtonController.Refresh(engineersAfterReset.Value > 0);
    }
}
