using UnityEngine;

/// <summary>
/// Opens the debug panel from the hidden settings button when remote values allow it.
/// </summary>
public class DebugConsoleManager : Singleton<DebugConsoleManager>
{
    [SerializeField] private GameObject debugPanel;

    public bool IsConsoleAllowed()
    {
        return RV.RV.EnableDebugConsole;
    }

    public void TryShowConsolePanel()
    {
        if (IsConsoleAllowed())
        {
            debugPanel.SetActive(true);
        }
    }

    public void HideConsolePanel()
    {
        debugPanel.SetActive(false);
    }
}
