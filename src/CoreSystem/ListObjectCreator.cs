using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem
{
	/// <summary>
	/// オブジェクト生成
	/// </summary>
	[DisallowMultipleComponent]
	public class ListObjectCreator : MonoBehaviour
	{


	}
}
