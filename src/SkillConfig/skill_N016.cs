/*
 * A passive skill that, while execActive is set, adds its loaded power to battle.CalcN1 of each
 * non-null unit in divTo.unit whose tribe.NTCountStr for HDDataSetDef.STRTRIBE[15] is above zero.
 */
using UnityEngine;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig
{
	[System.Serializable]
	[SkillClassSetup]
	/// <summary>
	/// 毒性弱体
	/// </summary>
	public class Skill_N016 : SkillBase
	{
// スキル情報の定義
		public override void setInfo()
		{
// 必須
			id = "N016";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "毒性弱体";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「毒」を持つ敵の能力値を弱体化させる";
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
// 処理
				foreach( UnitData ud in divTo.unit){	// 敵チーム毒性
					// Null slots are skipped, and units whose count is 0 are left as they are.
					if( ud != null && ud.tribe.NTCountStr( HDDataSetDef.STRTRIBE[15]) > 0){
						// Adds rather than sets; with power 10 and two matching units, each gains
						// 10 in CalcN1.
						ud.battle.CalcN1 += power;
					}
				}
			}
			return s;
		}
	}
}
