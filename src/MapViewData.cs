/*
 * Serializable holder for one camera position, stored as a Vector3Serializer.
 */
using System;
using UnityEngine;

[Serializable]
public class MapViewData
{
	public Vector3Serializer camPos;
}
