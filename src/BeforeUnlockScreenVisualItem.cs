/*
 * Shows one of two markers on a locked world's card: unlock available when the player's current
 * world is the one just before it, otherwise a marker saying the previous world must be unlocked
 * first.
 */
using UnityEngine;

public class BeforeUnlockScreenVisualItem : MonoBehaviour
{
    [SerializeField] private GameObject unlockAvailable;
    [SerializeField] private GameObject neeedToUnlockPreviousWorld;

    private int worldID;

    public void Init(int worldID)
    {
        this.worldID = worldID;
        SetUnlockAvailability(false);
    }

    private void Update()
    {
        // Rechecked every frame. Example: with WorldID 2, the item for world 3 shows
        // unlockAvailable and every other item shows the other marker.
        if (CachedPlayerData.WorldID + 1 == worldID)
        {
            SetUnlockAvailability(true);
        }
        else
        {
            SetUnlockAvailability(false);
        }

    }

    private void SetUnlockAvailability(bool state)
    {
        unlockAvailable.SetActive(state);
        neeedToUnlockPreviousWorld.SetActive(!state);
    }
}
