using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so the component adds no behaviour.
/// </summary>
public class RemoveAdsReceipt : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
