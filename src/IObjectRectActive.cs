using System.Collections.Generic;
using UnityEngine;

/// <summary>The owner of an ObjectRectActive list: where row n goes, what it shows, and the rows' navigation.</summary>
public interface IObjectRectActive
{
	Vector2 GetMatrixVector(RectTransform g, int n);
	void SetDrawData(GameObject g, int n);
	void SetNavigation(List<GameObject> l);
}
