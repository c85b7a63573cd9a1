// Stand-in for GoKit's tween properties: one thing a tween changes on its target. It keeps no run
// state: begin gives the start value that apply is then handed.
internal abstract class GoTweenProperty
{
    internal abstract object begin(object target);

    /// <summary>Sets the target to the value at eased progress t (0 to 1).</summary>
    internal abstract void apply(object target, object startValue, float t);
}
