namespace Vectrosity
{
	/// <summary>
	/// Specifies the type of the VectorLine for setting appropriate vertex counts.
	/// </summary>
	public enum LineType {
		/// <summary>
		/// Continuous is 0 and therefore the default line type. Discrete is 1.
		/// </summary>
		Continuous,	// A line that is drawn connecting each successive point.
		Discrete	// A line that is drawn as separate segments from one point to another.
	}
}
