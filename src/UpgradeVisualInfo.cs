/*
 * Read-only pair of a target ID and a name, which the class never sets, so Unity serialization
 * fills them.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeVisualInfo
{
    [SerializeField] private int targetID;
    [SerializeField] private string name;

    public int TargetID
    {
        get { return targetID; }
    }

    public string Name
    {
        get { return name; }
    }
}
