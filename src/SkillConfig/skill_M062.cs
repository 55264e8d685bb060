/*
 * A passive skill whose execCalac, while execActive is set, sets the owning unit's battle.CalcM062
 * to 1; setInfo and LoadSet fill the shared SkillBase fields in the same way as the other skills
 * here.
 */
using System.Collections.Generic;

namespace SkillConfig
{
	[System.Serializable]
	[SkillClassSetup]
	/// <summary>
	/// 夜戦適応
	/// </summary>
	public class Skill_M062 : SkillBase
	{
// スキル情報の定義
		public override void setInfo()
		{
// 必須
			id = "M062";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "夜戦適応";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "｢夜｣未所持、地形効果含む夜戦減少効果を無効。太陽信仰の能力減少効果無効";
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
				// Assigns a fixed 1 instead of adding power, so the loaded power has no effect
				// here and repeated runs leave the same value.
				unitFrom.battle.CalcM062 = 1;
			}
			return null;
		}
	}
}
