/*
 * Exposes the world ID set in the inspector as a read-only value.
 */
using UnityEngine;

public class WorldLight : MonoBehaviour
{
    [SerializeField] private int worldID;

    public int WorldID => worldID;
}
