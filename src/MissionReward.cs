/*
 * Computes mission clear rewards from the current game, force and field data, read through the
 * three properties on every access, so results follow the data at call time. EvaluateTurn and
 * EvaluateScoreRate turn DiffTurn and ScoreRate into indices into the HDDataSetDef tables.
 * RewardMedallion, GetStone and RateMaterialEvaluate feed those values into medallion, stone and
 * material amounts.
 */
using UnityEngine;
using System.Collections.Generic;
using DataSet;

/// <summary>
/// 攻略報酬計算クラス
/// </summary>
public class MissionReward : MonoBehaviour
{

    DataSet.GameData gamedata { get { return GameDatas.Instance.userData.gameData; } }
    DataSet.ForceData force { get { return GameDatas.Instance.userData.forceData; } }
    DataSet.FieldMapSaveSet field { get { return GameDatas.Instance.userData.fieldMap; } }

    /// <summary> 基準ターンに対するターン数の差 </summary>
    public int DiffTurn { get { return ((gamedata.missionData.goal) - (gamedata.missions - 1)); } }

    /// <summary> 完遂ターンに対するレート </summary>
    public int EvaluateTurn
    {
        get
        {
            var ix = 0;
            // Takes the first index whose REMBORDER entry is at or below DiffTurn, where DiffTurn
            // is goal - (missions - 1); e.g. goal 10 with missions 4 gives 7. When no entry
            // qualifies the last index is returned, and an empty table gives 0.
            for (; ix < HDDataSetDef.REMBORDER.Count - 1; ix++)
            {
                if (HDDataSetDef.REMBORDER[ix] <= this.DiffTurn)
                {
                    break;
                }
            }
            return ix;
        }
    }

    /// <summary> 敵師団を倒した数がクリア条件以上だったらポイント追加 </summary>
    public int AddKilling { get { return (gamedata.missionData.attacks <= force.killing) ? 1 : 0; } }

    /// <summary> 最大まで進出都市数とボーナスポイント対象都市数が同じなら追加 </summary>
    public int AddField
    {
        get
        {
            // Returns 1 only when entries 0 and 3 of mapOverrideCount are equal.
            var c = force.domestic.mapOverrideCount[0];
            var e = force.domestic.mapOverrideCount[3];
            return (c == e) ? 1 : 0;
        }
    }

    /// <summary> 報酬アイテムの評価レート </summary>
    public Double RateField
    {
        get
        {
            // The two counts are divided as Double, e.g. 3 and 4 give 0.75.
            Double cs = (Double)(float)force.domestic.mapOverrideCount[0];
            Double ex = (Double)(float)force.domestic.mapOverrideCount[3];
            return cs / ex;
        }
    }

    /// <summary>
    /// Adds the Sqrt of the REMPOINT entry at EvaluateTurn to half the Sqrt of RateField and
    /// truncates the sum to int.
    /// </summary>
    public int RewardMedallion { get { return (int)(((Double)(float)HDDataSetDef.REMPOINT[this.EvaluateTurn]).Sqrt + (this.RateField.Sqrt / 2)); } }



    /// <summary> 報酬原石基礎量に対する係数 </summary>
    public int RateMaterialEvaluate
    {
        get
        {
            // 最低ポイントも含め、基礎ポイントは (勝利の刻限 + 1 )
            var rate = DiffTurn + 1;
            // DiffTurn + 1 is clamped to the range MINMEDALLIONREWARD to MAXMEDALLIONREWARD; e.g.
            // goal 5 with missions 3 gives DiffTurn 3 and a rate of 4 before clamping.
            if (rate > HDDataSetDef.MAXMEDALLIONREWARD)
            {
                rate = HDDataSetDef.MAXMEDALLIONREWARD;
            }
            else if (rate < HDDataSetDef.MINMEDALLIONREWARD)
            {
                rate = HDDataSetDef.MINMEDALLIONREWARD;
            }
            return rate;
        }
    }

    /// <summary> 攻略スコア評価値 </summary>
    public Double ScoreRate
    {
        // Divides the chapter score by the square of (turn + missions + 1), then multiplies by
        // difficulty and by 100 over (difficulty2 + 1) * 100. For score 1000, turn 8, missions 1,
        // difficulty 2 and difficulty2 0: 1000 / 100 * 2 * 100 / 100 = 20.
        get { return ((Double)(float)force.result[gamedata.chapter].score / (double)( gamedata.turn + gamedata.missions + 1 )/ (double)( gamedata.turn + gamedata.missions + 1 ) * (double)gamedata.difficulty * 100d / (double)( ( gamedata.difficulty2 + 1 ) * 100 )); }
    }

    /// <summary> 攻略スコア評価値から指数計算 </summary>
    public int EvaluateScoreRate
    {
        get
        {
            var ix = 0;
            for (; ix < HDDataSetDef.REMSCORERATE.Count - 1; ix++)
            {
                // Same scan as EvaluateTurn: the first REMSCORERATE entry the rate reaches, or
                // else the last index.
                if (this.ScoreRate >= (double)HDDataSetDef.REMSCORERATE[ix])
                {
                    break;
                }
            }
            return ix;
        }
    }


    /// <summary> 攻略ターンから原石入手数 </summary>
    public List<int> GetStone()
    {
        List<int> r = HDDataSetDef.SetInitialize(HDDataSetDef.REMGETMATERIAL.Count, 0);
        for (var ix = 0; ix < HDDataSetDef.REMGETMATERIAL.Count; ix++)
        {
            // Each slot is the REMSTONE entry for EvaluateTurn, plus difficulty - 2, minus that
            // slot's REMGETMATERIAL value.
            r[ix] = HDDataSetDef.REMSTONE[this.EvaluateTurn]
                  + (gamedata.difficulty - 2) - HDDataSetDef.REMGETMATERIAL[ix];
            // Clamped to 0..10, so 12 becomes 10 and -3 becomes 0.
            r[ix] = (r[ix] <= 10) ? ((r[ix] >= 0) ? r[ix] : 0) : 10;
        }
        return r;

    }

    /// <summary> 報酬原石 </summary>
    public List<int> GetRewardMaterial()
    {
        // マップ基礎報酬取得。後でオーバーライドする
        var adds = field.GetMapBaseOverrideMaterial();
        for( var i = 0 ; i < adds.Count ; i++ )
        {
            // Each base amount gets the matching city's adds before scaling; e.g. base 2, city 1
            // and rate 4 give 12. domestic.city needs at least as many entries as the list.
            adds[i] = ( adds[i] + force.domestic.city[i].adds ) * RateMaterialEvaluate;
        }

        return adds;
    }
}
