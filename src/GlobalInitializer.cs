using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using CrimsonPlugins;
using JalvoVio;
using RV;

/// <summary>
/// Spawns the services that live across scenes once the remote values are in, then opens the game.
/// </summary>
public class GlobalInitializer : MonoBehaviour
{
    /// <summary>
    /// Analytics comes first, so the services after it can log while they wake up.
    /// </summary>
    public void Init(Action onGlobalSpawningEnd)
    {
        var services = new GameObject("GlobalServices");
        DontDestroyOnLoad(services);

        services.AddComponent<CA.CA>();
        services.AddComponent<AdAdapter>();
        services.AddComponent<RankingCloudAdapter>();
        services.AddComponent<InAppManager>();
        services.AddComponent<LocalNotificationAdapter>();
        services.AddComponent<BackButtonController>();
        services.AddComponent<MaterialsFactory>();

        // RVAccess reads the remote values through RVPlugin in every scene.
        DontDestroyOnLoad(RVPlugin.Instance.gameObject);

        onGlobalSpawningEnd.Invoke();

        SceneManager.LoadScene(Names.Scenes.GAME_SCENE);
    }
}
