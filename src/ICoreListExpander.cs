using UnityEngine;

/// <summary>The owner of a coreListExpander list: it draws row n into its object and links the rows' navigation.</summary>
public interface ICoreListExpander
{
	void OnSetDrawData(GameObject g, int n, bool b);
	void OnSetNavigation(GameObject[] g);
}
