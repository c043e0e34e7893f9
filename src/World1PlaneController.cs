/*
 * Turns on the animator's planeAnimation flag when the object wakes.
 */
using UnityEngine;

public class World1PlaneController : MonoBehaviour
{
    #region FIELDS

    [SerializeField]
    private Animator planeAnimator;
    #endregion

    private void Awake()
    {
        planeAnimator.SetBool("planeAnimation", true);
    }
}
