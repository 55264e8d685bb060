using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
    /// <summary>
    /// ドラッグ＆ドロップ機能追加拡張クラス.
	/// </summary>
    [RequireComponent(typeof(Button))]
    public class coreDrugUnitExpander : coreDrugExpander
    {


    }
}
