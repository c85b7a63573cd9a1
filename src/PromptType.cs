/// <summary>
/// Prompt button sets: OK, CLOSE, or both, valued zero to two.
/// </summary>
public enum PromptType
{
	OK = 0,
	CLOSE = 1,
	OK_CLOSE = 2
}
