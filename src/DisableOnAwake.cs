/*
 * Deactivates its own GameObject in Awake or in Start, as the doWhen popup string selects. Any
 * other string deactivates it in neither.
 */
using UnityEngine;

public class DisableOnAwake : MonoBehaviour
{
    private bool onStart;
    /// <summary>
    /// Awake and Start compare against these exact option strings, so renaming one here means
    /// changing the matching comparison too.
    /// </summary>
    [PopupAttribute(new object[]{"On Start()", "On Awake()"})]
    [SerializeField]
    private string doWhen = "On Awake()";

    void Awake()
    {
        if (doWhen == "On Awake()")
        {
            NGUITools.SetActive(this.gameObject, false);
        }
    }

    void Start()
    {
        if (doWhen == "On Start()")
        {
            NGUITools.SetActive(this.gameObject, false);
        }
    }
}
