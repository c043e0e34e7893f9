/*
 * Lets only one popup show at a time through the IsAnyPopUpActive flag. The TryDisplay methods,
 * except the withdraw-consent one, do nothing while a popup is up; otherwise they show their popup
 * and set the flag, and most also raise OnPopupOpened. Popups close by clearing the flag, either
 * through the TryClose methods or from popup items via the static Instance, and the setter then
 * raises OnPopupClosed. Init must run first to set Instance and subscribe the comeback and
 * reset-offer handlers to core events, which OnDestroy removes.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using IdleCore;

using Image = UnityEngine.UI.Image;


public class PopupManager : MonoBehaviour
{
	[SerializeField, Required] private GameObject storyNoteInfoPopup = default;
	[SerializeField, Required] private GameObject comebackPopup = default;
	[SerializeField, Required] private GameObject comingSoonPopup = default;
	[SerializeField, Required] private GameObject resetPopup = default;
	[SerializeField, Required] private GameObject loadingPopup = default;
	[SerializeField, Required] private GameObject shopAndInappPopup = default;
	[SerializeField, Required] private GameObject rateUsPopup = default;

	[SerializeField, Required] private UISettingsScreenManager settingsScreenManager = default;
	[SerializeField, Required] private UISpeedUpPopupManager speedUpPopupManager = default;
	[SerializeField, Required] private UIResetOfferPopupManager resetOfferPopupManager = default;
	[SerializeField, Required] private UIEulaPopupManager eulaPopupManager = default;
	[SerializeField, Required] private UIWithdrawConsentPopupManager withdrawConsentPopupManager = default;

	public static PopupManager Instance;

	/// <summary>
	/// Both start as empty delegates so Invoke works with no subscribers.
	/// </summary>
	public static Action OnPopupOpened = () => { };
	public static Action OnPopupClosed = () => { };

	private bool isAnyPopUpActive = default;


	public bool IsAnyPopUpActive
	{
		get => isAnyPopUpActive;
		set
		{
			// Only a true-to-false change raises OnPopupClosed, so setting false twice raises it
			// once.
			if (isAnyPopUpActive && !value)
			{
				OnPopupClosed.Invoke();
			}
			isAnyPopUpActive = value;
		}
	}

	public void Init()
	{
		Instance = this;
		CoreEventsUnityImpl.OnComebackPopUpDisplayedAction += TryDisplayComebackPopUp;
		CoreEventsUnityImpl.OnWorldResetAction += TryDisplayResetOfferPopup;
	}

	public void TryDisplayComebackPopUp(double income, double time)
	{
		if (!isAnyPopUpActive)
		{
			UIComebackPopupVisualController popup = comebackPopup.GetComponent<UIComebackPopupVisualController>();
			popup.gameObject.SetActive(true);
			IsAnyPopUpActive = true;
			popup.Init(income, time);
			OnPopupOpened.Invoke();
		}
	}

	public void TryDisplayShopAndInappPopUp(string titleTerm, string text1Term, string text2Term)
	{
		if (!IsAnyPopUpActive)
		{
			shopAndInappPopup.SetActive(true);
			shopAndInappPopup.GetComponent<UIShopAndInAppPopupVisualController>().Init(titleTerm, text1Term, text2Term);
			IsAnyPopUpActive = true;
			OnPopupOpened.Invoke();
		}
	}

	public void TryCloseShopAndInappPopUp()
	{
		// Acts only if this popup is showing, so a stray close leaves another popup's flag
		// untouched.
		if (shopAndInappPopup.activeInHierarchy)
		{
			shopAndInappPopup.SetActive(false);
			IsAnyPopUpActive = false;
		}
	}

	public void TryDisplayLoadingPopUp()
	{
		if (!IsAnyPopUpActive)
		{
			loadingPopup.SetActive(true);
			IsAnyPopUpActive = true;
			OnPopupOpened.Invoke();
		}
	}

	public void TryCloseLoadingPopUp()
	{
		if (loadingPopup.activeInHierarchy)
		{
			loadingPopup.SetActive(false);
			IsAnyPopUpActive = false;
		}
	}

	public void TryDisplaySettingsPopUp()
	{
		if (!IsAnyPopUpActive)
		{
			settingsScreenManager.Show();
			IsAnyPopUpActive = true;
			OnPopupOpened.Invoke();
		}
	}

	public void TryDisplaySpeedUpPopUp(bool isFree, int multiplier, int seconds)
	{
		if (!IsAnyPopUpActive)
		{
			speedUpPopupManager.Show(isFree, multiplier, seconds);
			IsAnyPopUpActive = true;
			OnPopupOpened.Invoke();
		}
	}

	public void TryDisplayGameStoryPopUp(int buildingID)
	{
		if (!IsAnyPopUpActive)
		{
			// Records that a story note has been seen; it is set only on the first display.
			if (!StoredData.CloudData.CommonVariables.WasAnyPlaneNoteEverSeen)
			{
				StoredData.CloudData.CommonVariables.WasAnyPlaneNoteEverSeen = true;
			}
			UIStoryNoteInfoPopupVisualController popup = storyNoteInfoPopup.GetComponent<UIStoryNoteInfoPopupVisualController>();
			popup.gameObject.SetActive(true);
			IsAnyPopUpActive = true;
			popup.Init(buildingID);
			OnPopupOpened.Invoke();
		}
	}

	public void TryDisplayComingSoonPopup(string title)
	{
		if (!IsAnyPopUpActive)
		{
			UIComingSoonPopup popup = comingSoonPopup.GetComponent<UIComingSoonPopup>();
			popup.gameObject.SetActive(true);
			IsAnyPopUpActive = true;
			popup.Init(title);
			OnPopupOpened.Invoke();
		}
	}

	public void TryDisplayResetPopup()
	{
		if (!IsAnyPopUpActive)
		{
			UIResetPopup popup = resetPopup.GetComponent<UIResetPopup>();
			popup.gameObject.SetActive(true);
			IsAnyPopUpActive = true;
			popup.Init();
			OnPopupOpened.Invoke();
		}
	}

	public void TryDisplayRateUsPopup()
	{
		if (!IsAnyPopUpActive)
		{
			RateUsPopUpItem popup = rateUsPopup.GetComponent<RateUsPopUpItem>();
			popup.gameObject.SetActive(true);
			IsAnyPopUpActive = true;
			// The rate-us popup is themed from the current world's visual info.
			popup.Refresh(DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID]);
			OnPopupOpened.Invoke();
		}
	}

	public void TryDisplayResetOfferPopup(Cash engineersGained)
	{
		if (!IsAnyPopUpActive)
		{
			// This method and the EULA one do not raise OnPopupOpened. A later clear of the flag
			// still raises OnPopupClosed through the setter.
			resetOfferPopupManager.Show(engineersGained);
			IsAnyPopUpActive = true;
		}
	}

	public void TryDisplayEulaPopup()
	{
		if (!IsAnyPopUpActive)
		{
			eulaPopupManager.Show();
			IsAnyPopUpActive = true;
		}
	}

	public void TryDisplayWithdrawConsentPopup()
	{
		// Shown without checking or setting the popup flag, so it can appear over another popup.
		withdrawConsentPopupManager.Show();
	}

	void OnDestroy()
	{
		// Removes the handlers added in Init so the static events stop calling a destroyed
		// manager.
		CoreEventsUnityImpl.OnComebackPopUpDisplayedAction -= TryDisplayComebackPopUp;
		CoreEventsUnityImpl.OnWorldResetAction -= TryDisplayResetOfferPopup;
	}
}
