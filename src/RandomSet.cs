using System.Collections.Generic;

/// <summary>
/// A bag of numbers drawn at random, each with a weight. A number leaves the bag when it is
/// rolled or used, so it is not drawn twice unless the roll puts it back.
/// </summary>
public class RandomSet
{
	private List<int> values = new List<int>();
	private List<int> weights = new List<int>();

	/// <summary>
	/// A number from min to max, both included.
	/// </summary>
	public static int singleInRange(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}

	public void add(int value, int weight)
	{
		values.Add(value);
		weights.Add(weight);
	}

	/// <summary>
	/// Adds every number from min to max, both included, with weight 1.
	/// </summary>
	public void addIntRange(int min, int max)
	{
		for (int value = min; value <= max; value++)
		{
			add(value, 1);
		}
	}

	public void clear()
	{
		values.Clear();
		weights.Clear();
	}

	/// <summary>
	/// How many numbers are left in the bag.
	/// </summary>
	public int count()
	{
		return values.Count;
	}

	/// <summary>
	/// The weight left in the bag.
	/// </summary>
	public int remainingCount()
	{
		int total = 0;
		foreach (int weight in weights)
		{
			total += weight;
		}
		return total;
	}

	public bool itemExist(int value)
	{
		return values.Contains(value);
	}

	/// <summary>
	/// Takes the number out of the bag without rolling it.
	/// </summary>
	public void use(int value)
	{
		int index = values.IndexOf(value);
		if (index >= 0)
		{
			values.RemoveAt(index);
			weights.RemoveAt(index);
		}
	}

	public int roll()
	{
		return roll(false);
	}

	/// <summary>
	/// Draws a number by weight; it leaves the bag unless putBack is set. An empty bag gives -1.
	/// </summary>
	public int roll(bool putBack)
	{
		int total = remainingCount();
		if (total <= 0)
		{
			return -1;
		}
		int pick = UnityEngine.Random.Range(0, total);
		int index = 0;
		while (pick >= weights[index])
		{
			pick -= weights[index];
			index++;
		}
		int value = values[index];
		if (!putBack)
		{
			values.RemoveAt(index);
			weights.RemoveAt(index);
		}
		return value;
	}
}
