// Stand-in for GoKit's GoLookAtType: how a path tween turns its target; only None is used, and
// nothing is turned.
public enum GoLookAtType
{
    None
}
