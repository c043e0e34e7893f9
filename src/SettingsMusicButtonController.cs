/*
 * Runs a draggable on/off music toggle, where Awake records the knob and icon rest positions and
 * subscribes to the DraggableButton's drag-end and click events. A drag end decides the state from
 * the knob's X position, and a click flips it. Both save DeviceData.Music, move the knob and icons
 * to the recorded positions and raise SoundPlayer.OnSFXChanged. Init themes the toggle and shows
 * the stored state.
 */
using UnityEngine;
using TMPro;
using Image = UnityEngine.UI.Image;


public class SettingsMusicButtonController : MonoBehaviour
{
	[SerializeField] private Image mainBG = default;
	[SerializeField] private Image secondBG = default;
	[SerializeField] private float mainBGOffset = default;
	[SerializeField] private Image normalIcon = default;
	[SerializeField] private Image mutedIcon = default;
	[SerializeField] private float iconOffset = default;
	[SerializeField] private TextMeshProUGUI stateText = default;

	private float mutedMainBGPosX = default;
	private float unmutedMainBGPosX = default;
	private float chosenIconPosY = default;
	private float notSelectedIconPosY = default;

	private bool isMuted = default;


	void Awake()
	{
		GetComponentInChildren<DraggableButton>().OnMouseDragEnded += OnMouseDragEndedAction;
		GetComponentInChildren<DraggableButton>().OnMouseClick += OnClick;

		// Assumes the toggle starts in the unmuted layout, since the chosen icon height and the
		// unmuted knob X come from current positions. For example, a knob X of 40 with a
		// mainBGOffset of 80 gives a muted X of -40.
		chosenIconPosY = normalIcon.transform.localPosition.y;
		notSelectedIconPosY = normalIcon.transform.localPosition.y - iconOffset;
		unmutedMainBGPosX = mainBG.transform.localPosition.x;
		mutedMainBGPosX = mainBG.transform.localPosition.x - mainBGOffset;
	}

	void OnDestroy()
	{
		GetComponentInChildren<DraggableButton>().OnMouseDragEnded -= OnMouseDragEndedAction;
		GetComponentInChildren<DraggableButton>().OnMouseClick -= OnClick;
	}

	public void OnClick()
	{
		// Refresh reads Music before it is flipped. When music is on, it draws the muted layout,
		// and the flip then stores false to match.
		Refresh();
		DeviceData.Music = !DeviceData.Music;
		SoundPlayer.OnSFXChanged.Invoke();
	}

	public void Init(UIVisualInfo info)
	{
		RefreshVisual(info);

		// Muting again is harmless: the muted layout is set from the recorded positions.
		if (!DeviceData.Music)
		{
			MuteMusic(info);
		}
		else
		{
			stateText.text = "ON";
			normalIcon.color = info.SettingsButtonIconColor;
			mutedIcon.color = info.SettingsButtonIconColorDisabled;
		}
	}

	private void OnMouseDragEndedAction()
	{
		UIVisualInfo info = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID];

		// A knob released at X 0 or to its right counts as on; anything left of 0 counts as off.
		if (mainBG.transform.localPosition.x >= 0)
		{
			DeviceData.Music = true;
			UnmuteMusic(info);
		}
		else
		{
			DeviceData.Music = false;
			MuteMusic(info);
		}

		SoundPlayer.OnSFXChanged.Invoke();
	}

	private void RefreshVisual(UIVisualInfo info)
	{
		mainBG.color = info.UpgradeButtonNormalMainBG;
		secondBG.color = info.UpgradeButtonNormalSecondBG;
		stateText.color = info.TextsColor;
	}

	private void Refresh()
	{
		UIVisualInfo info = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID];

		// Draws the opposite of the stored state, which is the state the click is about to save.
		if (DeviceData.Music)
		{
			MuteMusic(info);
		}
		else
		{
			UnmuteMusic(info);
		}
	}

	private void MuteMusic(UIVisualInfo info)
	{
		isMuted = true;

		stateText.text = "OFF";
		mutedIcon.color = info.SettingsButtonIconColor;
		normalIcon.color = info.SettingsButtonIconColorDisabled;
		// Swaps heights so the muted icon sits at the chosen Y and the normal icon drops by
		// iconOffset.
		mutedIcon.transform.localPosition = mutedIcon.transform.localPosition.ChangeY(chosenIconPosY);
		normalIcon.transform.localPosition = normalIcon.transform.localPosition.ChangeY(notSelectedIconPosY);
		mainBG.transform.localPosition = mainBG.transform.localPosition.ChangeX(mutedMainBGPosX);
	}

	private void UnmuteMusic(UIVisualInfo info)
	{
		isMuted = false;

		stateText.text = "ON";
		normalIcon.color = info.SettingsButtonIconColor;
		mutedIcon.color = info.SettingsButtonIconColorDisabled;
		normalIcon.transform.localPosition = normalIcon.transform.localPosition.ChangeY(chosenIconPosY);
		mutedIcon.transform.localPosition = mutedIcon.transform.localPosition.ChangeY(notSelectedIconPosY);
		mainBG.transform.localPosition = mainBG.transform.localPosition.ChangeX(unmutedMainBGPosX);
	}
}
