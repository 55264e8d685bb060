// The start's scene table: the story scene.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterStory()
        {
            Engine.RegisterScene("avgViews", () =>
            {
                Core();
                Engine.CreateObject("avgPrefab", typeof(AvgSystem.AvgDataControl));
            });
        }
    }
}
