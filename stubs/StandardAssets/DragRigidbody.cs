// Stand-in for Unity Standard Assets' DragRigidbody: it drags rigidbodies with the mouse; there is
// no physics or mouse here, so it does nothing.
using UnityEngine;

public class DragRigidbody : MonoBehaviour
{
}
