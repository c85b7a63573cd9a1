// Stand-in for the Helpshift support SDK: it logs the support screen it would open.
public class HelpshiftPlugin
{
	private static HelpshiftPlugin instance = new HelpshiftPlugin();

	public static HelpshiftPlugin Instance
	{
		get { return instance; }
	}

	public void ShowFAQs()
	{
		UnityEngine.Debug.Log("Helpshift: FAQs shown");
	}

	public void ShowSupport()
	{
		UnityEngine.Debug.Log("Helpshift: support shown");
	}
}
