/*
 * Gives a MonoBehaviour subclass a static Instance that is set in Awake. Subclasses do their setup
 * in Awakened, which runs after Instance is set.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    public static T Instance { get; private set; }

    private void Awake()
    {
        Instance = (T)this;
        Awakened();
    }

    private void OnDestroy()
    {
        // Only the current instance clears the reference, so destroying an older duplicate leaves
        // the newer Instance in place.
        if (ReferenceEquals(Instance, this))
        {
            Instance = null;
        }
    }

    protected virtual void Awakened()
    {
    }
}
