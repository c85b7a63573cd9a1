/// <summary>
/// Callback that receives the name of a machine once it has downloaded.
/// </summary>
public interface MenuInterface
{
	void NotifyMachineDownloaded(string machineName);
}
