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
                Engine.CreateObject("Setup", typeof(SetupControl), typeof(SetupView));
            });
            Engine.RegisterPrefab("DefaultDialogPrefab", go => go.AddComponent<DialogControl>());
            Engine.RegisterPrefab("DefaultHelpPrefab", go => go.AddComponent<HelpControl>());
            Engine.RegisterPrefab("DebugCanvasScenePrefab", go => go.AddComponent<DebugWindowControl>());
        }
    }
}
