namespace AnimationOrTween
{
	/// <summary>
	/// If the object is currently inactive, toggle its state before doing anything else.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing = 0 is the default, so an unset condition leaves objects inactive.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
