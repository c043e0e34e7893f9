using System.Collections.Generic;

using UnityEngine;

public class UIThemeDB : ScriptableObject
{
    /// <summary>
    /// One theme per world, in world order: callers index it by world ID as well as searching it.
    /// </summary>
    [SerializeField] private List<UITheme> themes;
    [SerializeField] private UIGeneralTheme generals;

    public List<UITheme> Themes
    {
        get { return themes; }
    }

    public UIGeneralTheme Generals
    {
        get { return generals; }
    }
}
