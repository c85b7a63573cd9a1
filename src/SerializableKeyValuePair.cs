using System;

/// <summary>
/// A key and its value, as the editor can save them.
/// </summary>
[Serializable]
public class SerializableKeyValuePair<TKey, TValue>
{
	public TKey Key;
	public TValue Value;
}
