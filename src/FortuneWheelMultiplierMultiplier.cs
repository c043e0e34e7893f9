/*
 * Component that exposes an integer multiplier, set in the Inspector, as a read-only property.
 */
using UnityEngine;

public class FortuneWheelMultiplierMultiplier : MonoBehaviour
{
    #region SERIALIZED FIELDS

    [SerializeField]
    private int multiplier;

    #endregion

    #region PROPERTIES

    public int Multiplier => multiplier;
    #endregion
}
