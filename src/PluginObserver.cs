/// <summary>
/// Plugin status reporter: type, name, error text, working and initialized flags.
/// </summary>
public interface PluginObserver
{
	PluginObserverManager.ObserverType getType();
	string pluginName();
	string errorMessage();
	bool isWorking();
	bool isInitialized();
}
