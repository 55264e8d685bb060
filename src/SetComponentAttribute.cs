using UnityEngine;


[System.AttributeUsage(System.AttributeTargets.Field)]

/// <summary>
/// 自動取得のための属性クラス
/// </summary>
class SetComponentAttribute : System.Attribute
{

    /// <summary>
    /// Set only by the constructors; this attribute only stores values and does no lookup itself.
    /// </summary>
    string m_path;
    int m_count;

    /// <summary>
    /// 結果取得用のgetプロパティ
    /// </summary>
    public string path{ get{return m_path;}}

    /// <summary>
    /// 結果取得用のgetプロパティ
    /// </summary>
    public int count{ get { return m_count; } }
    /// <summary>
    /// 取得する対象と取得する場所を設定
    /// </summary>
    /// <param name="p"></param>
    public SetComponentAttribute(string p)
    {
        m_path = p;
        // Count is 0 when only a path is given.
        m_count = 0;
    }

    /// <summary>
    /// 取得する対象と取得する場所を設定
    /// </summary>
    /// <param name="p"></param>
    /// <param name="c"></param>
    public SetComponentAttribute(string p,int c)
    {
        m_path = p;
        m_count = c;
    }
}
