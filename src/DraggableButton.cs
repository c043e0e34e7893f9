using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A switch handle that is either clicked or dragged. A click comes from the Button on this object;
/// the pointer reports the end of a drag through OnDragEnd.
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

    public void OnDragEnd()
    {
        OnMouseDragEnded?.Invoke();
    }

    private void OnClick()
    {
        OnMouseClick?.Invoke();
    }
}
