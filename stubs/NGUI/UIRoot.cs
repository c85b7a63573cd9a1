// Stand-in for NGUI's UIRoot: keeps the manual height that the UI is scaled to.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}
