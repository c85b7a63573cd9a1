// Stand-in for GoKit's AbstractGoTween: a running tween, as handed to the tween's callbacks.
public abstract class AbstractGoTween
{
    /// <summary>Advances the tween; false once it has finished or its target is gone.</summary>
    internal abstract bool update(float deltaTime);
}
