using System;
using System.Collections.Generic;
using System.Linq;
using BattleSystem;
using DataSet;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleRuleTests
    {
        /// <summary>The player's first division and the first enemy division, made as a mission makes them.</summary>
        static (userDataSet data, DivisionData player, DivisionData enemy) Battle()
        {
            var data = TestHost.NewGame().userData;
            data.Divisions.ReadDataSet("DivisionDataSet");
            data.Divisions.CreateEnemyUnits(data.Divisions.enemy, data.UnitData.enemy);
            return (data, data.Divisions.player[0], data.Divisions.enemy[0]);
        }

        [Fact]
        public void AUnitsDamageComesFromItsPowerAndWoundsAgainstTheDefenceAndWall()
        {
            var (_, player, enemy) = Battle();
            var att = player.unit[0];
            var def = enemy.unit[0];
            enemy.wall = 16;
            double Expected(double hp) => (2 * att.POW + 5) * Math.Sqrt(hp) / (1 + def.DEF + 4);

            Assert.Equal(Expected(att.MAXHP), (double)att.BTL_GetDamage(enemy, def), 2);
            att.hp.now = att.MAXHP / 2;
            Assert.Equal(Expected(att.MAXHP / 2), (double)att.BTL_GetDamage(enemy, def), 2);
            // I015 counts back that share of the missing HP, at most 80 percent of it.
            att.battle.CalcI015 = 50;
            Assert.Equal(Expected(att.MAXHP - att.MAXHP / 2 * 0.5), (double)att.BTL_GetDamage(enemy, def), 2);
            att.battle.CalcI015 = 100;
            Assert.Equal(Expected(att.MAXHP - att.MAXHP / 2 * 0.2), (double)att.BTL_GetDamage(enemy, def), 2);
        }

        [Fact]
        public void TheBattlesNumberTypesTellANullApartAndIncrementWithoutChangingAnotherReference()
        {
            // The damage figures above are Double; a division's HP totals are Float.
            Double noDamage = null;
            Float noHp = null;
            Assert.True(noDamage == null);
            Assert.False(noDamage != null);
            Assert.True(noHp == null);
            Assert.False(noHp != null);
            Assert.True(new Double(1d) != null);
            Assert.True(new Float(1f) != noHp);

            Double damage = new Double(3d), kept = damage;
            Float hp = new Float(3f), held = hp;
            Double before = damage++;
            hp++;
            Assert.Equal((4d, 3d, 3d), ((double)damage, (double)kept, (double)before));
            Assert.Equal((4f, 3f), ((float)hp, (float)held));
        }

        [Fact]
        public void EachJobHitsTheOneJobItBeatsHalfAgainHarder()
        {
            // Player units 0..5 hold jobs 0..5 in the unit table; job j beats job (j + 5) % 6.
            var units = Battle().data.UnitData.player.Take(6).ToList();
            foreach (var att in units)
                foreach (var def in units)
                {
                    var panel = new List<string>();
                    bool beats = def.job == (att.job + 5) % 6;
                    Assert.Equal(beats ? 15.0 : 10.0, (double)att.BTL_JobCorrect(def, 10.0, ref panel), 2);
                    Assert.Equal(beats, panel.Contains("V002"));
                }
        }

        [Fact]
        public void ADivisionsTotalsSumItsUnitsAndItsWisdomOnlyTheLiving()
        {
            var enemy = Battle().enemy;
            var units = enemy.unit.Where(u => u != null).ToList();
            Assert.InRange(units.Count, 2, 5);  // this difficulty leaves a slot of the data empty

            Assert.Equal(units.Sum(u => u.MAXHP), enemy.HPMAXALL);
            Assert.Equal(units.Sum(u => u.HP * u.DEF), enemy.FORCEPOWER);
            // The trick ability is the units' sum over all six slots, filled or not.
            Assert.Equal(units.Sum(u => u.POW) / 6, enemy.GetTrickAbility().pow);

            units[0].hp.now = 0;
            Assert.Equal(units.Skip(1).Sum(u => u.HP), enemy.HPALL);
            Assert.Equal(Math.Sqrt(units.Skip(1).Sum(u => u.WIS)), (double)enemy.WIS_T, 2);
            units.ForEach(u => u.status.wis = 400);
            Assert.Equal(25.0, (double)enemy.WIS_T, 2);
        }

        [Fact]
        public void TacticsDamageFollowsTheElementWallAndResistanceAndStopsAtZero()
        {
            var (_, player, enemy) = Battle();
            var calc = new GameObject("CanvasUi").AddComponent<BattleCalc>();
            var att = player.unit[0];
            var def = enemy.unit[0];
            Assert.Equal(0, def.divine[0]);  // fire, from the unit table
            enemy.wall = 25;
            int Expected(int element, double resist = 0) =>
                (int)((30 + att.POW) * (1 + 0.01 * (att.level + element) - 0.02 * Math.Sqrt(def.DEF)) * (1 - 0.02 * 5) * (1 - resist));

            Assert.Equal(Expected(0), calc.GetTacticsDamage(att, enemy, def, "", 30));
            Assert.Equal(Expected(-75), calc.GetTacticsDamage(att, enemy, def, "火", 30));
            Assert.Equal(Expected(50), calc.GetTacticsDamage(att, enemy, def, "水", 30));
            Assert.Equal(Expected(0), calc.GetTacticsDamage(att, enemy, def, "光", 30));
            def.battle.CalcO003_2 = 40;
            Assert.Equal(Expected(0, 0.4), calc.GetTacticsDamage(att, enemy, def, "", 30));
            def.status.def = 10000;
            Assert.Equal(0, calc.GetTacticsDamage(att, enemy, def, "", 30));
        }

        /// <summary>
        /// The eleven items of a rank that a drop draws from (types 0..10), held max times each. The tables
        /// ship types 0 and 1 only; the others are made as the tables make items.
        /// </summary>
        static List<ItemDataSet> Drawable(userDataSet data, int rank, int max)
        {
            var items = Enumerable.Range(0, 11).Select(t => Item(data, string.Format("E{0:00}-{1:00}", t, rank), t, rank)).ToList();
            items.ForEach(i => i.max = max);
            return items;
        }

        static ItemDataSet Item(userDataSet data, string id, int type, int rank)
        {
            var item = data.itemDatas.Find(a => a.id == id);
            if (item == null)
            {
                item = new ItemDataSet { index = data.itemDatas.Count, id = id, rare = rank, limit = 99, equipType = new EquipType { id = type } };
                data.itemDatas.Add(item);
            }
            return item;
        }

        /// <summary>
        /// Flag 130 lifts the drop value (highest level + R003) * (highest cost + 2 * units) to 100 * rank,
        /// so the roll, from half of it up, lands in rank 1 or 2.
        /// </summary>
        static void RollRank(userDataSet data, DivisionData enemy, int rank)
        {
            var units = enemy.unit.Where(u => u != null).ToList();
            data.Flags[130] = 100 * rank - units.Max(u => u.level) * (units.Max(u => u.cost) + 2 * units.Count);
        }

        [Fact]
        public void ADropRaisesOneItemOfTheRankTheRollReaches()
        {
            var (data, player, enemy) = Battle();
            var rank1 = Drawable(data, 1, 0);
            var rank2 = Drawable(data, 2, -1);
            var drop = new ItemDrop();

            RollRank(data, enemy, 1);
            var id = drop.GetDrop(player, enemy);
            var got = rank1.Single(i => i.id == id);
            Assert.Equal(1, got.max);
            Assert.Equal(1, rank1.Sum(i => i.max));

            // A locked item (-1) comes to 1 at its first drop.
            RollRank(data, enemy, 2);
            id = drop.GetDrop(player, enemy);
            got = rank2.Single(i => i.id == id);
            Assert.Equal(1, got.max);
            Assert.All(rank2.Where(i => i != got), i => Assert.Equal(-1, i.max));
        }

        [Fact]
        public void AFullItemTurnsIntoTheIngotOfItsRankAndAFullIngotIntoNothing()
        {
            var (data, player, enemy) = Battle();
            var full = Drawable(data, 1, 99);
            var ingot = data.itemDatas.Single(i => i.id == "E11-01");
            var potion = data.itemDatas.Single(i => i.id == "E12-03");
            var medal = data.itemDatas.Single(i => i.id == "E13-01");
            ingot.max = potion.max = medal.max = -1;
            medal.rare = 1;
            var drop = new ItemDrop();
            RollRank(data, enemy, 1);

            // The locked ingot's first drop opens the locked items of its rarity, keys (type 12) aside.
            Assert.Equal("E11-01", drop.GetDrop(player, enemy));
            Assert.Equal((1, 0, -1), (ingot.max, medal.max, potion.max));
            Assert.Equal("E11-01", drop.GetDrop(player, enemy));
            Assert.Equal(2, ingot.max);
            Assert.All(full, i => Assert.Equal(99, i.max));

            ingot.max = 99;
            Assert.Equal(HDDataSetDef.NULL, drop.GetDrop(player, enemy));

            // A roll past every threshold is rank 15, whose ingot is the last, E11-14.
            Drawable(data, 15, 99);
            var top = Item(data, "E11-14", 11, 14);
            data.Flags[130] = 100000;
            Assert.Equal("E11-14", drop.GetDrop(player, enemy));
            Assert.Equal(1, top.max);
        }
    }
}
