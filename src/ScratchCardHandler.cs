/// <summary>
/// The scratch cards; QA can switch their iteration on.
/// </summary>
public class ScratchCardHandler
{
	public static bool toggleIter = false;
}
