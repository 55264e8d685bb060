// The start's scene table: the mission select, the strategic map and their modals.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterMap()
        {
            Engine.RegisterScene("MainScene", () =>
            {
                Core();
                Engine.CreateObject("Main", typeof(MainControl), typeof(MainView));
                Engine.CreateObject("Mission", typeof(MissionControl), typeof(MissionView));
            });
        }
    }
}
