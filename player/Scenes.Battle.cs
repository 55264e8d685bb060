// The start's scene table: the battle, its panels and modals, and the debug battle test bench.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BattleSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterBattle()
        {
            Engine.RegisterScene("BattleScene", Battle);
            Engine.RegisterScene("BattleSelecter", Bench);
        }

        /// <summary>
        /// The battle: "CanvasUi" holds the controller, the view and the calculator, which the panels find by
        /// that name, with the view's panels as its children and "UiPanel" the command menu; beside it the
        /// modals that the battle opens by name or by reference.
        /// </summary>
        static void Battle()
        {
            Core();
            var camera = Engine.CreateObject("Main Camera", typeof(Camera));
            var ui = Engine.CreateObject("CanvasUi", typeof(BattleControl), typeof(BattleView), typeof(BattleCalc));
            var view = ui.GetComponent<BattleView>();
            var menu = Engine.CreateObject("UiPanel", typeof(BattleUiHandler));
            menu.transform.SetParent(ui.transform, false);
            Part(menu, "DivisionText", typeof(DivisionText));
            Fill(menu.GetComponent<BattleUiHandler>(), "buttons", 7);
            Fill(menu.GetComponent<BattleUiHandler>(), "tacticsHelp", 2);
            Fill(Part(menu, "DivisionText").GetComponent<DivisionText>(), "plate", 2);

            Set(view, "MainCamera", camera);
            foreach (var (field, type) in new[] { ("stage", typeof(StageData)), ("round", typeof(RoundControl)), ("field", typeof(FieldValueControl)),
                ("difference", typeof(DifferenceControl)), ("cutin", typeof(CutinControl)), ("skillField", typeof(SkillField)),
                ("encountPanel", typeof(EncountControl)), ("ResultPanel", typeof(ResultControl)) })
                Set(view, field, Part(ui, field, type));
            Set(view, "surprisePanel", ChildrenAt(ui, "surprise{0}", 2).ToList());
            var effects = Effects(ui);
            Set(view, "m_sprite", ChildrenAt(ui, "unit{0:00}", 12).Select(o => Unit(o, effects)).ToList());
            Set(view, "unitStatus", ChildrenAt(PrefabHolder(ui).gameObject, "unitStatus{0}", 2).Select(StatusPanel).ToList());
            Fill(Part(ui, "difference").GetComponent<DifferenceControl>(), "text", 2);
            var values = Part(ui, "field").GetComponent<FieldValueControl>();
            foreach (var list in new[] { "barrier", "wall", "force", "forceValue", "gauge", "forceSkill" }) Fill(values, list, 2);
            Set(values, "fontPrefab", DamageNumber(Part(ui, "field/fontPrefab")));
            var cutin = Part(ui, "cutin").GetComponent<CutinControl>();
            Fill(cutin, "cutinBGTexture", 2);
            Set(cutin, "title", Animated(Part(ui, "cutin/title")));
            Set(cutin, "trickTitle", Animated(Part(ui, "cutin/trickTitle")));
            var encount = Part(ui, "encountPanel").GetComponent<EncountControl>();
            Fill(encount, "flags", 2);
            Fill(encount, "views", 2);
            Fill(encount, "units", 12);
            Fill(encount, "player", 4);
            Fill(encount, "enemy", 4);
            Set(encount, "fontPrefab", DamageNumber(Part(ui, "encountPanel/fontPrefab")));
            Fill(Part(ui, "ResultPanel").GetComponent<ResultControl>(), "paramTexts", 13);

            var final = Engine.CreateObject("FinalResult", typeof(FinalResultControl));
            var finalControl = final.GetComponent<FinalResultControl>();
            Fill(finalControl, "reward", 4);
            Fill(finalControl, "totals", 2);
            var row = Part(final, "diviPrefab", typeof(UnitListControl));
            Fill(row.GetComponent<UnitListControl>(), "enemysUnitIcon", 6);
            Fill(row.GetComponent<UnitListControl>(), "playerUnitIcon", 6);
            Set(finalControl, "diviPrefab", row);
            Set(view, "FinalResultPanel", final);

            var script = Engine.CreateObject("BattleScript", typeof(ScriptControl));
            Fill(script.GetComponent<ScriptControl>(), "image", 2);
            Set(view, "battleScript", script);
            var info = Engine.CreateObject("DivisionInfo", typeof(SkillCheckControl));
            var check = info.GetComponent<SkillCheckControl>();
            Fill(check, "_div0", 6);
            Fill(check, "_div1", 6);
            Fill(check, "_txt0", 2);
            Fill(check, "_txt1", 2);
            Fill(check, "geographic", 4);
            Fill(check, "tribeIconsList", Enum.GetNames(typeof(HDDataSetDef.ENUMTRIBE)).Length);
            Set(view, "divisionInfo", info);

            var tactics = Engine.CreateObject("CanvasTactics", typeof(TacticsControl));
            Fill(tactics.GetComponent<TacticsControl>(), "button", 30);
            Engine.CreateObject("CanvasWaitButton", typeof(WaitButtonControl));
            var viewer = Engine.CreateObject("CanvasUnitViewer", typeof(UnitViewerControl)).GetComponent<UnitViewerControl>();
            Fill(viewer, "divines", 2);
            Fill(viewer, "abnormals", 10);
            Fill(viewer, "items", 2);
            Fill(viewer, "tribeIcons", 4);
            Fill(viewer, "specialIcons", 4);
            Fill(viewer, "tribeIconsList", Enum.GetNames(typeof(HDDataSetDef.ENUMTRIBE)).Length);
            // The orders modal of the army screens, which the command menu opens by name.
            OperationModal();
        }

        /// <summary>
        /// The debug battle test bench: the player's and the enemy's divisions (the enemy list from division 10
        /// of the data), the battlefield, the time and the week; its start loads the battle, which comes back
        /// here.
        /// </summary>
        static void Bench()
        {
            var bench = Engine.CreateObject("BattleSelecter", typeof(BattleSelecter), typeof(DummyUnits));
            var selecter = bench.GetComponent<BattleSelecter>();
            foreach (var list in new[] { "unit", "Equip0", "Equip1", "Suffix", "Prefix" }) Set(selecter, list, Enumerable.Repeat("", 6).ToList());
            Set(selecter, "state", Enumerable.Repeat(0, 10).ToList());
            var divisions = Engine.CreateObject("DivisionSelecter", typeof(Dropdown), typeof(DivisionSelecter));
            divisions.GetComponent<Dropdown>().onValueChanged.AddListener(divisions.GetComponent<DivisionSelecter>().OnValueChanged);
            Set(selecter, "divisionSelecter", divisions.GetComponent<DivisionSelecter>());
            Set(selecter, "selectEnemy", divisions.GetComponent<Dropdown>());
            var fields = Engine.CreateObject("FieldSelecter", typeof(Dropdown), typeof(FieldSelecter));
            fields.GetComponent<Dropdown>().onValueChanged.AddListener(fields.GetComponent<FieldSelecter>().OnValueChanged);
            Set(selecter, "fieldSelecter", fields.GetComponent<FieldSelecter>());
        }

        /// <summary>The effect prefabs, by the effect ids of EffectSound (0 to 270).</summary>
        static GameObject Effects(GameObject parent)
        {
            var effects = PrefabHolder(parent).Find("effectData").gameObject;
            effects.AddComponent<EffectData>();
            Fill(effects.GetComponent<EffectData>(), "effects", 271);
            return effects;
        }

        /// <summary>A unit on the field: its sprite with its motions, its plates and effects.</summary>
        static GameObject Unit(GameObject o, GameObject effects)
        {
            var unit = o.AddComponent<UnitControl>();
            var image = Part(o, "image", typeof(SpriteRenderer), typeof(UnitMotionControl));
            Set(unit, "image", image);
            Fill(image.GetComponent<UnitMotionControl>(), "ailmentPrefab", 12);
            Fill(unit, "platePrefab", 3);
            foreach (var plate in (List<GameObject>)Get(unit, "platePrefab")) plate.AddComponent<PlateView>();
            Set(unit, "fontPrefab", DamageNumber(Part(o, "fontPrefab")));
            Set(unit, "effectData", effects);
            return o;
        }

        /// <summary>A text with its two animations, showing and hiding.</summary>
        static GameObject Animated(GameObject o)
        {
            o.AddComponent<Text>();
            o.AddComponent<TypefaceAnimator>();
            o.AddComponent<TypefaceAnimator>();
            return o;
        }

        /// <summary>A damage number: an animated text with its fonts by kind.</summary>
        static GameObject DamageNumber(GameObject o)
        {
            Fill(Animated(o).AddComponent<DamageView>(), "fonts", 5);
            return o;
        }

        /// <summary>A unit's status panel, which the view copies for each unit of its side.</summary>
        static GameObject StatusPanel(GameObject o)
        {
            var status = o.AddComponent<StatusControl>();
            Fill(status, "divine", 2);
            Fill(status, "status", 4);
            return o;
        }

        /// <summary>The child of that name, with the given components (asking a scene object for one makes it).</summary>
        static GameObject Part(GameObject parent, string name, params Type[] components)
        {
            var o = parent.transform.Find(name).gameObject;
            foreach (var t in components) o.GetComponent(t);
            return o;
        }

        /// <summary>
        /// Sets a list field as the scene file holds it: count children named after the field, each the object
        /// itself or its component of the list's type, or blank assets for a list of assets.
        /// </summary>
        static void Fill(Component c, string field, int count)
        {
            var f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var elem = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
            var items = Enumerable.Range(0, count).Select(i =>
            {
                var name = field + i.ToString("00");
                if (elem == typeof(GameObject)) return (object)c.transform.Find(name).gameObject;
                if (typeof(Component).IsAssignableFrom(elem)) return c.transform.Find(name).gameObject.GetComponent(elem);
                var asset = (UnityEngine.Object)Activator.CreateInstance(elem, true);
                asset.name = name;
                return asset;
            }).ToList();
            IList value = f.FieldType.IsArray ? Array.CreateInstance(elem, count) : (IList)Activator.CreateInstance(f.FieldType);
            for (int i = 0; i < count; i++)
            {
                if (value is Array a) a.SetValue(items[i], i);
                else value.Add(items[i]);
            }
            f.SetValue(c, value);
        }

        static object Get(Component c, string field)
        {
            return c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(c);
        }
    }
}
