/*
 * Holds serialized references and values for a story-note button's press animation: a 3D click
 * controller, normal and pressed state objects, and an object on the button with a default offset
 * of 10. A delay field is set to 5.
 */
using UnityEngine;
using RV;

public class StoryNoteButtonAnimation : MonoBehaviour
{
    [SerializeField]
    private Button3DClickAnimationController button3dAC;
    [SerializeField]
    private GameObject normalState;
    [SerializeField]
    private GameObject pressedState;
    [SerializeField]
    private GameObject onButtonObject;
    private float onButtonObjectPressLocalPosY;
    private float onButtonObjectReleaseLocalPosY;
    [SerializeField]
    private float onButtonObjectOffset = 10f;
    private float delayBetweenAnimations = 5f;
}
