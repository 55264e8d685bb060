// The start's scene table: the title and the new game's setup, and the prefabs every menu scene makes.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterTitle()
        {
            Engine.RegisterScene("TitleScene", () =>
            {
                Core();
                Engine.CreateObject("Title", typeof(TitleControl), typeof(TitleView));
            });
            Engine.RegisterScene("SetupScene", () =>
            {
                Core();
                var setup = Engine.CreateObject("Setup", typeof(SetupControl), typeof(SetupView));
                // The difficulty toggles, one group, each labelled with its difficulty's name.
                var group = setup.AddComponent<UnityEngine.UI.ToggleGroup>();
                for (int i = 0; i < HDDataSetDef.STRDIFFICULTY.Count; i++)
                {
                    var toggle = setup.transform.Find("difficulty" + i).gameObject;
                    toggle.AddComponent<UnityEngine.UI.Toggle>().group = group;
                    toggle.transform.Find("Label").gameObject.AddComponent<UnityEngine.UI.Text>().text = HDDataSetDef.STRDIFFICULTY[i];
                }
            });
            Engine.RegisterPrefab("DefaultDialogPrefab", go => ModalCheckedFields(go.AddComponent<DialogControl>()));
            Engine.RegisterPrefab("DefaultHelpPrefab", go => go.AddComponent<HelpControl>());
            Engine.RegisterPrefab("DebugCanvasScenePrefab", DebugCanvas);
        }
    }
}
