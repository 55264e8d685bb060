using UnityEngine;
using System.Collections.Generic;
using CoreSystem;

/// <summary>
/// Club:クリア済みミッション一覧
/// </summary>
public class ViewClearListHandler : ComponentsBase {

	[SerializeField] [SetComponent("List/list")]
	private RectTransform						_list;

	[SerializeField] [SetComponent("Scrollbar")]
	private UnityEngine.UI.Scrollbar			_Scrollbar;

	/// <summary>
	/// Thirty fixed row slots; missions past the thirtieth are not shown.
	/// </summary>
	[SerializeField] [SetComponent("List/list/BlockList{0}", 30)]
	private ViewClearListInfoHandler[]			_lists;


	// Use this for initialization
	void Start () {
	}


	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// スクロール位置を先頭か末尾に移動
	/// </summary>
	/// <param name="n">負なら先頭、正なら末尾</param>
	public void	DrawMove(int n)
	{
		if ( n < 0 )
		{
			_Scrollbar.value = 0f;
			return;
		}

		if ( n > 0 )
		{
			// Zero moves to the start, any positive value to the end, and zero leaves the bar
			// unchanged.
			_Scrollbar.value = 1f;
		}
	}

	/// <summary>
	/// Draws the list.
	/// </summary>
	public void	DrawList()
	{
		int	count = _userData.forceData.missions.Count;
		for ( int i = 0; i < _lists.Length; ++i )
		{
			if ( i < count )
			{
				_lists [i].DrawData ( _userData.forceData.missions[i] );
			}

			// Unused rows are hidden, so old entries from a longer list do not stay on screen.
			_lists [i].gameObject.SetActive ( i < count );
		}

		// 28 units per mission, counted from all missions, even past thirty; e.g. 5 missions give
		// 520 x 140.
		_list.sizeDelta = new Vector2 ( 520f, 28 * count );
	}
}
