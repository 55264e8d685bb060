/*
 * Lets JsonUtility store a Dictionary by mirroring it in parallel key and value lists before
 * serialization and rebuilding it from them afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// JsonUtilityでディクショナリが出来るようになる
/// </summary>
/// <typeparam name="T"></typeparam>
[System.Serializable]
public class Serialization<TKey, TValue> : ISerializationCallbackReceiver
{
	[SerializeField]
	List<TKey> keys;

	[SerializeField]
	List<TValue> values;

	Dictionary<TKey, TValue> target;
	public Dictionary<TKey, TValue> ToDictionary() { return target; }

	public Serialization(Dictionary<TKey, TValue> target)
	{
		this.target = target;
	}

	public void OnBeforeSerialize()
	{
		keys = new List<TKey>(target.Keys);
		values = new List<TValue>(target.Values);
	}

	public void OnAfterDeserialize()
	{
		// Pairs are matched by index, and any extra entries in the longer list are dropped; a
		// duplicate key makes Add throw.
		var count = System.Math.Min(keys.Count, values.Count);
		target = new Dictionary<TKey, TValue>(count);
		for (var i = 0; i < count; ++i)
		{
			target.Add(keys[i], values[i]);
		}
	}
}
