// The start's scene table: the story scene.
using System.Linq;
using AvgSystem;
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterStory()
        {
            Engine.RegisterScene("avgViews", Story);
        }

        /// <summary>
        /// The story: "avgPrefab" holds the player (AvgDataControl) with the parts its fields name, the stage,
        /// the text window and buttons, the choices and the backlog. Fields whose editor path starts at the
        /// prefab ("./avgPrefab/...") and the fixed slot arrays are set here as the prefab holds them.
        /// </summary>
        static void Story()
        {
            Core();
            Engine.CreateObject("Main Camera", typeof(Camera));
            var root = Engine.CreateObject("avgPrefab", typeof(AvgDataControl));
            var model = StoryPart<AvgDataModel>(root, "avgPlayer");
            var ui = StoryPart<AvgUiControl>(root, "UiControl");
            var log = StoryPart<AvgCanvasLogControl2>(root, "CanvasLogControl2");
            var select = StoryPart<AvgCanvasSelectHandler>(root, "SelectHandler");
            var back = StoryPart<AvgBackStageHandler>(root, "BackStageHandler");
            var chars = StoryPart<AvgCharsStageHandler>(root, "CharsStageHandler");
            StoryPart<AvgMainCameraHandler>(root, "MainCameraHandler");

            Set(ui, "avgDataControl", root.GetComponent<AvgDataControl>());
            Set(ui, "avgDataModel", model);
            Set(ui, "m_AvgCanvasLogHandler", log);
            Set(ui, "m_CanvasSelect", select);

            // The stage's two screen images: the transitions copy the back one into the front one.
            Set(model, "m_fontRawTexture", StoryScreen(root, "Stage/FrontRawImage"));
            Set(model, "m_backRawTexture", StoryScreen(root, "Stage/BackRawImage"));
            // The colour of text already read (Unity's default, clear black, would hide it).
            Set(model, "tagdColor", new Color(0.6f, 0.8f, 1f, 1f));

            Set(back, "m_bgSprites", StorySlots(back.gameObject, "bg{0}", 8));
            Set(chars, "m_Sprites", StorySlots(chars.gameObject, "sprite{0}", 10));
            Set(chars, "m_subSprites", StorySlots(chars.gameObject, "subSprite{0}", 10));

            // The choices: seven buttons, each with its label, toggles of one group that keeps one on.
            var buttons = Enumerable.Range(0, 7).Select(i => select.transform.Find("Panel/selectButton" + i).gameObject).ToArray();
            var group = select.gameObject.AddComponent<ToggleGroup>();
            foreach (var b in buttons)
            {
                b.transform.Find("Text").gameObject.AddComponent<Text>();
                b.AddComponent<Toggle>().group = group;
            }
            buttons[0].GetComponent<Toggle>().isOn = true;
            Set(select, "selectButton", buttons);
            Set(select, "m_BackPanel", select.transform.Find("BackPanel").gameObject);
            Set(select, "avgDataModel", model);

            // The backlog: a list inside the log window, one shown line a row, copied from an inactive row template.
            var list = log.transform.Find("ListPanel").gameObject.AddComponent<coreListExpander>();
            var view = (RectTransform)log.transform.Find("logObject/View");
            view.sizeDelta = new Vector2(1000, 480);
            var row = Engine.CreateObject("LogRow", typeof(AvgLogPanelHandler));
            row.transform.SetParent(log.transform, false);
            row.SetActive(false);
            Set(list, "_targetRect", view);
            Set(list, "_targetList", (RectTransform)view.Find("List"));
            Set(list, "_Prefab", row);
            Set(list, "_RowCount", 1);
            Set(list, "_ColumnCount", 8);
            Set(list, "preSize", new Vector2(1000, 80));
        }

        /// <summary>A part of the story prefab: a child of its root holding the component.</summary>
        static T StoryPart<T>(GameObject root, string name) where T : Component
        {
            var go = Engine.CreateObject(name, typeof(T));
            go.transform.SetParent(root.transform, false);
            return go.GetComponent<T>();
        }

        static RawImage StoryScreen(GameObject root, string path)
        {
            var image = root.transform.Find(path).gameObject.AddComponent<RawImage>();
            image.texture = new RenderTexture(1280, 720, 24, RenderTextureFormat.ARGB32);
            return image;
        }

        /// <summary>A stage's fixed slots: child objects each moved by an AvgMoveHandler and drawn by a sprite.</summary>
        static AvgMoveHandler[] StorySlots(GameObject parent, string format, int count)
        {
            return Enumerable.Range(0, count).Select(i =>
            {
                var go = parent.transform.Find(string.Format(format, i)).gameObject;
                go.AddComponent<SpriteRenderer>();
                return go.AddComponent<AvgMoveHandler>();
            }).ToArray();
        }
    }
}
