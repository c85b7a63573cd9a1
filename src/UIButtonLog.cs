public class UIButtonLog : UIButton {

	void Awake()
	{
		// Registers with the log manager on creation.
		UIButtonLogManager.Register(this);
	}

	/// <summary>
	/// The empty override suppresses UIButton press handling for this button.
	/// </summary>
	public override void OnPress(bool isPressed)
	{
	}
}
