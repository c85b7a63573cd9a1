// Stand-in for the Facebook SDK wrapper: the player starts logged out, so logging in is the task
// on offer; performing it logs in and leaves no task. Nothing is sent.
namespace pririto.plugins
{
	public class FacebookPlugin
	{
		public static string AvailableTask = "task_login";

		public static void PerformTask()
		{
			UnityEngine.Debug.Log("Facebook: " + AvailableTask + " done");
			AvailableTask = string.Empty;
		}
	}
}
