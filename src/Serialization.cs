/*
 * Wraps a list or object in a serialized field so JsonUtility can handle it as an object field.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// JsonUtilityでListが出来るようになる
/// </summary>
/// <typeparam name="T"></typeparam>
[System.Serializable]
public class Serialization<T>
{
	[SerializeField]
	List<T> target;
	public List<T> ToList() { return target; }

	public Serialization(List<T> target)
	{
		this.target = target;
	}
}

[System.Serializable]
public class Serialization
{
	[SerializeField]
	List<object> target;
	public List<object> ToList() { return target; }

	public Serialization(List<object> target)
	{
		this.target = target;
	}
}

[System.Serializable]
public class SerializationObj
{
	[SerializeField]
	object target;
	public object ToList() { return target; }

	public SerializationObj(object target)
	{
		this.target = target;
	}
}
