// The data tables: data/<Name>.bytes, each a List<DataSet.<Name>> that BinaryLoad.ReadDataSet reads.
// Where the code indexes a list by an entry's index (units, items, tactics, titles, medals, research
// cells, passives, map bases, terrain), the index is the entry's position in its list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DataSet;
using SkillConfig;

namespace DataMaker
{
    static class Tables
    {
        // Units 0..35 start in the six divisions of userDataSet.CreatePlayerDivisionTest; the rest are
        // hired through research (two cells on each of the nine pages) and make up the enemy divisions.
        const int Starters = 36, ResearchPages = 9, CellsPerPage = 2;
        const int Units = Starters + ResearchPages * CellsPerPage;
        // The maps place divisions 0..2; the debug battle test bench (BattleSelecter) reads divisions 0..9 for
        // the player's side and lists those from 10 on as enemies.
        const int EnemyDivisions = 11;
        // The user flag that lists the second mission.
        const int SecondMissionFlag = 100;
        const int Medals = HDDataSetDef.ForceData_MEDALS;
        // Medals 1..8, which research pages 1..8 ask for, each give a title.
        const int Titles = ResearchPages - 1;

        // UnitData.job 0..5 (ExValue.jobValue): stats, the base skill and the trick (兵法) of that job.
        // The stats leave room for the loyalty term, -12 at the start's loyalty 0 and cost 1
        // (SkillsControl.TitleSkillExecCalc).
        static readonly (string name, int pow, int def, int spd, int wis, int hp, string skill, string trick)[] Jobs =
        {
            ("Blader",    50, 40, 40, 30, 200, "J009", "T024"),
            ("Lancer",    45, 45, 35, 30, 200, "I001", "T025"),
            ("Shooter",   45, 35, 45, 35, 180, "I006", "T001"),
            ("Caster",    30, 35, 40, 50, 160, "A002", "T003"),
            ("Guarder",   35, 55, 30, 35, 250, "J014", "T015"),
            ("Destroyer", 55, 35, 35, 30, 220, "I008", "T029"),
        };
        const string LeaderSkill = "M030";
        // Stat changes of titles and equipment: pow, def, spd, wis (status[0..3]).
        static readonly string[] StatSkills = { "R007", "R008", "R009", "R010" };

        // PassiveDataSet: the shown name of every skill the tables give. type is the colour of the
        // battle's division panel (0 not listed there, 6 tricks, which it lists apart).
        static readonly (string id, string name, int type)[] Passives =
        {
            ("J009", "Parry", 1), ("I001", "Pierce", 1), ("I006", "Ranged Attack", 1),
            ("A002", "Water Shell", 1), ("J014", "Stalwart", 1), ("I008", "Critical Up", 1),
            ("M030", "Command", 2),
            ("T024", "Attack Formation", 6), ("T025", "Guard Formation", 6), ("T001", "Opening Barrage", 6),
            ("T003", "Spell Blast", 6), ("T015", "Iron Wall", 6), ("T029", "Attack Command", 6),
            ("R007", "Attack Bonus", 0), ("R008", "Defense Bonus", 0), ("R009", "Speed Bonus", 0), ("R010", "Wisdom Bonus", 0),
        };

        // ItemDataSet, ids E<type>-<rank> (ItemDrop): equipment of types 0 (weapons, units' slot 0) and
        // 1 (armour, slot 1); ingots (11) in rank order, as userDataSet.resourceType[rare - 1] is read
        // for items above rarity 2; the potion (E12-03), key (E12-09) and crown (E12-10) of
        // ItemUseFunctions; the blank medal (13, medal 0). Items above rarity 2 start locked (max -1),
        // so the keys wait for their drop (ItemDrop.GetKeyDrop).
        static readonly (string id, string name, int type, int rare, int price, int stat, int power)[] ItemRows =
        {
            ("E00-01", "Sword", 0, 1, 100, 0, 5), ("E00-02", "Long Sword", 0, 2, 200, 0, 10),
            ("E01-01", "Leather Armor", 1, 1, 100, 1, 5), ("E01-02", "Chain Mail", 1, 2, 200, 1, 10),
            ("E11-01", "Copper Ingot", 11, 1, 100, -1, 0), ("E11-02", "Silver Ingot", 11, 2, 200, -1, 0),
            ("E11-03", "Gold Ingot", 11, 3, 300, -1, 0),
            ("E12-03", "Potion", 12, 1, 50, -1, 0), ("E12-09", "Key", 12, 3, 0, -1, 0), ("E12-10", "Crown", 12, 3, 0, -1, 0),
            ("E13-01", "Blank Medal", 13, 0, 10, -1, 0),
        };
        // The enemies' gear, by item index (Sword, Leather Armor): a set index spares
        // DivisionDataControl.ChoicetRandomEquip a draw among the items of a rarity range.
        const int EnemyWeapon = 0, EnemyArmor = 2;

        // Tactics: the skill class each runs and its target, a word of HDDataSetDef.STREFFECTTARGET.
        static readonly (string id, string name, string skill, string target, int power, int cost)[] TacticRows =
        {
            ("TC001", "Strike", "TCS000", "敵軍単体", 30, 10),
            ("TC002", "Heal", "TCS010", "自軍全体", 20, 10),
        };

        static readonly SkillListControl skillList = new SkillListControl();

        public static void Make(string data)
        {
            var units = Enumerable.Range(0, Units).Select(Unit).ToList();
            Save(data, "ItemDataSet", ItemRows.Select(Item).ToList());
            Save(data, "UnitDataSet", units);
            Save(data, "TacticsDataSet", TacticRows.Select(Tactic).ToList());
            Save(data, "TitleDataSet", Enumerable.Range(0, Titles).Select(Title).ToList());
            Save(data, "ResearchMatrixSet", Enumerable.Range(0, ResearchPages * CellsPerPage).Select(i => Research(i, units[Starters + i])).ToList());
            Save(data, "MedalDataSet", Enumerable.Range(0, Medals).Select(Medal).ToList());
            Save(data, "GeographDataSet", Geographs());
            Save(data, "MapBaseDataSet", new List<MapBaseDataSet> { MapBase(0, "Castle", 1), MapBase(1, "Village", 0), MapBase(2, "Fort", 3) });

            // The second mission is listed once user flag SecondMissionFlag is set (MissionConditions).
            Save(data, "MissionDataSet", new List<MissionDataSet> { Mission(1, "First Battle", 0), Mission(2, "Second Battle", SecondMissionFlag) });
            // Base 0 is the player's headquarters; each further base holds the enemy divisions listed, and
            // the last is the enemy's headquarters, where its reinforcements come in.
            Save(data, "Mission01_0", MissionMap(new[] { 0 }, new[] { 1 }));
            Save(data, "Mission02_0", MissionMap(new[] { 2 }, new[] { 0, 1 }));
            for (int d = 0; d <= HDDataSetDef.MAXDIFFICULTY; d++)
                Save(data, "DivisionDataSet_" + d, Enumerable.Range(0, EnemyDivisions).Select(k => Division(k, d, units)).ToList());

            Save(data, "PassiveDataSet", Passives.Select((p, i) => Passive(i, p)).ToList());
            Save(data, "ScriptEventDataSet", new List<ScriptEventData>
            {
                Script(0, HDDataSetDef.SCRIPTEVENTDATATYPESTART, 1, "Captain", "You will go no further."),
                Script(1, 1, 0, "Commander", "The field is ours."),
                Script(2, HDDataSetDef.SCRIPTEVENTDATATYPELOSE, 1, "Captain", "Fall back and regroup."),
            });
        }

        static void Save<T>(string data, string name, List<T> list)
        {
            BinaryLoad.SaveToBinaryFileZip(list, Path.Combine(data, name + ".bytes"));
        }

        static ItemDataSet Item((string id, string name, int type, int rare, int price, int stat, int power) r, int i)
        {
            var item = new ItemDataSet { index = i, id = r.id, rare = r.rare, price = r.price, limit = 99, equipType = new EquipType { id = r.type } };
            Set(item, "_name", Text(r.name));
            if (r.stat >= 0) item.status[r.stat] = Skill(StatSkills[r.stat], r.power);
            return item;
        }

        // type and tribe are words of HDDataSetDef.STRTYPE and STRTRIBE, which their getters check; the
        // pictures (image1) are named by the unit's id.
        static UnitDataSet Unit(int i)
        {
            var job = Jobs[i % Jobs.Length];
            var unit = new UnitDataSet
            {
                index = i,
                id = "m" + (1000 + i),
                type = "人間",
                tribe = i % 2 == 0 ? "男人" : "女人",
                job = i % Jobs.Length,
                cost = 1,
                pay = 0,
                barrack = i < Starters ? 0 : -1,
                divine = new List<int> { i % 6, HDDataSetDef.NONDIVINE },
                equipID = new List<int> { 0, 1 },
            };
            var name = job.name + " " + (i / Jobs.Length + 1);
            Set(unit, "_name", Text(name));
            unit.image1 = HDDataSetDef.SetInitialize(HDDataSetDef.UNITDATASET_IMAGE1, unit.id);
            unit.basic.Set(job.pow, job.def, job.spd, job.wis, job.hp);
            unit.skillBase[0] = Skill(job.skill, 10);
            unit.leader[0] = Skill(LeaderSkill, 5);
            unit.trick[0] = Skill(job.trick, 10);
            unit.tactics[0] = new TacticsData { id = TacticRows[0].id, name = TacticRows[0].name };
            if (job.name == "Caster") unit.tactics[1] = new TacticsData { id = TacticRows[1].id, name = TacticRows[1].name };
            return unit;
        }

        static TacticsDataSet Tactic((string id, string name, string skill, string target, int power, int cost) r, int i)
        {
            var tactic = new TacticsDataSet { index = i, id = r.id, level = 1, cost = r.cost, power = r.power };
            Set(tactic, "_name", Text(r.name));
            tactic.effect[0] = new Effect { id = r.skill, target = r.target, power = r.power };
            return tactic;
        }

        // The title of medal i + 1: +5 to one stat, or +10 from medal 5 on.
        static TitleDataSet Title(int i)
        {
            int stat = i % 4, tier = i / 4 + 1;
            var title = new TitleDataSet { index = i, id = "TT" + (i + 1).ToString("00"), medal = new List<int> { i + 1 } };
            Set(title, "_name", Text(new[] { "Strong", "Sturdy", "Swift", "Wise" }[stat] + " " + new string('I', tier)));
            title.status[stat] = Skill(StatSkills[stat], 5 * tier);
            return title;
        }

        // A research cell hires one unit at level 1; page 0 costs money only, page p also one medal p.
        static ResearchMatrixSet Research(int i, UnitDataSet unit)
        {
            int page = i / CellsPerPage;
            var cell = new ResearchMatrixSet();
            Set(cell, "index", i);
            Set(cell, "page", page);
            Set(cell, "row", i % CellsPerPage);
            Set(cell, "levelmax", 1);
            Set(cell, "pay", 3);
            Set(cell, "cost", 100 * (page + 1));
            Set(cell, "exp", 10);
            Set(cell, "comment", "Hire " + unit.name);
            cell.opendata[0] = unit.index;
            cell.function[0] = "OnOpenUnit";
            if (page > 0)
            {
                cell.medalions[0] = page;
                cell.medalioncounts[0] = 10;
            }
            return cell;
        }

        // Medal 0 is the blank that the others are bought from; ids E13-NN name the medal of slot NN-1.
        static MedalDataSet Medal(int i)
        {
            var medal = new MedalDataSet();
            Set(medal, "index", i);
            Set(medal, "id", "E13-" + (i + 1).ToString("00"));
            Set(medal, "symbol", i.ToString("00"));
            Set(medal, "image", "ui_icon_mdr_" + i.ToString("00"));
            Set(medal, "price", 10);
            Set(medal, "_name", Text(i == 0 ? "Blank Medal" : "Medal " + i));
            return medal;
        }

        // Terrain by id: 0 by day, 100 the same ground at night (MapBaseDataSet.geograph); the ids
        // between are unused and nameless, as FieldSelecter skips them.
        static List<GeographDataSet> Geographs()
        {
            var list = Enumerable.Range(0, 101).Select(i => new GeographDataSet { id = i }).ToList();
            list[0].name = "Plains";
            list[0].image[0] = "plains";
            list[100].name = "Plains at Night";
            list[100].image[0] = "plains_night";
            return list;
        }

        static MapBaseDataSet MapBase(int id, string name, int type)
        {
            var b = new MapBaseDataSet { type = type };
            Set(b, "_id", id);
            Set(b, "_name", Text(name));
            return b;
        }

        static List<MissionMapDataSet> MissionMap(params int[][] enemyBases)
        {
            var list = new List<MissionMapDataSet> { MapCell(0, 1, true, 100) };
            for (int i = 0; i < enemyBases.Length; i++)
            {
                var cell = MapCell(i + 1, 2, i == enemyBases.Length - 1, 50);
                enemyBases[i].CopyTo(cell.corps, 0);
                list.Add(cell);
            }
            return list;
        }

        static MissionMapDataSet MapCell(int id, int dominion, bool head, int produce)
        {
            var cell = new MissionMapDataSet();
            Set(cell, "_id", id);
            Set(cell, "_dominion", dominion);
            Set(cell, "_head", head);
            Set(cell, "_condition", 0);
            Set(cell, "_material", new[] { produce, produce, produce, produce });
            return cell;
        }

        static MissionDataSet Mission(int id, string name, int conditions)
        {
            var m = new MissionDataSet { mapdata = "MainMap01", mapdataset = "Mission" + id.ToString("00"), provision = 20, goal = 10, attacks = 2 };
            Set(m, "_id", id);
            Set(m, "_ident", "m" + id.ToString("00"));
            Set(m, "_name", Text(name));
            Set(m, "_chapter", 1);
            Set(m, "_conditions", conditions);
            Set(m, "_difficulty", 1);
            Set(m, "_comment", Text("Take the enemy bases."));
            Set(m, "_winConditions", Text("Defeat every enemy division."));
            Set(m, "_loseConditions", Text("Run out of turns."));
            for (int r = 0; r < 4; r++) m.reward.resource[r] = 100;
            return m;
        }

        // Enemy division k on difficulty d: six of the hireable units, level d + 1, with set gear
        // (used above difficulty 2). Division 0 talks before and after its battle.
        static DivisionDataSet Division(int k, int d, List<UnitDataSet> units)
        {
            var div = new DivisionDataSet { index = k, dominion = 2, leader = 0, reinforcements = 0, script = k == 0 ? 0 : HDDataSetDef.NONINDEX };
            Set(div, "_unique", Text("Enemy Division " + (k + 1)));
            for (int j = 0; j < HDDataSetDef.DIVISIONDATASET_DIVS; j++)
            {
                var u = units[Starters + (k * HDDataSetDef.DIVISIONDATASET_DIVS + j) % (Units - Starters)];
                div.divs[j] = new DiviData { id = u.id, level = d + 1, items = new List<int> { EnemyWeapon, EnemyArmor } };
            }
            return div;
        }

        static PassiveDataSet Passive(int i, (string id, string name, int type) p)
        {
            var passive = new PassiveDataSet { index = i, id = p.id, type = p.type };
            Set(passive, "_name", Text(p.name));
            return passive;
        }

        // Battle talk of script event id 0: type 0 before the battle, 1 after a win, 2 after a loss.
        static ScriptEventData Script(int i, int type, int side, string name, string text)
        {
            var line = new ScriptEventData { index = i, id = 0, type = type, side = side };
            Set(line, "_name", Text(name));
            Set(line, "_text", Text(text));
            return line;
        }

        // A skill by its class id (SkillConfig), with the class's name, which UnitData looks up first.
        static SkillData Skill(string id, int power)
        {
            return new SkillData { id = id, name = skillList.getClassFindId(id).name, power = power };
        }

        // The three language slots of a text (TextResource.IndexMode); the setters write one only.
        static List<string> Text(string s)
        {
            return new List<string> { s, s, s };
        }

        // Sets a member that has no public setter: a private field, or a property with a private setter.
        static void Set(object obj, string member, object value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var p = obj.GetType().GetProperty(member, flags);
            if (p != null && p.SetMethod != null) p.SetValue(obj, value);
            else (obj.GetType().GetField(member, flags) ?? throw new MissingMemberException(obj.GetType().Name, member)).SetValue(obj, value);
        }
    }
}
