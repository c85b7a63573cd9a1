// Stand-in for the game server's request client: the local server is always reachable.
public class ApiRequester
{
	public bool Reachable()
	{
		return true;
	}
}
