/*
 * Initializes each pre-unlock cover with a world ID counting up from 1, and every frame hides the
 * cover of the current world.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldsCoversVisualManager : MonoBehaviour
{
    [SerializeField]
    private List<BeforeUnlockScreenVisualItem> beforeUnlockScreens;

    // Start is called before the first frame update
    void Start()
    {
        int worldID = 1;

        foreach(var screen in beforeUnlockScreens)
        {
            screen.Init(worldID);
            worldID++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        CheckUnlockScreenActivation();
    }

    private void CheckUnlockScreenActivation()
    {
        var worldID = CachedPlayerData.WorldID;
        // World 0 has no cover; world 2 hides beforeUnlockScreens[1], since cover IDs start at 1.
        if(worldID != 0 && beforeUnlockScreens[worldID - 1].gameObject.activeSelf)
        {
            beforeUnlockScreens[worldID - 1].gameObject.SetActive(false);
        }
    }
}
