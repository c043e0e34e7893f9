/// <summary>
/// Scene identifiers, declared in order from the GDPR scene to the lights scene.
/// </summary>
public enum SceneNames
{
    GDPRScene,
    DirectorScene,
    GameplayScene,
    LightsScene
}
