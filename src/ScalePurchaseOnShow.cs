using UnityEngine;

/// <summary>
/// Marks the purchase offer of an upsell.
/// </summary>
public class ScalePurchaseOnShow : MonoBehaviour
{
}
