namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the TweenPosition 
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// -1, 0 and 1 give the sign of travel. Toggle is 0 and the default.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
