namespace pririto
{
	public static class PririToUtils
	{
		/// <summary>
		/// The table's value at index; past its end, the last step is repeated.
		/// </summary>
		public static int ExtendIntegerTable(int[] table, int index)
		{
			int last = table.Length - 1;
			if (index <= last)
			{
				return table[index];
			}
			return table[last] + (table[last] - table[last - 1]) * (index - last);
		}
	}
}
