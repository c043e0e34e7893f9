using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A switch handle that is either clicked or dragged. A click comes from the Button on this object;
/// nothing here raises OnMouseDragEnded.
/// </summary>
[RequireComponent(typeof(Button))]
public class DraggableButton : MonoBehaviour
{
    public event Action OnMouseClick;
    public event Action OnMouseDragEnded;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        OnMouseClick?.Invoke();
    }
}
