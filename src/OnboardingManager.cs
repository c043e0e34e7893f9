/*
 * An empty singleton type whose behaviour comes from the Singleton base class.
 */
using UnityEngine;


public class OnboardingManager : Singleton<OnboardingManager> { }
