/// <summary>
/// Contract for an object that can open the loading scene.
/// </summary>
public interface ICrossPromotionSceneDirector
{
    void OpenLoadingScene();
}
