using System;
using UnityEngine;


/// <summary>
/// バトルオプションデータセットデータ
/// </summary>
[System.Serializable]
public class BattleOptionDataSet : IOptionDataSetBase
{
    // Constructor
    public BattleOptionDataSet()
    {
        // Fields have no initializers, so this call is the only place a new set gets its default
        // values.
        ResetValue();   // 初期データ設定
    }

    // Method (大枠)
    /// <summary>
    /// 初期データ設定
    /// </summary>
    public void ResetValue()
    {
        clickWait =     true;
        // Playback and movement speed share the same 1.5 default.
        batttleSpeed =  1.5f;
        batttleMoved =  1.5f;
        voice =         true;
        particle =      true;
        cutIn =         true;
        script =        0;
    }

    public bool clickWait;      // クリック待機
    public float batttleSpeed;  // バトル再生速度
    public float batttleMoved;  // バトル移動速度
    public bool voice;          // ボイス
    public bool particle;       // エフェクト
    public bool cutIn;          // カットイン
    public int  script;         // スクリプト
}
