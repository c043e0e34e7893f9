using RV;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scene builders, the stand-in for the game's scene files.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.RegisterScene(Names.Scenes.DIRECTOR_SCENE, BuildDirectorScene);
        SceneManager.RegisterScene(Names.Scenes.GAME_SCENE, GameScene.Build);
    }

    /// <summary>
    /// The first scene: the remote values plugin, which hands on to the global initializer.
    /// </summary>
    private static void BuildDirectorScene()
    {
        GameObject director = new GameObject("Director");
        director.SetActive(false);
        GlobalInitializer initializer = director.AddComponent<GlobalInitializer>();
        SceneKit.Add<RVPlugin>(director, "globalInitializer", initializer);
        director.SetActive(true);
    }
}
