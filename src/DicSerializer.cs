/*
 * Keeps string-keyed values in a serializable list of name/value pairs and mirrors them in a
 * non-serialized Dictionary for lookups. DicUpdate rebuilds the dictionary from the list. It runs
 * at construction, after deserialization and after each Remove, so reads go through the dictionary
 * while the list is what gets saved.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
/// <summary>
/// Dictionary to Serializer
/// </summary>
[Serializable]
public class DicSerializer<T> {

    //シリアライズされているリスト
    private List<DicList> m_flg = null;
    
    //シリアライゼーションせずメモリ上のみで管理しているデータ
    [NonSerialized]
    private Dictionary<string, T> m_Dic = null;

	//--------------------------------------------------------------------------- 初期化
    /// <summary>
    /// Dictionary to Serializer
    /// </summary>
    public DicSerializer() {
        m_flg = new List<DicList>();
        DicUpdate();
    }

    [OnDeserializing]
    internal void OnDeserializingMethod(StreamingContext context) {
    }

    [OnDeserialized]
    private void OnDeserializedMethod(StreamingContext context) {
        // The dictionary is not serialized, so it must be rebuilt from the list after loading,
        // before any lookup.
        DicUpdate();
    }

    //--------------------------------------------------------------------------- 取得/アクセサ
    /// <summary>
    /// 値の総数
    /// </summary>
    public int Count {
        get {
            // Counts list entries. When names repeat, this can exceed the number of keys in the
            // dictionary.
            return m_flg.Count;
        }
    }

	//指定したKeyから対応したValueを返す
	public object this[string n]{
		get {
            // Throws KeyNotFoundException for a name that is not present.
            return m_Dic[n];
		}
		set {
			DicUpdate();
		}
	}
    
    //指定したKeyが存在しているかを判定  
	public bool ContainsKey(string n) {
		return m_Dic.ContainsKey(n);
	}
    
    //指定したValueが存在しているかを判定  
	public bool ContainsValue(T n) {
		return m_Dic.ContainsValue(n);
	}

    //指定したKeyから対応する配列を削除                                   
	public void Remove(string n){
		// Removes only the first entry with that name; a later duplicate stays in the list and
		// reappears after the rebuild.
		DicList eList = m_flg.Find((a)=>a.name.Equals(n));
		if(eList != null) {
			m_flg.Remove(eList);
		}
		DicUpdate();
	}
    /// <summary>
    /// シリアライズされているデータからDicデータを更新。
    /// 表示は反映できるがArrayデータへ編集内容は反映されない。
    /// </summary>
    public void DicUpdate() {
        m_Dic = m_Dic ?? new Dictionary<string, T>();
        m_Dic.Clear();
		foreach(var eDate in m_flg) {
			// When a name repeats, the last entry's value wins.
			m_Dic[eDate.name] = eDate.value;
		}
	}

    public Dictionary<string, object> GetDic() {
        Dictionary<string, object> d = new Dictionary<string, object>();
        foreach(var eDate in m_flg) {
			d[eDate.name] = eDate.value;
		}
        return d;
    }

    //--------------------------------------------------------------------------- Data

    //リストデータの格納構造
    [Serializable]
    private class DicList {
        public string name;
        public T value;

        public DicList () {
            name = string.Empty;
            value = default(T);
        }
    }
}
