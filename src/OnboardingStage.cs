/// <summary>
/// Onboarding steps in declared order, with OnboardingEnded as the last value.
/// </summary>
public enum OnboardingStage
{
    WelcomePopupDisplayed,
    FortuneWheelScreenUnlocked,
    UpgradesScreenUnlocked,
    EngineersScreenUnlocked,
    FirstWorldReset,
    SpeedUpPopupDisplayed,
    OnboardingEnded
}
