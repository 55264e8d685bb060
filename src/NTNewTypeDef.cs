using System;

/// <summary>
/// 新世代技術
/// </summary>
public class NTNewTypeDef
{
    /// <summary>
    /// 相対時間倍率　通常時は　1000
    /// </summary>
    public static readonly Int32 RATE = 1000;
}
