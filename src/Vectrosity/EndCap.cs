namespace Vectrosity
{
	/// <summary>
	/// LineType.Discrete: Types of line endcaps for discrete lines. LineType.Continuous: This enum is currently not used.
	/// </summary>
	public enum EndCap {
		/// <summary>
		/// Implicit values run from Front = 0 to None = 4. Per the summary, they matter only for
		/// discrete lines.
		/// </summary>
		Front,		// Use the next point in the point array to generate the endcap.
		Both,		// Use the next point, as with Front, generate a mirrored endcap at the end of the previous point for both ends.
		Mirror,		// Generate a mirrored cap based on the previous and next points.
		Back,		// Use the next point, as with Front, but generate it at the end of the previous point.
		None		// Don't generate caps, so the discrete line can be drawn same as continuous line.
	}
}
