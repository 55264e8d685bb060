/*
 * Holds a unit's list of SkillBase entries and runs subsets of them at each battle phase. Most
 * phase methods copy matching entries into a temporary SkillsControl with FindAll, then pass it to
 * BattleSkillExecCalc, which sorts by hierarchy and calls setBase then execCalac on each entry,
 * gathering the returned strings. FindAll builds a new list but holds the same SkillBase objects,
 * so state that setBase or execCalac writes lands on this instance's entries. The status pipeline
 * in BattleStatusExecCalc runs StatusExecCalc, Status2ExecCalc and Status3ExecCalc in that order,
 * each writing into ud.status and ud.battle. The limitbonus field links TitleSkillExecCalc, which
 * fills it, to AddLimitBonus, which reads it, so the first must run before the second.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
    [Serializable]
    public class SkillsControl
    {
        /// <summary>
        /// The one list every query and phase reads; Set and Integrate replace it with a new list
        /// rather than editing it in place.
        /// </summary>
        [UnityEngine.SerializeField]
        public List<SkillBase> skill;
        /// <summary>
        /// Read from the global GameDatas on each access; Status3ExecCalc uses it to choose the day
        /// or night branch.
        /// </summary>
        public DataSet.GameData gamedata { get { return GameDatas.Instance.userData.gameData; } }

        public int SkillCount { get { return skill.Count; } }

        /// <summary>
        /// Filled by TitleSkillExecCalc from the unit's cost and rank and added to the status by
        /// AddLimitBonus; Clone does not copy it, so a clone starts with a fresh AbilityData.
        /// </summary>
        DataSet.AbilityData limitbonus = new DataSet.AbilityData();
        public SkillsControl()
        {
            skill = new List<SkillBase>();
        }

        public SkillsControl(SkillsControl dat)
        {
            Set(dat);
        }

        /// <summary>
        /// Discards the current list and fills a new one with SkillBase.Clone of each entry in dat,
        /// so dat.skill must not be null.
        /// </summary>
        public void Set(SkillsControl dat)
        {
            skill = new List<SkillBase>();
            foreach (SkillBase sb in dat.skill)
            {
                skill.Add((SkillBase)sb.Clone());
            }
        }
        /// <summary>
        /// Same copying as Set, but into a new instance that is returned as object and must be cast
        /// back by the caller.
        /// </summary>
        public object Clone()
        {
            SkillsControl ret = new SkillsControl();
            ret.skill = new List<SkillBase>();
            foreach (SkillBase sb in skill)
            {
                ret.skill.Add((SkillBase)sb.Clone());
            }
            return ret;
        }
        /// <summary>
        /// One SkillSaveData per skill, in list order; LoadSet writes back by index, so the list
        /// must have the same order when loading.
        /// </summary>
        public List<SkillSaveData> GetSkillBase()
        {
            List<SkillSaveData> ss = new List<SkillSaveData>();
            foreach (SkillBase s in skill)
            {
                ss.Add(new SkillSaveData());
                ss[ss.Count - 1].SetDataObject(s);
            }
            return ss;
        }
        public List<string> GetSkillType()
        {
            List<string> ret = new List<string>();
            foreach (SkillBase s in skill)
            {
                ret.Add(s.GetTypeName());
            }
            return ret;
        }
        /// <summary>
        /// Indexes directly, so idx must be within 0..SkillCount-1.
        /// </summary>
        public string GetSkillType(int idx)
        {
            return skill[idx].GetTypeName();
        }
        /// <summary>
        /// The args are positional: power, index, dominion, count, mode. Power and index are
        /// overwritten whenever given, while a negative dominion or count keeps the value already
        /// on dat. Only the five-argument form sets mode and recomputes hierarchy; with no args or
        /// more than five the skill is added unchanged. For example AddSkill(s, 10, 2, -1) sets
        /// power 10 and index 2 and leaves dominion as it was. A null dat adds nothing and null is
        /// returned.
        /// </summary>
        public SkillBase AddSkill(SkillBase dat, params int[] args)
        {
            if (dat != null)
            {
                switch (args.Length)
                {
                    case 1:
                        dat.power = args[0];
                        skill.Add(dat);
                        break;
                    case 2:
                        dat.power = args[0];
                        dat.index = args[1];
                        skill.Add(dat);
                        break;
                    case 3:
                        dat.power = args[0];
                        dat.index = args[1];
                        dat.dominion = (args[2] < 0 ? dat.dominion : args[2]);
                        skill.Add(dat);
                        break;
                    case 4:
                        dat.power = args[0];
                        dat.index = args[1];
                        dat.dominion = (args[2] < 0 ? dat.dominion : args[2]);
                        dat.count = (args[3] < 0 ? dat.count : args[3]);
                        skill.Add(dat);
                        break;
                    case 5:
                        dat.power = args[0];
                        dat.index = args[1];
                        dat.dominion = (args[2] < 0 ? dat.dominion : args[2]);
                        dat.count = (args[3] < 0 ? dat.count : args[3]);
                        dat.mode = (SkillBase.SkillMode)args[4];
                        dat.hierarchy = dat.GetHierarchy();
                        skill.Add(dat);
                        break;
                    default:
                        skill.Add(dat);
                        break;
                }
            }
            return dat;
        }
        /// <summary>
        /// Any count at or above SkillBase.CHECKCOUNT is reset to SkillBase.MAXCOUNT; lower counts
        /// are left alone.
        /// </summary>
        public void RefreshCount()
        {
            for (int i = 0; i < skill.Count; i++)
            {
                if (skill[i].count >= SkillBase.CHECKCOUNT)
                {
                    skill[i].count = SkillBase.MAXCOUNT;
                }
            }
        }
        /// <summary>
        /// Order matters: CheckH106 first zeroes duplicate H106 counts so the decrement below takes
        /// them to the removal threshold. Each skill is then decremented once, and an expired
        /// ailment whose id is STRTAGAILMENT[4] gives back its power to ud.battle.CalcH106 before
        /// removal.
        /// </summary>
        public void RoundEnd(DataSet.UnitData ud)
        {
            CheckH106();
            for (int i = 0; i < skill.Count; ++i)
            {
                Dec(i);
                if (skill[i].count <= SkillBase.MINCOUNT && skill[i].id == HDDataSetDef.STRTAGAILMENT[4])
                {
                    ud.battle.CalcH106 -= skill[i].power;
                }
            }
            // Removal runs after the index loop, since removing inside it would shift later
            // entries and skip some of them.
            skill.RemoveAll(a => a.count <= SkillBase.MINCOUNT);
            RefreshCount();
        }
        /// <summary>
        /// No lower bound: a count of 0 becomes -1, and the new value is both stored and returned.
        /// </summary>
        public int Dec(int idx)
        {
            SkillBase skb = skill[idx];
            int cnt = skb.count - 1;
            skb.count = cnt;
            return cnt;
        }
        public int GetCount(int idx)
        {
            // Reads the skill's Count member, not the count field that Dec and RoundEnd change.
            return skill[idx].Count;
        }
        public void Del(int idx)
        {
            // The guard only covers a null or empty list; idx must still be in range.
            if (skill != null && skill.Count > 0)
            {
                skill.RemoveAt(idx);
            }
        }
        public bool Del(string id)
        {
            Func<SkillBase, bool> fpd = (a => { return a.id == id; });
            // True only when at least one entry with that id was removed; every match is removed,
            // not just the first.
            return skill != null && skill.Count > 0 && skill.RemoveAll(new Predicate<SkillBase>(fpd)) > 0;
        }
        public bool Del(string id, int dom)
        {
            Func<SkillBase, bool> fpd = (a => { return a.id == id && a.dominion == dom; });
            return skill != null && skill.Count > 0 && skill.RemoveAll(new Predicate<SkillBase>(fpd)) > 0;
        }
        public bool Del(int unitIdx, int divIdx)
        {
            Func<SkillBase, bool> fpd2;
            Func<SkillBase, bool> fpd1;
            bool ret;
            // A divIdx below 0 removes nothing and returns false.
            if (divIdx > -1)
            {
                if (skill == null || skill.Count <= 0)
                {
                    fpd1 = (a => { return a.index == unitIdx; });
                    ret = skill.RemoveAll(new Predicate<SkillBase>(fpd1)) > 0;
                }
                else
                {
                    // With a non-empty list, removes skills on unit unitIdx whose divFrom exists
                    // and has index divIdx.
                    fpd2 = (a => { return a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx; });
                    ret = skill.RemoveAll(new Predicate<SkillBase>(fpd2)) > 0;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }
        public bool Del(string id, int unitIdx, int dom)
        {
            // dom == -1 works as a wildcard on dominion; any other value must match exactly, so
            // dom below -1 matches nothing. Example: Del("X", 3, -1) removes every X on unit 3
            // whatever its dominion.
            Func<SkillBase, bool> dl = (a => { return a.id == id && (dom == -1 || (dom > -1 && a.dominion == dom)) && unitIdx == a.index; });
            return skill != null && skill.Count > 0 && skill.RemoveAll(new Predicate<SkillBase>(dl)) > 0;
        }

        public void LoadSet(int idx, SkillSaveData dat)
        {
            skill[idx].LoadSet2(dat);
        }

        public void Sort()
        {
            // Ascending by the numeric value of hierarchy; List.Sort is not stable, so skills of
            // equal hierarchy may change relative order.
            skill.Sort((a, b) => { return (int)a.hierarchy - (int)b.hierarchy; });
        }
        public void Integrate()
        {
            skill = SkillIntegrate().skill;
        }
        /// <summary>
        /// Builds a merged copy without changing the originals. The first skill of each id is
        /// cloned; a later one with the same id is merged into that clone, or dropped if its mode
        /// is Item or ItemSkill. Other fields of the later duplicates, such as count, are not
        /// carried over.
        /// </summary>
        public SkillsControl SkillIntegrate()
        {
            SkillsControl sc = new SkillsControl();
            foreach (SkillBase sb in skill)
            {
                SkillBase t;
                if ((t = sc.skill.Find(a => a.id == sb.id)) == null)
                {
                    sc.skill.Add(CloneObj.CloneObject<SkillBase>(sb));
                }
                else
                {
                    if (sb.mode != SkillBase.SkillMode.Item && sb.mode != SkillBase.SkillMode.ItemSkill)
                    {
                        // The branch is chosen by the later skill's type. Passive powers add up,
                        // e.g. 3 then 5 gives 8; otherwise the larger magnitude of Power wins with
                        // its sign, so 4 then -7 gives -7.
                        if (sb.type == SkillBase.SkillType.Passive)
                        {
                            t.power += sb.power;
                        }
                        else
                        {
                            if (System.Math.Abs(t.Power) < System.Math.Abs(sb.Power))
                            {
                                t.power = sb.Power;
                            }
                        }
                    }
                }
            }
            sc.Sort();
            return sc;
        }
        /// <summary>
        /// Returns clones, so editing the results does not touch this list.
        /// </summary>
        public List<SkillBase> GetSkill(string id)
        {
            List<SkillBase> ss = new List<SkillBase>();
            foreach (var v in skill)
            {
                if (v.id == id)
                {
                    ss.Add(CloneObj.CloneObject(v));
                }
            }
            return ss;
        }
        public List<SkillBase> GetSkill(List<string> id)
        {
            // Unlike the single-id overload, returns the stored objects themselves; keeps each
            // skill for which NTCheckStr returns a non-empty string.
            return (skill.FindAll((a) => { return a.id.NTCheckStr(id, false) != string.Empty; }));
        }
        public List<string> TitleSkillExecCalc(DataSet.UnitData ud)
        {
            List<string> ret = new List<string>();
            // The work status is cleared before any title skill runs, so values left from an
            // earlier pass do not carry into this one.
            ud.battle.WkStatusClear();
            foreach (SkillBase sb in skill)
            {
                if (sb.mode == SkillBase.SkillMode.Title)
                {
                    List<string> lt;
                    if ((lt = sb.execCalac()) != null && lt.Count > 0)
                    {
                        ret.AddRange(lt);
                    }
                }
            }
            DataSet.AbilityData ab = ud.unitDatas.GetBasicAD();
            // Each stat is base × strengthMagnitude × (Flags[133] + 100) / 10000 plus strength.
            // Example: base 100, strengthMagnitude 100 and flag 0 give 100 × 100 × 100 / 10000 =
            // 100, plus strength.pow.
            ab.pow = (int)(ab.pow * ud.strengthMagnitude.pow * (GameDatas.Instance.userData.Flags[133] + 100) / 10000) + ud.strength.pow;
            ab.def = (int)(ab.def * ud.strengthMagnitude.def * (GameDatas.Instance.userData.Flags[133] + 100) / 10000) + ud.strength.def;
            ab.spd = (int)(ab.spd * ud.strengthMagnitude.spd * (GameDatas.Instance.userData.Flags[133] + 100) / 10000) + ud.strength.spd;
            ab.wis = (int)(ab.wis * ud.strengthMagnitude.wis * (GameDatas.Instance.userData.Flags[133] + 100) / 10000) + ud.strength.wis;

            // 50 divided by (cost.Sqrt + 0.5), then scaled by rank % 3, so ranks 3 and 6 give no
            // bonus and rank 5 gives twice the factor. The result only goes into limitbonus here;
            // AddLimitBonus applies it later.
            Double costCorrectionValue = 50.0 / (((Double)(float)ud.cost).Sqrt + 0.5);
            limitbonus.pow = (int)(costCorrectionValue * (ud.rank % 3));
            limitbonus.def = (int)(costCorrectionValue * (ud.rank % 3));

            // The battle values, cleared at the start and then possibly changed while the title
            // skills ran, are added to the four stats.
            ab.pow += ud.battle.pow;
            ab.def += ud.battle.def;
            ab.spd += ud.battle.spd;
            ab.wis += ud.battle.wis;

            // Loyalty is centred on 250, so loyalty below 250 gives a negative bonus; wis gets
            // half. Example: loyalty 350 with cost.Sqrt equal to 1 gives 5 to pow, def and spd and
            // 2 to wis, since the int cast truncates 2.5.
            Double baseInd = (Double)(float)(ud.loyalty - 250) / 20.0 / ((Double)(float)ud.cost).Sqrt;
            Double subInd = baseInd / 2.0;

            ab.Add((int)baseInd, (int)baseInd, (int)baseInd, (int)subInd);
            // valor is in hundredths of a percent: valor 500 multiplies everything by 1.05.
            ab.MulAll(1 + (ud.valor / 10000.0));
            ab.Limit1All();

            ud.status = ab;
            return ret;
        }
        public List<string> ItemSkillExecCalc(DataSet.UnitData ud)
        {
            List<string> ret = new List<string>();
            // Clears the work status the same way TitleSkillExecCalc does, then runs only
            // Item-mode skills.
            ud.battle.WkStatusClear();
            foreach (SkillBase sb in skill)
            {
                if (sb.mode == SkillBase.SkillMode.Item)
                {
                    List<string> lt;
                    if ((lt = sb.execCalac()) != null && lt.Count > 0)
                    {
                        ret.AddRange(lt);
                    }
                }
            }

            // Adds onto the status already built by the earlier steps instead of rebuilding it.
            ud.status.Add(ud.battle.pow, ud.battle.def, ud.battle.spd, ud.battle.wis);
            return ret;
        }
        public void AddLimitBonus(DataSet.UnitData ud )
        {
            // Uses whatever limitbonus the last TitleSkillExecCalc on this instance computed;
            // without that call it is the initial AbilityData.
            ud.status.AddPow(limitbonus.pow);
            ud.status.AddDef(limitbonus.def);
        }
        int SubMagnitudeCalc(int basevalue, DataSet.UnitData ud)
        {
            // With e = exp.Sqrt, result = (basevalue + basevalue × e / 500 + e / 25) × magnitude,
            // truncated. Example: basevalue 50 and e 100 give 50 + 10 + 4 = 64 before magnitude.
            return (int)((basevalue + basevalue * ((Double)(float)ud.exp).Sqrt / 500.0 + ((Double)(float)ud.exp).Sqrt / 25.0) * ud.magnitude);
        }
        public void MagnitudeCalc(DataSet.UnitData ud)
        {
            // Replaces all four status fields, so the stats TitleSkillExecCalc stored in ud.status
            // are overwritten here by values built from ud.POW, ud.DEF, ud.SPD and ud.WIS.
            ud.status.pow = SubMagnitudeCalc(ud.POW, ud);
            ud.status.def = SubMagnitudeCalc(ud.DEF, ud);
            ud.status.spd = SubMagnitudeCalc(ud.SPD, ud);
            ud.status.wis = SubMagnitudeCalc(ud.WIS, ud);
        }
        public void AllTimingSkillExecCalc(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData unitFrom)
        {
            foreach (SkillBase sb in skill)
            {
                // Only skills of timing オール that are neither Title nor Item run here, each
                // targeting unitFrom alone; their returned strings are discarded.
                if (sb.mode != SkillBase.SkillMode.Title && sb.mode != SkillBase.SkillMode.Item && sb.timing == SkillBase.SkillTiming.オール)
                {
                    sb.setBase(divFrom, divTo, unitFrom, new DataSet.UnitData[] { unitFrom });
                    sb.execCalac();
                }
            }
        }
        public void StatusExecCalcBase(DataSet.UnitData ud /*この時点でKobetuBonus等は含まれない*/)
        {
            // Order: reset battle data, title skills, magnitude, item skills, limit bonus.
            // baseStatus is taken before the final Limit1All.
            ud.battle.Init();
            TitleSkillExecCalc(ud);
            MagnitudeCalc(ud);
            ItemSkillExecCalc(ud);
            AddLimitBonus(ud);
            ud.battle.baseStatus = ud.GetStatusReturn();
            ud.status.Limit1All();
        }
        public void StatusExecCalc(DataSet.UnitData ud /*この時点でKobetuBonus等は含まれない*/)
        {
            // 大元となるステータスを作る
            StatusExecCalcBase(ud);

        }
        public void M050051052Calc(DataSet.UnitData ud)
        {
            // Turns the M051 and M052 offsets into percentages, e.g. 20 becomes 120 and
            // Status2ExecCalc reads it as 1.2. A second call would add 100 again, so it must run
            // once per calculation; CalcM050 is not touched.
            ud.battle.CalcM051 = (100 + ud.battle.CalcM051);
            ud.battle.CalcM052 = (100 + ud.battle.CalcM052);
        }
        public void Status1ExecCalc(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData ud /*この時点でKobetuBonus等は含まれない*/)
        {
            // L-named values raise each stat and N- and H-named values lower it; the shared CalcL1
            // - CalcN1 applies in full to pow, def and spd and as a quarter to wis, so 8 adds 2 to
            // wis.
            ud.status.pow = ud.POW + ud.battle.CalcL1 - ud.battle.CalcN1 - ud.battle.CalcN031 + ud.battle.CalcL031 - ud.battle.CalcH109;
            ud.status.def = ud.DEF + ud.battle.CalcL1 - ud.battle.CalcN1 - ud.battle.CalcN032 + ud.battle.CalcL032 - ud.battle.CalcH110;
            ud.status.spd = ud.SPD + ud.battle.CalcL1 - ud.battle.CalcN1 - ud.battle.CalcN033 + ud.battle.CalcL033 - ud.battle.CalcH111;
            ud.status.wis = ud.WIS + (int)((ud.battle.CalcL1 - ud.battle.CalcN1) / 4.0) - ud.battle.CalcN034 + ud.battle.CalcL034 - ud.battle.CalcH112;
        }
        public void Status2ExecCalc(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData ud /*この時点でKobetuBonus等は含まれない*/)
        {
            // If either division passes CheckJ020, the geography factor bonus4 is forced to 1
            // further down.
            int ck = (divFrom.CheckJ020() || divTo.CheckJ020()) ? 1 : 0;

            // 大元となるステータスを作る
            Status1ExecCalc(divFrom,divTo,ud);

            M050051052Calc(ud);

            // bonus1 is a flat addition (a quarter of it for wis); bonus2 and bonus3 are
            // multipliers made from the percentages set just above.
            Double bonus1 = ud.battle.CalcM050;
            Double bonus2 = ud.battle.CalcM051 / 100.0;
            Double bonus3 = ud.battle.CalcM052 / 100.0;

            Double bonus4 = ud.GetGeographEffect(divFrom.CheckJ019()) / 100.0;
            Double bonus5 = ud.GetWeekCorrection() / 100.0;
            Double bonus6 = ud.GetCurseCorrection() / 100.0;

            // TacticsStatusCalc has to run before GetTacricsCorrection reads the result; the list
            // is indexed 0 to 3 for pow, def, spd and wis, so it needs at least four entries.
            divFrom.battle.TacticsStatusCalc();
            List<Double> TacticXPERCorrectionPower = divFrom.GetTacricsCorrection();

            bonus4 = ck == 0 ? bonus4 : 1;

            // The shared CalcM1 and the per-stat CalcM031..M034 are summed as percentages: M1 30
            // and M031 20 give bonus7 = 1.5.
            Double bonus7 = (ud.battle.CalcM1 + ud.battle.CalcM031 + 100) / 100.0;
            Double bonus8 = (ud.battle.CalcM1 + ud.battle.CalcM032 + 100) / 100.0;
            Double bonus9 = (ud.battle.CalcM1 + ud.battle.CalcM033 + 100) / 100.0;
            Double bonus10 = (ud.battle.CalcM1 + ud.battle.CalcM034 + 100) / 100.0;

            // All factors are multiplied first and truncated once. Example: POW 100, bonus1 0,
            // bonus7 1.5 and every other factor 1 gives 150.
            ud.status.pow = (int)((ud.POW + bonus1) * bonus2 * bonus3 * bonus7 * bonus4 * bonus5 * TacticXPERCorrectionPower[0] * bonus6);
            ud.status.def = (int)((ud.DEF + bonus1) * bonus2 * bonus3 * bonus8 * bonus4 * bonus5 * TacticXPERCorrectionPower[1] * bonus6);
            ud.status.spd = (int)((ud.SPD + bonus1) * bonus2 * bonus3 * bonus9 * bonus4 * bonus5 * TacticXPERCorrectionPower[2] * bonus6);
            ud.status.wis = (int)((ud.WIS + bonus1/4.0) * bonus2 * bonus3 * bonus10 * bonus4 * bonus5 * TacticXPERCorrectionPower[3] * bonus6);
            ud.status.Limit1All();
        }
        public void Status3ExecCalc(DataSet.UnitData ud /*この時点でKobetuBonus等は含まれない*/)
        {
            // By day CalcM060 raises stats and CalcM061 lowers them unless CalcM063 is non-zero.
            // Example: M060 10, M061 20, M063 0 calls MulPerAll(90).
            if (gamedata.Day)
            {
                int ishh = ud.battle.CalcM060;
                int isnight = ud.battle.CalcM063 == 0 ? ud.battle.CalcM061 : 0;
                ud.status.MulPerAll(100 + ishh - isnight);
                if (ud.tribe.NTCountStr(HDDataSetDef.STRTRIBE[18]) > 0 && ud.battle.CalcM063 == 0)
                {
                    // Integer division truncates: def 7 becomes 3.
                    ud.status.def /= 2;
                }
            }
            else
            {
                // At night the roles swap: CalcM061 raises stats and CalcM060 lowers them unless
                // CalcM062 is non-zero.
                int ishh = ud.battle.CalcM062 == 0 ? ud.battle.CalcM060 : 0;
                int isnight = ud.battle.CalcM061;
                ud.status.MulPerAll(100 + isnight - ishh);
                // The condition is inverted from the day branch: here units whose tribe does not
                // contain STRTRIBE[18] lose half their def, unless CalcM062 is non-zero.
                if (ud.tribe.NTCountStr(HDDataSetDef.STRTRIBE[18]) == 0 && ud.battle.CalcM062 == 0)
                {
                    ud.status.def /= 2;
                }
            }

            // Only loyalty exactly 0 halves the stats.
            if (ud.loyalty == 0)
            {
                ud.status.HalfAll();
            }
            // Only a multiplier above 1 is applied.
            if(ud.battle.encMag > 1)
            {
                ud.status.EncMag(ud.battle.encMag);
            }

            ud.status.Limit1All();
            // Runs last, after the status has been limited.
            ud.SetInitiative();
        }
        public void BattleStatusExecCalc(DataSet.DivisionData divFrom, DataSet.DivisionData divTo,DataSet.UnitData ud /*この時点でKobetuBonus等は含まれない*/)
        {
           // The full status pipeline: base status, then Status2ExecCalc, which runs
           // Status1ExecCalc first, then the day, night, loyalty and multiplier step.
           StatusExecCalc(ud);

            Status2ExecCalc(divFrom,divTo,ud);

            Status3ExecCalc(ud);
       }
        public List<int> GetAilment()
        {
            // One slot per STRTAGAILMENT entry, set to 1 when any skill has that id; duplicates
            // still give 1.
            List<int> rlst = HDDataSetDef.SetInitialize<int>(HDDataSetDef.STRTAGAILMENT.Count, 0);
            foreach (SkillBase sb in skill)
            {
                int j;
                if ((j = HDDataSetDef.STRTAGAILMENT.FindIndex(a => a == sb.id)) > -1)
                {
                    rlst[j] = 1;
                }
            }
            return rlst;
        }
        /// <summary>
        /// Sorts sc's own list, so passing this instance would reorder the main list; the filtered
        /// temporaries used elsewhere leave it alone. Strings come back in hierarchy order, and an
        /// empty sc returns an empty list.
        /// </summary>
        public List<string> BattleSkillExecCalc(SkillsControl sc, DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            List<string> ret = new List<string>();
            if (sc.skill.Count > 0)
            {
                sc.Sort();

                foreach (SkillBase sb in sc.skill)
                {
                    // A null toUnit list reaches setBase as a null array.
                    sb.setBase(fromDiv, toDiv, fromUnit, toUnit == null ? null : toUnit.ToArray());

                    List<string> lt;
                    if ((lt = sb.execCalac()) != null && lt.Count > 0)
                    {
                        ret.AddRange(lt);
                    }
                }
            }
            return ret;
        }
        public List<string> BattleSkillExecCalcTrick(SkillsControl sc, DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit, int trickDiv)
        {
            List<string> ret = new List<string>();
            if (sc.skill.Count > 0)
            {
                sc.Sort();

                foreach (SkillBase sb in sc.skill)
                {
                    sb.setBase(fromDiv, toDiv, fromUnit, toUnit == null ? null : toUnit.ToArray());
                    // Same as BattleSkillExecCalc, except that each skill is also given trickDiv
                    // before it runs.
                    sb.trickDiv = trickDiv;

                    List<string> lt;
                    if ((lt = sb.execCalac()) != null && lt.Count > 0)
                    {
                        ret.AddRange(lt);
                    }
                }
            }
            return ret;
        }

		public List<string> BattleCalcTimingSkillExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl sc = new SkillsControl();
            // Calculation-time skills of timing 計算時, leaving out Title and Item modes; no target
            // units are passed.
            sc.skill = skill.FindAll((a) => { return a.mode != SkillBase.SkillMode.Title && a.mode != SkillBase.SkillMode.Item && a.timing == SkillBase.SkillTiming.計算時; });
            return BattleSkillExecCalc(sc, fromDiv, toDiv, fromUnit, null);
        }
        /// <summary>
        /// One total per id in argument order. Example: ("P001", "P002") with two P001 skills of
        /// power 3 and 4 gives [7, 0].
        /// </summary>
        public List<int> GetPowerTotal(params string[] arg)
        {
            List<int> tot = HDDataSetDef.SetInitialize<int>(arg.Length, 0);
            for(int u = 0; u < arg.Length; ++u)
            {
                foreach (SkillBase sb in skill.FindAll((a) => { return a.id == arg[u]; }))
                {
                    tot[u] += sb.power;
                }
            }
            return tot;
        }
        public List<int> BattleInitSkillExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl sccls = new SkillsControl();
            sccls.skill = skill.FindAll((a) => { return a.mode != SkillBase.SkillMode.Title && a.mode != SkillBase.SkillMode.Item && a.timing == SkillBase.SkillTiming.初期化; });
            // Totals are taken before the skills run, so power changes made by running them are
            // not in the returned values.
            List<int> retlst = sccls.GetPowerTotal("P001", "P002");
            BattleSkillExecCalc(sccls, fromDiv, toDiv, null, null);

            return retlst;
        }
		public void BattleStartSkillExecCalc0(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl sccl = new SkillsControl();
            // The three start-phase methods split 開幕 and 開幕継続 skills by hierarchy Passive,
            // Passive1 and Passive2; a start skill of any other hierarchy, such as Passive3, is
            // run by none of them.
            sccl.skill = skill.FindAll((a) => { return (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && a.hierarchy == SkillBase.SkillHierarchy.Passive; });
            BattleSkillExecCalc(sccl, fromDiv, toDiv, null, null);
        }
		public void BattleStartSkillExecCalc1(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl sccl = new SkillsControl();
            sccl.skill = skill.FindAll((a) => { return (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && a.hierarchy == SkillBase.SkillHierarchy.Passive1; });
            BattleSkillExecCalc(sccl, fromDiv, toDiv, null, null);
        }
		public void BattleStartSkillExecCalc2(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl sccl = new SkillsControl();
            sccl.skill = skill.FindAll((a) => { return (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && a.hierarchy == SkillBase.SkillHierarchy.Passive2; });
            BattleSkillExecCalc(sccl, fromDiv, toDiv, null, null);
        }
		public List<string> BattleRoundStartSkillExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl sccl = new SkillsControl();
            // 戦術全タイミング skills are also picked up by the round-end and charged filters, so they run
            // in all three phases; these filters do not exclude Title or Item modes.
            sccl.skill = skill.FindAll((a) => { return (a.timing == SkillBase.SkillTiming.ラウンド開始時のみ || a.timing == SkillBase.SkillTiming.戦術全タイミング); });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, null, null);
        }

        public List<string> BattleUnitSkillExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl sccl = new SkillsControl();
            // Round-timing skills, run with fromUnit as the acting unit.
            sccl.skill = skill.FindAll((a) => { return a.timing == SkillBase.SkillTiming.ラウンド || a.timing == SkillBase.SkillTiming.ラウンド継続; });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, fromUnit, null);
        }

		public List<string> BattleRoundEndSkillExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl sccl = new SkillsControl();
            sccl.skill = skill.FindAll((a) => { return (a.timing == SkillBase.SkillTiming.ラウンド終了時のみ || a.timing == SkillBase.SkillTiming.戦術全タイミング); });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, null, null);
        }


		public List<string> BattleRoundContinueSkillExecCalc0(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl sccl = new SkillsControl();
            // Continuous skills (継続, ラウンド継続, 開幕継続) are split across four methods by hierarchy
            // Passive to Passive3; only variants 2 and 3 pass fromUnit.
            sccl.skill = skill.FindAll((a) => { return (a.timing == SkillBase.SkillTiming.継続 || a.timing == SkillBase.SkillTiming.ラウンド継続 || a.timing == SkillBase.SkillTiming.開幕継続) && a.hierarchy  == SkillBase.SkillHierarchy.Passive; });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, null, null);
        }
		public List<string> BattleRoundContinueSkillExecCalc1(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl sccl = new SkillsControl();
            sccl.skill = skill.FindAll((a) => { return (a.timing == SkillBase.SkillTiming.継続 || a.timing == SkillBase.SkillTiming.ラウンド継続 || a.timing == SkillBase.SkillTiming.開幕継続) && a.hierarchy == SkillBase.SkillHierarchy.Passive1; });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, null, null);
        }
		public List<string> BattleRoundContinueSkillExecCalc2(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl sccl = new SkillsControl();
            sccl.skill = skill.FindAll((a) => { return (a.timing == SkillBase.SkillTiming.継続 || a.timing == SkillBase.SkillTiming.ラウンド継続 || a.timing == SkillBase.SkillTiming.開幕継続) && a.hierarchy == SkillBase.SkillHierarchy.Passive2; });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, fromUnit, null);
        }
        public List<string> BattleRoundContinueSkillExecCalc3(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl sccl = new SkillsControl();
            sccl.skill = skill.FindAll((a) => { return (a.timing == SkillBase.SkillTiming.継続 || a.timing == SkillBase.SkillTiming.ラウンド継続 || a.timing == SkillBase.SkillTiming.開幕継続)  && a.hierarchy == SkillBase.SkillHierarchy.Passive3; });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, fromUnit, null);
        }

        public List<string> BattleRoundChargedSkillExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl sccl = new SkillsControl();
            sccl.skill = skill.FindAll((a) => { return a.timing == SkillBase.SkillTiming.チャージ後即発動 || a.timing == SkillBase.SkillTiming.戦術全タイミング; });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, null, null);
        }
        public List<string> BattlePaySkillExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl sccl = new SkillsControl();
            // Only skills of timing 報酬, with fromUnit as the acting unit.
            sccl.skill = skill.FindAll((a) => { return a.timing == SkillBase.SkillTiming.報酬; });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, fromUnit, null);
        }

        public List<string> BattleJ018ExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            SkillsControl sccl = new SkillsControl();
            // GetSkillId returns a new list, so dropping the inactive J018 entries does not change
            // the main list.
            sccl.skill = GetSkillId("J018");
            sccl.skill.RemoveAll((a) => { return a.execActive == false; });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, fromUnit, toUnit);
        }
        public List<string> BattleO001004SkillExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl sccl = new SkillsControl();
            // Selected by id alone, whatever their mode or timing.
            sccl.skill = skill.FindAll((a) => { return a.id == "O001" || a.id == "O002" || a.id == "O003" || a.id == "O004"; });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, null, null);
        }

        public List<string> TrickSkillExecCalc(SkillBase.SkillTiming tm, DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv , out List<SkillBase> sblst)
        {
            SkillsControl sccl = new SkillsControl();
            sblst = new List<SkillBase>();

            List<string> ret = new List<string>();
            // Each matching skill runs on its own in a fresh temporary control, with trickDiv set
            // to its position j in the main list; sblst gets the same skills in that order. The
            // control made before the loop is only a placeholder.
            for (int j = 0; j < skill.Count; j++)
            {
                if (skill[j].timing == tm)
                {
                    sccl = new SkillsControl();
                    sccl.skill.Add(skill[j]);
                    sblst.Add(skill[j]);
                    ret.AddRange(BattleSkillExecCalcTrick(sccl, fromDiv, toDiv, null, null, j));
                }
            }

            return ret;
        }

        public List<SkillBase> TrickSkillCount(List<string> idlst)
        {
            // Returns the stored objects whose id appears in idlst; the count is the list's Count.
            List<SkillBase> ff = skill.FindAll(a => { return idlst.FindIndex(b => { return b == a.id; }) > -1; });
            return ff;
        }
        public List<SkillBase> TrickSkillCount(string chkid)
        {
            List<SkillBase> ff = skill.FindAll(a => { return a.id == chkid; });
            return ff;
        }

        public List<string> BattleSkillExecCalc(string sid, DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            SkillsControl sccl = new SkillsControl();
            sccl.skill = GetSkillId(sid);
            // Runs only the active skills with id sid.
            sccl.skill.RemoveAll((a) => { return a.execActive == false; });
            return BattleSkillExecCalc(sccl, fromDiv, toDiv, fromUnit, toUnit);
        }

        public List<SkillBase> GetSkillId(params string[] ids)
        {
            List<SkillBase> ret = new List<SkillBase>();
            // Results are grouped by id in argument order; an id given twice returns its skills
            // twice.
            foreach (string id in ids)
            {
                ret.AddRange(skill.FindAll((a) => { return a.id == id; }));
            }
            return ret;
        }
        public List<SkillBase> GetSkillName(params string[] names)
        {
            List<SkillBase> ret = new List<SkillBase>();
            foreach (string nm in names)
            {
                ret.AddRange(skill.FindAll(a => { return a.name == nm; }));
            }
            return ret;
        }
        public SkillBase GetSkillNameSingle(string names)
        {
            // Only the argument is trimmed, not the stored names; the first exact match or null is
            // returned.
            names = names.Trim();
            return skill.Find(a => { return a.name == names; });
        }
        /// <summary>
        /// Counts skills with this id whose execActive is set.
        /// </summary>
        public int GetSkillIdActiveCount(string id)
        {
            int cnt = 0;
            List<SkillBase> lstsk = GetSkillId(id);
            foreach (SkillBase sk in lstsk)
            {
                if ( sk.execActive )
                {
                    ++cnt;
                }
            }
            return cnt;
        }
        public int GetSkillNameActiveCount(string nm)
        {
            int cnt = 0;
            List<SkillBase> lstsk = GetSkillName(nm);
            foreach (SkillBase sk in lstsk)
            {
                if (sk.execActive)
                {
                    ++cnt;
                }
            }
            return cnt;
        }
        public SkillBase GetSkillIdActive(string ids)
        {
            // First active skill with this id, or null.
            return skill.Find(a => { return a.id == ids && a.execActive; });
        }
        public List<bool> TargetCheckSkillAtt()
        {
            // FindAll is used only for the side effect of setting flags; its result is dropped.
            // Attack targets match by name, while TargetCheckSkillDef matches by id.
            int idx;
            List<bool> retlst = HDDataSetDef.SetInitialize<bool>(HDDataSetDef.STRCHECKTARGETATT.Count,false);
            skill.FindAll(a => { if( ( idx = HDDataSetDef.STRCHECKTARGETATT.FindIndex(b=>b == a.name)) > -1 && a.execActive ){ retlst[idx] = true;return true;} return false; });
            return retlst;
        }
        public List<bool> TargetCheckSkillDef()
        {
            int idx;
            List<bool> retlst = HDDataSetDef.SetInitialize<bool>(HDDataSetDef.STRCHECKTARGETDEF2.Count, false);
            skill.FindAll(a => { if ((idx = HDDataSetDef.STRCHECKTARGETDEF2.FindIndex(b => b == a.id)) > -1 && a.execActive) { retlst[idx] = true; return true; } return false; });
            return retlst;
        }
        public void CheckH106()
        {
            // A single H106 is left alone; two or more all get count 0 so the decrement in
            // RoundEnd expires them together.
            List<SkillBase> lst = skill.FindAll(a => { return a.id == "H106"; });
            if (lst.Count < 2)
            {
                return;
            }
            foreach (SkillBase skb in lst)
            {
                skb.count = 0;
            }
        }
        public List<int> GetSkillG001005()
        {
            int idx;
            List<int> retlst = HDDataSetDef.SetInitialize<int>(HDDataSetDef.STRG001005.Count, 0);
            // Counts active skills per STRG001005 name; the same FindAll side-effect pattern is
            // used by the three counters below.
            skill.FindAll(a => { if ((idx = HDDataSetDef.STRG001005.FindIndex(b => b == a.name)) > -1&&a.execActive) { return (retlst[idx] += 1) > 0; } return false; });
            return retlst;
        }
        public List<int> GetSkillJ001007()
        {
            int idx;
            List<int> retlst = HDDataSetDef.SetInitialize<int>(HDDataSetDef.STRJ001007.Count, 0);
            skill.FindAll(a => { if ((idx = HDDataSetDef.STRJ001007.FindIndex(b => b == a.name)) > -1 && a.execActive) { return (retlst[idx] += 1) > 0; } return false; });
            return retlst;
        }
        public List<int> GetAttackSkill()
        {
            int idx;
            List<int> retlst = HDDataSetDef.SetInitialize<int>(HDDataSetDef.STRCHECKATTACKSKILL.Count, 0);
            skill.FindAll(a => { if ((idx = HDDataSetDef.STRCHECKATTACKSKILL.FindIndex(b => b == a.name)) > -1 && a.execActive) { return (retlst[idx] += 1) > 0; } return false; });
            return retlst;
        }
        public List<int> GetDeffenceSkill()
        {
            int idx;
            List<int> retlst = HDDataSetDef.SetInitialize<int>(HDDataSetDef.STRCHECKDEFENCESKILL.Count, 0);
            skill.FindAll(a => { if ((idx = HDDataSetDef.STRCHECKDEFENCESKILL.FindIndex(b => b == a.name)) > -1 && a.execActive) { return (retlst[idx] += 1) > 0; } return false; });
            return retlst;
        }
        /// <summary>
        /// Calls SetExecActive on every skill, in list order.
        /// </summary>
        public void SetExecActiveAll()
        {
            foreach(SkillBase sb in skill)
            {
                sb.SetExecActive();
            }
        }
        public void GetCountPassive(List<string> checkStringList,ref List<int> countList)
        {
            foreach (SkillBase sb in skill)
            {
                int idx;
                // For each skill whose id is in checkStringList, adds its power to the matching
                // slot and then ORs in COUNTPASSIVE; countList must be at least as long as
                // checkStringList.
                if ((idx = checkStringList.FindIndex(a => { return a == sb.id; })) > -1)
                {
                    countList[idx] += sb.power;
                    countList[idx] |= HDDataSetDef.COUNTPASSIVE;
                }
            }
        }


        public bool DelAilment2()
        {
            bool ret = false;
            foreach(string st in HDDataSetDef.STRTAGAILMENT2)
            {
                // |= does not short-circuit, so every STRTAGAILMENT2 id is removed; the result is
                // true if any removal happened.
                ret |= Del(st);
            }
            return ret;
        }
    }
}
