/// <summary>
/// All MonoBehavior events supported by SimpleAudioTrigger
/// </summary>
public enum AudioSourceStandardEvent 
{
    //Default
    OnStart,

    // MonoBehaveour
    OnVisible,
    /// <summary>
    /// Values are implicit by position. Unity serializes enum fields as numbers, so add members
    /// only at the end.
    /// </summary>
    OnInvisible,

    //Collider
    OnCollisionEnter,
    OnCollisionExit,
    OnTriggerEnter,
    OnTriggerExit,

    //GUI Elements
    OnMouseEnter,
    OnMouseClick,

    // Enable/Disable Events
    OnEnable,
    OnDisable,

    //Collider 2d
    OnCollisionEnter2D,
    OnCollisionExit2D,
    OnTriggerEnter2D,
    OnTriggerExit2D,

    //Particle Related Event
    OnParticleCollision
};
