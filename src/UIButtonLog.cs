public class UIButtonLog : UIButton {

	void Awake()
	{
		// Registers with the log manager on creation.
		UIButtonLogManager.Register(this);
	}

	/// <summary>
	/// A press is tracked through the log manager.
	/// </summary>
	public override void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			UIButtonLogManager.TrackPress(this);
		}
	}
}
