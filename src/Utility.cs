internal static class Utility
{
	/// <summary>
	/// Should index extend a 1 to 1 mapping, it will calculate the value.
	/// Otherwise it takes the value from the table. 
	/// In order for it to work correctly, the table has to contain at least two entries for extension
	/// </summary>
	public static int ExtendedIndexTable(int[] table, int index)
	{
		if (index < table.Length)
			return table[index];

		// Extends in a straight line using the last step. For table {1,3,5}, index 4 gives
		// (5-3)*(4-3+1)+5 = 9.
		return (table[table.Length - 1] - table[table.Length - 2]) * (index - table.Length + 1) + table[table.Length - 1];
	}
}
