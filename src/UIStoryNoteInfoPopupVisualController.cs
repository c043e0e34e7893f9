using System;
using I2.Loc;
using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// Story note of one building: its name and its note.
/// </summary>
public class UIStoryNoteInfoPopupVisualController : MonoBehaviour
{
    /// <summary>
    /// Raised with the building id when the popup closes. Empty by default, so it never needs a
    /// null check.
    /// </summary>
    public static Action<int> onStoryNotePopupClose = a => { };

    [SerializeField, Required] private Localize titleText;
    [SerializeField, Required] private Localize storyNoteText;

    private int buildingID;

    /// <summary>
    /// Visual info is indexed by buildingID modulo 10, as on the building cards.
    /// </summary>
    public void Init(int buildingID)
    {
        this.buildingID = buildingID;

        string buildingName = DBs.BuildingsVisualInfoDB(CachedPlayerData.WorldID).Infos[buildingID % 10].Name;
        titleText.SetTerm(TermManager.GetTitleTermFor(buildingName));
        storyNoteText.SetTerm(TermManager.GetDescTermFor(buildingName));
    }

    public void OnCloseButton()
    {
        gameObject.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
        onStoryNotePopupClose(buildingID);
    }
}
