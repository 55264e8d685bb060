using UnityEngine;

/// <summary>A list that scrolls to bring the given row into view.</summary>
public interface IObjectRectActiveReciever
{
	void SetScreenFoucas(RectTransform target);
}
