/*
 * Defines the tactics skills, each a SkillBase subclass that follows one pattern. setInfo fills
 * fixed descriptive fields. LoadSet copies only power, count, dominion and index from a stored
 * SkillBase. execCalac does nothing and returns an empty list unless execActive is set. The
 * ailment skills forward their fields to btlCalc.TacticsAilment and return its string. The wall
 * and barrier skills pick a division through SetSelectTarget and change a wall or barrier value.
 * The stat skills raise slots of tacticsStatusPlus on divFrom or tacticsStatusMinus on divTo to at
 * least power and return the marker "Status".
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    /// <summary>
    /// TCS061 麻痺付与
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS061 : SkillBase
    {
        /// <summary>
        /// Sets the fixed fields for this skill. power starts at 0 and changes only when LoadSet
        /// copies a stored value, so an instance that skips LoadSet passes power 0 to
        /// TacticsAilment.
        /// </summary>
        public override void setInfo()
        {
            id = "TCS061";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "麻痺付与";
            power = 0;
            hierarchy = Hierarchy;
            // timing is also passed to TacticsAilment in execCalac, so changing it here changes
            // that call's argument as well.
            timing = SkillTiming.チャージ後即発動;
            comment = "対象に麻痺の状態異常を威力値分付与する。異常治療で無効化可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        /// <summary>
        /// Casts dat to SkillBase, so any other object type throws InvalidCastException and a null
        /// dat fails on the first field read. Only power, count, dominion and index are taken; id,
        /// name, timing, comment and hierarchy keep the values set in setInfo.
        /// </summary>
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            // Returns the runtime type's full name, for this class "SkillConfig.Skill_TCS061";
            // each class in this file has the same body and so reports its own name.
            return GetType().FullName;
        }
        /// <summary>
        /// Returns an empty list when execActive is false; otherwise the list holds exactly one
        /// entry, the string returned by TacticsAilment.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Called before btlCalc is read, as in every method of this file that uses
                // btlCalc.
                GetBattleCalcObj();
                // Passes the caster division and unit, this skill's id, name, power, target, index
                // and timing, and the string set {雷, 超}. TCS062 to TCS066 make the same call and
                // differ only in id, name and this last argument.
                res.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing, new string[] { "雷", "超", }));
            }
            return res;
        }
    }

    /// <summary>
    /// TCS062 呪い付与
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS062 : SkillBase
    {
        /// <summary>
        /// Same field layout as TCS061; only id, name and comment differ.
        /// </summary>
        public override void setInfo()
        {
            id = "TCS062";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "呪い付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象に呪いの状態異常を威力値分付与する。異常治療で無効化可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            // Same copy rule as TCS061: a non-SkillBase dat throws, and fields outside the four
            // copied ones keep their setInfo values.
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                GetBattleCalcObj();
                // Same call as TCS061 with {神, 超} as the final argument.
                res.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing, new string[] { "神", "超", }));
            }
            return res;
        }
    }

    /// <summary>
    /// TCS063 魅了付与
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS063 : SkillBase
    {
        /// <summary>
        /// power 0 here is replaced by LoadSet before the value reaches TacticsAilment.
        /// </summary>
        public override void setInfo()
        {
            id = "TCS063";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "魅了付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象に魅了の状態異常を威力値分付与する。異常治療で無効化可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                GetBattleCalcObj();
                // Same call as TCS061 with {炎, 超} as the final argument.
                res.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing, new string[] { "炎", "超", }));
            }
            return res;
        }
    }

    /// <summary>
    /// TCS064 封印付与
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS064 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS064";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "封印付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象に封印の状態異常を威力値分付与する。異常治療で無効化可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                GetBattleCalcObj();
                // Passes the one-element set {超}. TCS065 passes the same set, so the two skills
                // reach TacticsAilment with the same arguments apart from id and name.
                res.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing, new string[] { "超", }));
            }
            return res;
        }
    }

    /// <summary>
    /// TCS065 解除付与
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS065 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS065";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "解除付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象に解除の状態異常を威力値分付与する。異常治療で無効化可能。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                GetBattleCalcObj();
                // Identical to the TCS064 call apart from id and name.
                res.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing, new string[] {"超", }));
            }
            return res;
        }
    }

    /// <summary>
    /// TCS066 治療付与
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS066 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS066";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "治療付与";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            // The comment text differs from the other ailment skills, but execCalac still makes
            // the same TacticsAilment call.
            comment = "自軍陣営の全ての異常効果を無効化する。また、同ラウンド中は異常攻撃の全てを無効化する。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                GetBattleCalcObj();
                // Passes null where the other ailment skills pass a string array.
                res.Add(btlCalc.TacticsAilment(divFrom, unitFrom, id, name, power, target, index, timing, null));
            }
            return res;
        }
    }

    /// <summary>
    /// TCS070 城壁破壊
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS070 : SkillBase
    {
        /// <summary>
        /// power starts at 0; GetWallDestruct later receives whatever value LoadSet copied.
        /// </summary>
        public override void setInfo()
        {
            id = "TCS070";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "城壁破壊";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の城壁を減少させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                GetBattleCalcObj();
                DataSet.DivisionData defD;
                List<DataSet.UnitData> defL;
                // Picks the division to hit from divFrom.dominions. A caster that is not
                // Wilderness uses battleDivision[0] with Enemy2PlayerTarget; a Wilderness caster
                // uses battleDivision[1] with Player2EnemyTarget. The chosen division comes back
                // in defD and a unit list in defL.
                divFrom.SetSelectTarget(divFrom.dominions != DataSet.DominionData.Dominion.Wilderness ? btlCalc.battleDivision[0] : btlCalc.battleDivision[1],
                target, divFrom.GetDivsIndex(index), divFrom.dominions != DataSet.DominionData.Dominion.Wilderness ? btlCalc.Enemy2PlayerTarget : btlCalc.Player2EnemyTarget,
                out defD, out defL, timing);
                // Subtracts the computed amount directly from the selected division's wall. For
                // example, a wall of 100 and a result of 30 give 70. No lower bound is applied in
                // this method.
                defD.wall -= btlCalc.GetWallDestruct(unitFrom, defD, attribute, power);
                // Writes the marker on the damaged division defD, while TCS071 and TCS080 write
                // theirs on the caster's own division divFrom.
                defD.battle.tacticsWall = "D001";
            }
            return res;
        }
    }

    /// <summary>
    /// TCS071 城壁構築
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS071 : SkillBase
    {
        /// <summary>
        /// Same setup as TCS070; power is later passed to GetTacticsRecovery.
        /// </summary>
        public override void setInfo()
        {
            id = "TCS071";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "城壁構築";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の城壁を増加させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                GetBattleCalcObj();
                DataSet.DivisionData defD;
                List<DataSet.UnitData> defL;
                // Mirrors the TCS070 selection. A caster that is not Wilderness uses
                // battleDivision[1] with Player2EnemyTarget; a Wilderness caster uses
                // battleDivision[0] with Enemy2PlayerTarget.
                divFrom.SetSelectTarget(divFrom.dominions != DataSet.DominionData.Dominion.Wilderness ? btlCalc.battleDivision[1] : btlCalc.battleDivision[0],
                target, divFrom.GetDivsIndex(index), divFrom.dominions != DataSet.DominionData.Dominion.Wilderness ? btlCalc.Player2EnemyTarget : btlCalc.Enemy2PlayerTarget,
                out defD, out defL, timing);
                // The amount is computed against the selected defD, using the caster unit,
                // attribute and power.
                int Rec = btlCalc.GetTacticsRecovery(unitFrom, defD, attribute, power);
                // Takes the larger value instead of adding, so repeated casts do not stack. A wall
                // of 50 with Rec 80 becomes 80; a wall of 100 with Rec 80 stays 100. The result
                // lands on divFrom.
                divFrom.wall = Math.Max(divFrom.wall, Rec);
                divFrom.battle.tacticsWall = "D002";
            }
            return res;
        }
    }

    /// <summary>
    /// TCS080 バリア
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS080 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS080";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "バリア";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "自軍陣営のバリアを増加させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                GetBattleCalcObj();
                DataSet.DivisionData defD;
                List<DataSet.UnitData> defL;
                // Uses the same selection as TCS071, so defD and the recovery amount are resolved
                // the same way.
                divFrom.SetSelectTarget(divFrom.dominions != DataSet.DominionData.Dominion.Wilderness ? btlCalc.battleDivision[1] : btlCalc.battleDivision[0],
                target, divFrom.GetDivsIndex(index), divFrom.dominions != DataSet.DominionData.Dominion.Wilderness ? btlCalc.Player2EnemyTarget : btlCalc.Enemy2PlayerTarget,
                out defD, out defL, timing);
                int Rec = btlCalc.GetTacticsRecovery(unitFrom, defD, attribute, power);
                // Same max rule as the TCS071 wall. A barrier of 0 with Rec 40 becomes 40; a
                // barrier of 60 stays 60.
                divFrom.barrier = Math.Max(Rec, divFrom.barrier);
                // Barrier uses its own field, tacticsBarrier, so it does not overwrite the
                // tacticsWall marker set by TCS070 or TCS071.
                divFrom.battle.tacticsBarrier = "D003";
            }
            return res;
        }
    }

    /// <summary>
    /// TCS090 攻撃強化
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS090 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS090";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "攻撃強化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の攻撃値を威力値分％分増加させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Keeps the higher of the stored value and power in slot 0, so a weaker cast never
                // lowers a stronger one. A stored 20 with power 15 stays 20; power 30 raises it to
                // 30. btlCalc is not used, so GetBattleCalcObj is not called.
                divFrom.battle.tacticsStatusPlus[0] = divFrom.battle.tacticsStatusPlus[0] >= power ? divFrom.battle.tacticsStatusPlus[0] : power;
                // "Status" is the only entry in the result. Every stat skill in this file returns
                // this same marker.
                res.Add("Status");
            }
            return res;
        }
    }

    /// <summary>
    /// TCS091 防御強化
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS091 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS091";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "防御強化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の防御値を威力値分％分増加させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Same max rule on slot 1 of the caster's tacticsStatusPlus.
                divFrom.battle.tacticsStatusPlus[1] = divFrom.battle.tacticsStatusPlus[1] >= power ? divFrom.battle.tacticsStatusPlus[1] : power;
                res.Add("Status");
            }
            return res;
        }
    }

    /// <summary>
    /// TCS092 速度強化
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS092 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS092";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "速度強化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の速度値を威力値分％分増加させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Same max rule on slot 2 of the caster's tacticsStatusPlus.
                divFrom.battle.tacticsStatusPlus[2] = divFrom.battle.tacticsStatusPlus[2] >= power ? divFrom.battle.tacticsStatusPlus[2] : power;
                res.Add("Status");
            }
            return res;
        }
    }

    /// <summary>
    /// TCS093 知力強化
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS093 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS093";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "知力強化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の知力値を威力値分％分増加させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Same max rule on slot 3. TCS090 to TCS093 together cover slots 0 to 3, the same
                // four that TCS100 sets in one loop.
                divFrom.battle.tacticsStatusPlus[3] = divFrom.battle.tacticsStatusPlus[3] >= power ? divFrom.battle.tacticsStatusPlus[3] : power;
                res.Add("Status");
            }
            return res;
        }
    }

    /// <summary>
    /// TCS094 攻撃弱化
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS094 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS094";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "攻撃弱化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の攻撃値を威力値分％分減少させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Writes to the opposing division divTo, not the caster, in tacticsStatusMinus
                // slot 0. It keeps the larger of the stored value and power: a stored 10 with
                // power 25 becomes 25, and a stored 30 stays 30.
                divTo.battle.tacticsStatusMinus[0] = divTo.battle.tacticsStatusMinus[0] >= power ? divTo.battle.tacticsStatusMinus[0] : power;
                res.Add("Status");
            }
            return res;
        }
    }

    /// <summary>
    /// TCS095 防御弱化
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS095 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS095";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "防御弱化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の防御値を威力値分％分減少させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Same max rule on slot 1 of divTo's tacticsStatusMinus.
                divTo.battle.tacticsStatusMinus[1] = divTo.battle.tacticsStatusMinus[1] >= power ? divTo.battle.tacticsStatusMinus[1] : power;
                res.Add("Status");
            }
            return res;
        }
    }

    /// <summary>
    /// TCS096 速度弱化
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS096 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS096";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "速度弱化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の速度値を威力値分％分減少させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Same max rule on slot 2 of divTo's tacticsStatusMinus.
                divTo.battle.tacticsStatusMinus[2] = divTo.battle.tacticsStatusMinus[2] >= power ? divTo.battle.tacticsStatusMinus[2] : power;
                res.Add("Status");
            }
            return res;
        }
    }

    /// <summary>
    /// TCS097 知力弱化
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS097 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS097";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "知力弱化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の知力値を威力値分％分減少させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Same max rule on slot 3, the last of the four slots TCS101 also writes.
                divTo.battle.tacticsStatusMinus[3] = divTo.battle.tacticsStatusMinus[3] >= power ? divTo.battle.tacticsStatusMinus[3] : power;
                res.Add("Status");
            }
            return res;
        }
    }

    /// <summary>
    /// TCS100 全種強化
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS100 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS100";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "全種強化";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            // The comment text matches TCS101's, but execCalac below writes tacticsStatusPlus on
            // divFrom.
            comment = "対象陣営の能力値を威力値分％分減少させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Applies the single-stat max rule to slots 0 to 3 in one pass. Slots {10, 40, 0,
                // 25} with power 30 become {30, 40, 30, 30}. An array shorter than 4 would throw
                // IndexOutOfRangeException.
                for (int i = 0; i < 4; i++)
                {
                    divFrom.battle.tacticsStatusPlus[i] = divFrom.battle.tacticsStatusPlus[i] >= power ? divFrom.battle.tacticsStatusPlus[i] : power;
                }
                res.Add("Status");
            }
            return res;
        }
    }

    /// <summary>
    /// TCS101 全種弱体
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_TCS101 : SkillBase
    {
        public override void setInfo()
        {
            id = "TCS101";
            type = SkillType.Active;
            mode = SkillMode.Skill;
            name = "全種弱体";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.チャージ後即発動;
            comment = "対象陣営の能力値を威力値分％分減少させる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        public override string GetTypeName()
        {
            return GetType().FullName;
        }
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            if (execActive)
            {
                // Same loop on divTo's tacticsStatusMinus. Slots {0, 50, 20, 20} with power 20
                // become {20, 50, 20, 20}; equal values are kept by the >= test.
                for (int i = 0; i < 4; i++)
                {
                    divTo.battle.tacticsStatusMinus[i] = divTo.battle.tacticsStatusMinus[i] >= power ? divTo.battle.tacticsStatusMinus[i] : power;
                }
                res.Add("Status");
            }
            return res;
        }
    }
}
