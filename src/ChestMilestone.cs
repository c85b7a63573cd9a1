/*
 * Declares an empty component with only a parameterless constructor.
 */
using UnityEngine;

public class ChestMilestone : MonoBehaviour 
{
    public ChestMilestone() {}
}
