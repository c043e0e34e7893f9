/// <summary>
/// Classifies a drag as horizontal or vertical; Invalid, listed first, is the default value.
/// </summary>
public enum DragType
{
	Invalid,
	Horizontal,
	Vertical
}
