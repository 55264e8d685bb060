// The start's scene table: the save/load and option modals, loaded beside every menu scene.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterModals()
        {
            Engine.RegisterScene("SaveLoad", () => Engine.CreateObject("SaveLoad", typeof(SaveLoadControl), typeof(SaveLoadView)));
            Engine.RegisterScene("OptionScene", () =>
            {
                Engine.CreateObject("OptionScene", typeof(OptionControl));
                Engine.CreateObject("OptionSystem", typeof(OptionSystemControl));
                Engine.CreateObject("OptionAdv", typeof(OptionAdvControl));
                Engine.CreateObject("OptionBattle", typeof(OptionBattle2Control));
                Engine.CreateObject("OptionAudio", typeof(OptionVolumeControl), typeof(OptionTestPlay));
            });
        }
    }
}
