/*
 * A passive skill that, while execActive is set, adds the power copied in by LoadSet to the owning
 * unit's battle.CalcM061; setInfo leaves power at 0, so nothing is added until LoadSet supplies a
 * value.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable]
	[SkillClassSetup]
	/// <summary>
	/// 夜行生物
	/// </summary>
	public class Skill_M061 : SkillBase
	{
// スキル情報の定義
		public override void setInfo()
		{
// 必須
			id = "M061";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "夜行生物";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "夜戦中、各能力値を％で増加。昼戦中、各能力値を％で減少";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void LoadSet( object dat)
		{
			SkillBase ad = ( SkillBase)dat;
			power = ad.power; // power:効果量
			count = ad.count; // count:使用回数
			dominion = ad.dominion; // dominion:効果時間
			index = ad.index; // index:発動確率
		}
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
// スキル　defCalc
		public	override List<string>	execCalac()
		{
			if( execActive){
				// Accumulates across runs: three runs with power 4 add 12 to CalcM061.
				unitFrom.battle.CalcM061 += ( power);
			}
			// Returns null, not an empty list, so callers must handle null.
			return null;
		}
	}
}
