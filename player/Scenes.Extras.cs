// The start's scene table: the extras (the CG gallery, scene replay and music room, each with the extras' tab bar)
// and the trophy list.
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>The extras' sections, toggles 0 to 2 of the tab bar; its toggle 4 (ExtraMainControl's last) is back to the title.</summary>
        static readonly string[] ExtraSections = { "ExtraCgScene", "ExtraSceneScene", "ExtraBgmScene" };

        /// <summary>The trophies the list shows: achievements 0 to 28, as TrophyCheck sets them.</summary>
        const int Trophies = 29;

        static partial void RegisterExtras()
        {
            Engine.RegisterScene("ExtraCgScene", () =>
            {
                ExtraMain("ExtraCgScene");
                var cg = Engine.CreateObject("ExtraCgCanvas", typeof(ExtraCgControl), typeof(ExtraCgDataHandler));
                ValueAt<valueSetControl>(cg, "Panel/ParText", "{0}%", 100);
                for (int i = 0; i < 36; i++) ValueAt<valueSetControl>(cg, "Panel/Select/CgPrefab (" + i + ")/Count", "{0}/{1}", 0);
                Engine.CreateObject("ViewCanvas", typeof(ImageViewerControl));
            });
            Engine.RegisterScene("ExtraSceneScene", () =>
            {
                ExtraMain("ExtraSceneScene");
                var go = Engine.CreateObject("ExtraSceneCanvas", typeof(ExtraSceneControl), typeof(ExtraSceneDataHandler));
                var scene = go.GetComponent<ExtraSceneControl>();
                Set(scene, "_csvfile", "ExtraSceneData");
                // The replay node of the graph (Assets/DataMaker/Nodes.cs).
                Set(scene, "_GotoNode", 400);
                // A row of page toggles for each mode, 12 pages of 36 (ExtraSceneDataHandler.GetData3(432)).
                Set(scene, "_Pages", ChildrenAt(go, "Panel/Pages/Toggle{0}", 12));
                Set(scene, "_Pages1", ChildrenAt(go, "Panel/Pages1/Toggle{0}", 12));
                ValueAt<valueSetControl>(go, "Panel/ParText", "{0}%", 100);
                ValueAt<valueTextControl>(go, "Panel/TitleText", null, 0);
            });
            Engine.RegisterScene("ExtraBgmScene", () =>
            {
                ExtraMain("ExtraBgmScene");
                var go = Engine.CreateObject("ExtraBgmCanvas", typeof(ExtraBgmControl), typeof(ExtraBgmDataHandler));
                for (int i = 0; i < 80; i++)
                {
                    var track = go.transform.Find("Panel/BgmMode/Track/Trackz (" + i + ")").gameObject;
                    track.AddComponent<coreToggleExpander>();
                    ValueAt<valueTextControl>(track, null, null, 0);
                }
            });
            Engine.RegisterScene("TrophyScene", () =>
            {
                Engine.CreateObject("CoreModal", typeof(CoreModalControl));
                var go = Engine.CreateObject("TrophyCanvas", typeof(TrophyControl));
                var blocks = new TroBlock[Trophies];
                for (int i = 0; i < Trophies; i++)
                {
                    blocks[i] = go.transform.Find(string.Format("Panel/Trophies/Trophy{0:00}", i)).gameObject.AddComponent<TroBlock>();
                    Set(blocks[i], "resTitle", string.Format("trophy{0:00}", i));
                    Set(blocks[i], "resText", new[] { "rank1", "rank2", "rank3", "rank4" });
                }
                Set(go.GetComponent<TrophyControl>(), "_blocks", blocks);
            });
        }

        /// <summary>
        /// An extras scene's modal control (no modal scenes beside it) and its tab bar: the toggle of the section
        /// shown is on, the others lead to their sections.
        /// </summary>
        static void ExtraMain(string section)
        {
            Engine.CreateObject("CoreModal", typeof(CoreModalControl));
            var go = Engine.CreateObject("ExtraMainPrefab", typeof(ExtraMainControl));
            var main = go.GetComponent<ExtraMainControl>();
            Set(main, "_switch", System.Array.ConvertAll(ExtraSections, s => s != section));
            Set(main, "_toggle", ChildrenAt(go, "Pages/Toggle{0}", 5));
        }
    }
}
