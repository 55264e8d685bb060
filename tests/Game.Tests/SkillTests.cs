/*
 * Tests the skill system on a fresh game from TestHost.NewGame for each test, so no state passes
 * between tests. It covers the skill list's lookups by id, name and type name, and a skill's round
 * trip through the zipped binary save. It also checks that a dead unit's placed skills are
 * removed, and it runs two skills through execCalac. The two battle tests first create a
 * GameObject named CanvasUi that carries BattleCalc, and the command test checks that the skill
 * picks up that same component.
 */
using System.IO;
using System.Linq;
using BattleSystem;
using SkillConfig;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SkillTests
    {
        [Fact]
        public void SkillListFindsTheMarkedSkillsAndMakesThemWithTheirSetInfoValues()
        {
            var game = TestHost.NewGame();
            var list = game.userData.skillList;
            var unit = game.userData.UnitData.player[0];

            // Every marked class is made, each in the tier its setInfo took from its type.
            Assert.All(list.getClassAllInstance(), s => Assert.Equal(s.GetHierarchy(), s.hierarchy));
            Assert.Contains(list.getClassAllInstance(), s => s.hierarchy == SkillBase.SkillHierarchy.Passive2);

            // Given only an id, the lookup returns an unset skill, so the tuple below checks
            // M030's own name, power 0, count SkillBase.MAXCOUNT and timing in one comparison.
            var byId = list.getClassFindId("M030");
            Assert.IsType<Skill_M030>(byId);
            Assert.Equal(("師団指揮", 0, SkillBase.MAXCOUNT, SkillBase.SkillTiming.オール), (byId.name, byId.power, byId.count, byId.timing));
            Assert.IsType<Skill_T001>(list.getClassFindName("開幕砲弾Ｓ"));
            Assert.IsType<Skill_TCS050>(list.getClassFindType("SkillConfig.Skill_TCS050"));
            // Two lookups of the same type name give two distinct objects, so changing one skill
            // taken from the list leaves another lookup's skill as it was.
            Assert.NotSame(list.getClassFindType("SkillConfig.Skill_M030"), list.getClassFindType("SkillConfig.Skill_M030"));
            Assert.Null(list.getClassFindId("NONE"));

            // Found for a unit, the skill is set on it with the count and power given.
            var set = list.getClassFindId("M030", null, null, unit, new object[] { unit }, 3, 7);
            Assert.Equal((unit.index, 3, 7), (set.index, set.count, set.power));
            Assert.Same(unit, set.unitFrom);
        }

        [Fact]
        public void SavedSkillValuesComeBackThroughLoadSet()
        {
            var unit = TestHost.NewGame().userData.UnitData.player[0];
            var saved = unit.skills;
            // The index is kept so that the restored list can be read at the same slot; the first
            // player unit's skills must hold J009 for this to find one.
            int i = saved.skills.skill.FindIndex(s => s.id == "J009");
            var skill = saved.skills.skill[i];
            skill.power = 23;
            skill.count = 4;
            skill.SetTiming(SkillBase.SkillTiming.開幕);
            skill.LockExecActive();
            // Both set-up passes run on the control before it is written, in this order; after
            // loading, SetSkills binds the skills back to the unit, which the Assert.Same on
            // unitFrom checks.
            saved.SetSkillBaseAll();
            saved.SetSkillTypeAll();

            var path = Path.Combine(TestHost.NewScratch(), "skills.dat");
            BinaryLoad.SaveToBinaryFileZip(saved, path);
            var back = BinaryLoad.LoadFromBinaryFileZip<SkillDataControl>(path);
            back.SetSkills(unit);

            var restored = back.skills.skill[i];
            // Checking against skill.GetType() requires the derived skill class to come back, not
            // just the base type.
            Assert.IsType(skill.GetType(), restored);
            Assert.Equal((23, 4, SkillBase.SkillTiming.開幕, SkillBase.SkillMode.Base, false),
                (restored.power, restored.count, restored.timing, restored.mode, restored.execActive));
            Assert.Equal(skill.name, restored.name);
            Assert.Same(unit, restored.unitFrom);
        }

        [Fact]
        public void ADeadUnitsSkillsLeaveItsComradesInADivisionWhoseSlotsAreNotItsUnitIndexes()
        {
            // The second division holds units 6 to 11: a skill that its first unit placed on a comrade.
            var division = TestHost.NewGame().userData.Divisions.player[1];
            var placed = division.unit[1].skills.skills.skill[0];
            // The index is the unit index held in slot 0 (divs[0]), not the slot number 0; with
            // units 6 to 11 in this division the two differ, so the removal must match by unit
            // index for the final check to pass.
            placed.index = division.divs[0];
            placed.divFrom = division;
            division.barrier = 0;

            // One more than the current HP takes slot 0 below zero, for example 120 HP and 121
            // damage, so the unit dies.
            division.SubHP(0, division.unit[0].hp.now + 1);

            Assert.DoesNotContain(placed, division.unit[1].skills.skills.skill);
        }

        [Fact]
        public void DivisionCommandRaisesTheAlliesStatsButNotItsHolders()
        {
            // M030 "味方の４種ステータスを性能値の数値％で強化する。（所持者は無効）": the leaders' skill of
            // the unit table. CalcM1 is the percentage that the battle's status pass adds to all four stats.
            var game = TestHost.NewGame();
            var division = game.userData.Divisions.player[0];
            var foe = game.userData.Divisions.player[1];
            var calc = new GameObject("CanvasUi").AddComponent<BattleCalc>();
            var holder = division.unit[division.leader];
            var command = holder.skills.skills.skill.Single(s => s.id == "M030");
            Assert.True(command.power > 0);
            // The division's battle values are initialised before the skill runs, so the zero
            // checks on the holder and the foe afterwards measure only this skill.
            division.BTL_InitCalcL1M1N1();

            command.setBase(division, foe, holder, new object[] { holder });
            command.execCalac();

            Assert.Same(calc, command.btlCalc);
            Assert.Equal(0, holder.battle.CalcM1);
            // Every other unit of the holder's division gets exactly the skill's power as CalcM1,
            // while the opposing division's units keep 0.
            Assert.All(division.unit.Where(u => u != holder), u => Assert.Equal(command.power, u.battle.CalcM1));
            Assert.All(foe.unit, u => Assert.Equal(0, u.battle.CalcM1));
        }

        [Fact]
        public void TheRangedAttackSupportGivesItsPowerAndTheSupportersWisdomAsTheFlankAttackSupportDoes()
        {
            // T050 "前線師団に遠隔攻撃の能力支援を行う", as T049 does for the flank attack: the supporting division
            // (trickDiv) lends its wisdom to the ability's strength.
            var game = TestHost.NewGame();
            var division = game.userData.Divisions.player[0];
            var supporter = game.userData.Divisions.player[1];
            new GameObject("CanvasUi").AddComponent<BattleCalc>();
            // The supporter is the only assist entry, so trickDiv 0 below selects it.
            division.battle.trick = new DataSet.TrickDivisionControl();
            division.battle.trick.assist.Add(supporter);
            var support = game.userData.skillList.getClassFindId("T050");
            support.setBase(division, null, division.unit[division.leader], new object[] { division.unit[division.leader] });
            support.power = 5;
            support.trickDiv = 0;

            support.execCalac();

            // The expected strength is the power plus the supporter's WIS_T cut to an int, for
            // example 5 + (int)12.7 = 17; the next line requires the wisdom part to be at least 1,
            // so that it shows.
            int strength = 5 + (int)(double)supporter.WIS_T;
            Assert.True(strength > 5);
            // Only living slots are checked, and Last takes the newest skill of that name on each
            // unit, which is the one this support adds.
            Assert.All(Enumerable.Range(0, 6).Where(division.CheckAlive),
                i => Assert.Equal(strength, division.unit[i].skills.skills.skill.Last(s => s.name == "遠隔攻撃").power));
        }
    }
}
