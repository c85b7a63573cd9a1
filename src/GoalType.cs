/**
 * @enum GoalType
 *
 * @description
 * This represents the type of goal for the UI and the representation of it
 * 
 */
public enum GoalType
{
	/// <summary>
	/// Values are implicit from 0 in declaration order, so Collect is the default.
	/// </summary>
	Collect,
	Get,
	Play,
	Use,
	Action,
	Purchase
}
