namespace Vectrosity
{
	/// <summary>
	/// For modifying the brightness of overlapping points, or of overlapping lines.
	/// </summary>
	public enum Brightness {
		/// <summary>
		/// With doubling, three overlapping points multiply alpha by 2 × 2 × 2 = 8.
		/// </summary>
		Fog,	// The default: Every overlap doubles the alpha.
		None	// No change in brightness for overlapping points or lines.
	}
}
