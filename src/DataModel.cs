using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Data model base, will receive notifications from DataServer and modifies data
/// </summary>
public interface DataModel
{
    /// <summary>
    /// Return the version string for this data type
    /// </summary>
    /// <returns></returns>  
    string getVersion();
    
    /// <summary>
    /// Updates the data with new data from Server, including the version of the new data being passed in for future stale checks.
    /// </summary>
    /// <param name="newData"></param>
	/// <param name="version"></param>
    void update(IDictionary newData, int version);
    
    /// <summary>
    /// Ignores whatever the data model got, starts a default one or resets current data
    /// </summary>
    /// <param name="newData"></param>
    /// <param name="version"></param>  
	void forceClean(IDictionary newData, int version);

    /// <summary>
    /// Return a dictionary of data that will be stored on disk, usually just return data
    /// </summary>
    /// <returns></returns>
    IDictionary getPersistentData();
    
    /// <summary>
    /// Performs the necessary post player creation setup for the model.
    /// </summary>
    /// <param name="player">Player.</param>
    void PostPlayerCreation(Player player);
}
