/*
 * Multi-buy multiplier choices, from one up to fifty, declared in ascending order.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public enum MultiBuyMultiplier
{
    X1, X10, X25, X50
}
