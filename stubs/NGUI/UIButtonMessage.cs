// Stand-in for NGUI's UIButtonMessage: on click, sends its function name to the target (or to
// its own object), with the clicked object as the argument, as NGUI does.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (!enabled || string.IsNullOrEmpty(functionName) || UIButton.BlocksClicks(gameObject))
        {
            return;
        }
        GameObject receiver = target != null ? target : gameObject;
        receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
