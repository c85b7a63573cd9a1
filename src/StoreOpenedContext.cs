/// <summary>
/// Store opening context: none, or out of credits, valued zero and one.
/// </summary>
public enum StoreOpenedContext 
{
	NONE = 0,
	OUT_OF_CREDITS = 1
}
