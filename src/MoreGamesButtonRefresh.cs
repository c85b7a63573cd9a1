/*
 * Starts a fresh install-count refresh on the shared manager when clicked.
 */
using UnityEngine;

public class MoreGamesButtonRefresh : MonoBehaviour
{
    void OnClick()
    {
        MoreGamesBonusManager.Instance.OpportuneRefresh();
    }
}
