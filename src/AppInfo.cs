/// <summary>
/// What the app is called in a store.
/// </summary>
public class AppInfo
{
	private string name;

	public AppInfo(string name)
	{
		this.name = name;
	}

	public string appName
	{
		get { return name; }
	}
}
