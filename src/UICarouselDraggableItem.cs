using UnityEngine;

/// <summary>
/// An item of a carousel that the player drags sideways.
/// </summary>
public class UICarouselDraggableItem : MonoBehaviour
{
}
