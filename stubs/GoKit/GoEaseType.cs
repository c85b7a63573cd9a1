// Stand-in for GoKit's GoEaseType: the easing curves this stand-in applies.
public enum GoEaseType
{
    Linear,
    QuadIn,
    QuadOut,
    QuadInOut
}
