/*
 * Runs a sliding SFX toggle. Awake records the background's unmuted x position and the normal
 * icon's y, derives the muted positions by subtracting the serialized offsets, and hooks the child
 * DraggableButton's click and drag-end events. A click or a finished drag writes DeviceData.SFX,
 * moves the background and icons to the recorded positions for that state, and invokes
 * SoundPlayer.OnSFXChanged. Init colors the parts and draws the current state using the positions
 * Awake recorded.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SettingsSoundsButtonController : MonoBehaviour
{
    [SerializeField]
    private Image mainBG;
    [SerializeField]
    private Image secondBG;
    [SerializeField]
    private float mainBGOffset;
    [SerializeField]
    private Image normalIcon;
    [SerializeField]
    private Image mutedIcon;
    [SerializeField]
    private float iconOffset;
    [SerializeField]
    private TextMeshProUGUI stateText;

    /// <summary>
    /// Both x positions come from mainBG's local x at Awake, and muted is that value minus
    /// mainBGOffset. For example, a start of 40 with an offset of 80 gives a muted x of -40, which
    /// the drag check below reads as off.
    /// </summary>
    private float mutedMainBGPosX;
    private float unmutedMainBGPosX;

    /// <summary>
    /// Chosen is the normal icon's y at Awake and not-selected is that y minus iconOffset. The two
    /// icons swap between these same two heights.
    /// </summary>
    private float chosenIconPosY;
    private float notSelectedIconPosY;

    private bool isMuted;

    public void OnClick()
    {
        // Refresh draws from the value before the flip. With SFX on it draws the muted layout and
        // then turns the flag off, so the visuals and the setting end up matching.
        Refresh();

        DeviceData.SFX = !DeviceData.SFX;
        SoundPlayer.OnSFXChanged.Invoke();
    }
    public void Init(UIVisualInfo info)
    {
        RefreshVisual(info);
        // A repeat Init while SFX is off redraws the muted layout from the recorded positions.
        if (!DeviceData.SFX)
        {
            MuteSFX(info);
        }
        else
        {
            // This branch sets only the text and icon colors and leaves all positions where they
            // are.
            stateText.text = "ON";
            normalIcon.color = info.SettingsButtonIconColor;
            mutedIcon.color = info.SettingsButtonIconColorDisabled;
        }
    }

    private void Awake()
    {
        // The child is looked up again in OnDestroy to unsubscribe, so the same DraggableButton
        // must still be found there.
        GetComponentInChildren<DraggableButton>().OnMouseDragEnded += OnMouseDragEndedAction;
        GetComponentInChildren<DraggableButton>().OnMouseClick += OnClick;

        chosenIconPosY = normalIcon.transform.localPosition.y;
        notSelectedIconPosY = normalIcon.transform.localPosition.y - iconOffset;

        unmutedMainBGPosX = mainBG.transform.localPosition.x;
        mutedMainBGPosX = mainBG.transform.localPosition.x - mainBGOffset;
    }
    private void OnDestroy()
    {
        GetComponentInChildren<DraggableButton>().OnMouseDragEnded -= OnMouseDragEndedAction;
        GetComponentInChildren<DraggableButton>().OnMouseClick -= OnClick;
    }

    void OnMouseDragEndedAction()
    {
        var info = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID];

        // Decides the state by where the drag left the background: a local x at or above zero is
        // on and below zero is off. The background then snaps to the recorded x for that state.
        if (mainBG.transform.localPosition.x >= 0f)
        {
            DeviceData.SFX = true;
            UnmuteSFX(info);
        }
        else
        {
            DeviceData.SFX = false;
            MuteSFX(info);
        }
        SoundPlayer.OnSFXChanged.Invoke();
    }

    void RefreshVisual(UIVisualInfo info)
    {
        mainBG.color = info.UpgradeButtonNormalMainBG;
        secondBG.color = info.UpgradeButtonNormalSecondBG;
        stateText.color = info.TextsColor;
    }

    void Refresh()
    {
        // Looks up the visual info by the current world index, as the drag handler does.
        var info = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID];
        if (DeviceData.SFX)
        {
            MuteSFX(info);
        }
        else
        {
            UnmuteSFX(info);
        }
    }

    private void MuteSFX(UIVisualInfo info)
    {
        isMuted = true;
        stateText.text = "OFF";
        mutedIcon.color = info.SettingsButtonIconColor;
        normalIcon.color = info.SettingsButtonIconColorDisabled;

        // The muted icon moves to the chosen height, the normal icon drops by iconOffset, and the
        // background slides to its muted x.
        mutedIcon.transform.localPosition = mutedIcon.transform.localPosition.ChangeY(chosenIconPosY);
        normalIcon.transform.localPosition = normalIcon.transform.localPosition.ChangeY(notSelectedIconPosY);
        mainBG.transform.localPosition = mainBG.transform.localPosition.ChangeX(mutedMainBGPosX);
    }

    private void UnmuteSFX(UIVisualInfo info)
    {
        isMuted = false;
        stateText.text = "ON";
        normalIcon.color = info.SettingsButtonIconColor;
        mutedIcon.color = info.SettingsButtonIconColorDisabled;

        // Mirror of MuteSFX: the normal icon takes the chosen height and the background returns to
        // its Awake x.
        normalIcon.transform.localPosition = normalIcon.transform.localPosition.ChangeY(chosenIconPosY);
        mutedIcon.transform.localPosition = mutedIcon.transform.localPosition.ChangeY(notSelectedIconPosY);
        mainBG.transform.localPosition = mainBG.transform.localPosition.ChangeX(unmutedMainBGPosX);
    }
}
