// The start's scene table: for each scene that the code loads by name, the objects and root components
// that scene holds, as the scene files would. Prefabs that the code loads by name are here too.
using System;
using CoreSystem;
using RootManagers;
using UnityEngine;
using UnityEngine.Audio;

namespace Player
{
    public static class Scenes
    {
        /// <summary>The modal scenes that every menu scene's CoreModalControl loads beside it.</summary>
        static readonly string[] Modals = { "SaveLoad", "OptionScene" };

        public static void Register()
        {
            Engine.RegisterScene("RootManagerStart", () => Hub(1));
            Engine.RegisterScene("RootManagerEnd", () => Hub(2));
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
            Engine.RegisterScene("avgViews", () =>
            {
                Core();
                Engine.CreateObject("avgPrefab", typeof(AvgSystem.AvgDataControl));
            });
            Engine.RegisterScene("MainScene", () =>
            {
                Core();
                Engine.CreateObject("Main", typeof(MainControl), typeof(MainView));
                Engine.CreateObject("Mission", typeof(MissionControl), typeof(MissionView));
            });
            Engine.RegisterScene("SaveLoad", () => Engine.CreateObject("SaveLoad", typeof(SaveLoadControl), typeof(SaveLoadView)));
            Engine.RegisterScene("OptionScene", () =>
            {
                Engine.CreateObject("OptionScene", typeof(OptionControl));
                Engine.CreateObject("OptionSystem", typeof(OptionSystemControl));
                Engine.CreateObject("OptionAdv", typeof(OptionAdvControl));
                Engine.CreateObject("OptionBattle", typeof(OptionBattle2Control));
                Engine.CreateObject("OptionAudio", typeof(OptionVolumeControl), typeof(OptionTestPlay));
            });

            Engine.RegisterPrefab("DefaultDialogPrefab", go => go.AddComponent<DialogControl>());
            Engine.RegisterPrefab("DefaultHelpPrefab", go => go.AddComponent<HelpControl>());
            Engine.RegisterPrefab("DebugCanvasScenePrefab", go => go.AddComponent<DebugWindowControl>());
        }

        /// <summary>The node graph's hub scene: RootManager, mode 1 entering a node, 2 leaving one, and the sound manager.</summary>
        static void Hub(int mode)
        {
            Engine.CreateObject("RootManager", typeof(RootManager)).GetComponent<RootManager>().mode = mode;
            Engine.CreateObject("SoundManager", typeof(SoundManager5)).GetComponent<SoundManager5>().audioMixer = Mixer();
        }

        /// <summary>A menu scene's modal control, with the modal scenes it loads.</summary>
        static void Core()
        {
            Engine.CreateObject("CoreModal", typeof(CoreModalControl)).GetComponent<CoreModalControl>().addSceneList = Modals;
        }

        /// <summary>The mixer asset: its groups, as the sound manager looks them up.</summary>
        static AudioMixer Mixer()
        {
            var mixer = new AudioMixer { name = "Master" };
            foreach (var g in new[] { "Master", "Master/Bgm", "Master/System", "Master/Fx", "Master/Voice", "Master/test", "Master/test/TestChild" })
                mixer.AddGroup(g);
            for (int i = 1; i <= 20; i++) mixer.AddGroup(string.Format("Master/Voice/v{0:00}", i));
            return mixer;
        }
    }
}
