namespace Vectrosity
{
	/// <summary>
	/// How to make corners when drawing a continuous or discrete line.
	/// </summary>
	public enum Joins {
		/// <summary>
		/// Fill is 0, so an unset join fills gaps with extra triangles.
		/// </summary>
		Fill,	// Fill any small gaps with additional triangles.
		Weld,	// Attempt to join the each quad of the line by making some points/verts coincide. 
		None	// Don't attempt to fill small gaps.
	}
}
