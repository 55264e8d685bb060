using UnityEngine;

/// <summary>
/// シーケンス遷移エリア
/// ( タグで機能と連携して絵を動かす )
/// </summary>
public abstract class ViewTagBase : ViewBase
{
	//==========================================================================
}
