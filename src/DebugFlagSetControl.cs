/*
 * Rebuilds this object's children as one prefab instance per file that matches _files under
 * _directory, searched recursively below Application.dataPath. Each instance and its Label are
 * named after the file name without extension. That way, flag components that key on
 * gameObject.name address that entry.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 各フラグのオブジェクト設定用
/// </summary>
public class DebugFlagSetControl : MonoBehaviour
{
	[SerializeField]
	string _directory = "GameBundles/advEvents";
	[SerializeField]
	string _files = "*.bytes";
	[SerializeField]
	GameObject _prefab;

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
		// Walks the children from last to first, because each DestroyImmediate removes a child at
		// once and shifts the later indices.
		for(int i=this.gameObject.transform.childCount-1;i>=0;i--)
		{
			UnityEngine.Object.DestroyImmediate(this.gameObject.transform.GetChild(i).gameObject);
		}
		string[] array = System.IO.Directory.GetFiles((Application.dataPath + "/") + _directory, _files, SearchOption.AllDirectories);
		for(int  i = 0 ; i<  array.Length; i++)
		{
			GameObject obj = UnityEngine.Object.Instantiate(_prefab);
			obj.transform.parent = this.transform;
			obj.name = System.IO.Path.GetFileNameWithoutExtension(array[i]);
			Transform tf = obj.transform.Find("Label");
			if(tf != null)
			{
				tf.GetComponent<Text>().text = obj.name;
			}
		}
	}
}
