/// <summary>
/// Event record holding its dispatcher, name, and parameters by index.
/// </summary>
public interface IEventObject
{
    object Dispatcher { get; }
    string EventName { get; }
    object[] Params { get; }

    object GetParam(int aIndex);
    string ToString();
}
