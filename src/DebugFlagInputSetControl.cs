/*
 * Spawns _count copies of a prefab that carries DebugSystemFlag as children of this object. Each
 * copy is numbered with its index and pointed at system or user flags according to _sysflag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 各フラグのオブジェクト設定用
/// </summary>
public class DebugFlagInputSetControl : MonoBehaviour
{
	[SerializeField]
	GameObject _prefab;
	[SerializeField]
	int _count;
	[SerializeField]
	bool _sysflag;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void CreatePrefabs()
	{
		for(int i=0;i<_count;i++)
		{
			GameObject obj = UnityEngine.Object.Instantiate(_prefab);
			obj.transform.parent = this.transform;
			obj.name = "#" + i;
			// These are set before the new object's Start runs, so its first OnChange reads the
			// right slot. Existing children are kept, so each call adds another _count objects.
			obj.GetComponent<DebugSystemFlag>().index = i;
			obj.GetComponent<DebugSystemFlag>().isSystem = _sysflag;
			Transform tf = obj.transform.Find("Index");
			if(tf != null)
			{
				tf.GetComponent<Text>().text = i.ToString();
			}
		}
	}
}
