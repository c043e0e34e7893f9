/*
 * Scrolls an Image's texture in one of four directions. Start turns animationSpeed into its
 * absolute value and maps the direction to a speed vector. It then writes the vector into the
 * _SpeedX and _SpeedY properties of a per-object copy of the material.
 */
using UnityEngine;

using Image = UnityEngine.UI.Image;
using Sirenix.OdinInspector;


[RequireComponent(typeof(Image))]
public class RepeatableTextureAnimation : MonoBehaviour
{
    [SerializeField, Required]
    private Image targetTexture = default;

    [SerializeField]
    private RepeatableTextureAnimationDirection animationDirection = default;

    [SerializeField]
    private float animationSpeed = 1;


    public void Start()
    {
        SetAnimationSpeed();
        SetMovingTextureDirection();
    }

    private void SetAnimationSpeed()
    {
        if(animationSpeed < 0)
        {
            animationSpeed = Mathf.Abs(animationSpeed);
        }
    }

    private void SetMovingTextureDirection()
    {
        // Stays zero for any direction not matched below, which leaves the texture still.
        Vector2 animationDirectionInVector = Vector2.zero;
        switch (animationDirection)
        {
            case RepeatableTextureAnimationDirection.Right:
                animationDirectionInVector = new Vector2(animationSpeed, 0);
                break;

            // For example, a speed of -2 set to Left becomes 2 in SetAnimationSpeed, giving (-2,
            // 0).
            case RepeatableTextureAnimationDirection.Left:
                animationDirectionInVector = new Vector2(-animationSpeed, 0);
                break;

            case RepeatableTextureAnimationDirection.Up:
                animationDirectionInVector = new Vector2(0, animationSpeed);
                break;

            case RepeatableTextureAnimationDirection.Down:
                animationDirectionInVector = new Vector2(0, -animationSpeed);
                break;
        }

        // Copies the material so these speeds change this object only, not others that share the
        // original.
        targetTexture.material = new Material(targetTexture.material);
        targetTexture.material.SetFloat("_SpeedX", animationDirectionInVector.x);
        targetTexture.material.SetFloat("_SpeedY", animationDirectionInVector.y);
    }
}
