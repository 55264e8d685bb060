/*
 * A passive skill that, while execActive is set, adds its power to battle.CalcN031 of every
 * non-null unit in divTo.unit, with no tribe filter.
 */
using UnityEngine;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
	[System.Serializable]
	[SkillClassSetup]
	/// <summary>
	/// 攻撃弱体
	/// </summary>
	public class Skill_N031 : SkillBase
	{
// スキル情報の定義
		public override void setInfo()
		{
// 必須
			id = "N031";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "攻撃弱体";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "敵ユニットの攻撃値を弱体化させる";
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
					if( ud != null){
						// Writes CalcN031, not CalcN1, so it does not sum with the tribe skills;
						// two runs with power 5 still add 10 here.
						ud.battle.CalcN031 += power;
					}
				}
			}
			// The list is never filled, so an empty list is returned.
			return s;
		}
	}
}
