/*
 * Keeps one world prefab instantiated under this object, replacing it whenever the core raises its
 * UI-independent spawn event with a world ID.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

public class WorldVisualManager : MonoBehaviour
{
    #region SERIALIZED FIELDS

    [Required]
    [SerializeField]
    private List<GameObject> worlds;

    #endregion

    #region FIELDS

    private GameObject currentWorld;

    #endregion

    /// <summary>
    /// The core raises the spawn on every world load, so this must wake before IdleCoreManager.
    /// </summary>
    private void Awake()
    {
        IdleCore.CoreEventsUnityImpl.OnUIIndependentSpawnAction += SpawnWorld;
    }

    private void OnDestroy()
    {
        IdleCore.CoreEventsUnityImpl.OnUIIndependentSpawnAction -= SpawnWorld;
    }

    public void SpawnWorld(int worldID)
    {
        if(currentWorld != null)
        {
            Destroy(currentWorld);
        }

        // worldID indexes worlds directly, so ID 0 spawns the first prefab; the old world's
        // Destroy completes only at frame end.
        var world = Instantiate(worlds[worldID], transform);
        world.transform.localScale = Vector3.one;
        currentWorld = world;
    }
}
