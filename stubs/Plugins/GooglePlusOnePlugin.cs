// Stand-in for the +1 button plugin: it logs the address it would show the button for.
public class GooglePlusOnePlugin
{
	public static void Show(string url)
	{
		UnityEngine.Debug.Log("+1 button for " + url);
	}
}
