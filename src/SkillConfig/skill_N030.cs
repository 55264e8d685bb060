/*
 * A passive skill that, while execActive is set, adds its power to battle.CalcN1 of every non-null
 * unit in divTo.unit with no tribe test, so it reaches all the units the tribe-filtered skills
 * here can reach.
 */
using UnityEngine;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
	[System.Serializable]
	[SkillClassSetup]
	/// <summary>
	/// 師団弱体
	/// </summary>
	public class Skill_N030 : SkillBase
	{
// スキル情報の定義
		public override void setInfo()
		{
// 必須
			id = "N030";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "師団弱体";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "敵ユニットの能力値を弱体化させる";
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
			List<string>	s = new List<string>();	// 返り値
			if( execActive){
				foreach( UnitData ud in divTo.unit){	// 敵師団
					// Only empty slots are skipped; there is no tribe check.
					if( ud != null){
						// Stacks with the tribe skills on the same field: a unit matched by one
						// with power 5, plus this skill at power 10, gains 15.
						ud.battle.CalcN1 += power;
					}
				}
			}
			return s;
		}
	}
}
