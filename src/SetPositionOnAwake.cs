/*
 * In Awake, moves this object to position, relative to its parent when localPosition is true and
 * in world space otherwise.
 */
using UnityEngine;

public class SetPositionOnAwake : MonoBehaviour
{
    public bool localPosition = true;
    public Vector3 position = new Vector3(0f, 0f, 0f);

    private void Awake()
    {
        if (localPosition)
        {
            transform.localPosition = position;
        }
        else
        {
            transform.position = position;
        }
    }
}
