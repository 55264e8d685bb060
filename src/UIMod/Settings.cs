/*
 * Loads the mod's options once per process and exposes them through three groups of public fields.
 * The first read of Instance runs the private constructor. It fills each group with the defaults
 * from the field initializers. Then it reads ui-mod.ini from the folder that holds
 * Application.dataPath when that file exists, and it writes the settings back to the same path in
 * every case. Values loaded by IniSerializer replace the defaults field by field, and other code
 * reads the groups through Settings.Instance.
 */
using System;
using System.IO;
using UIMod.Ini;
using UnityEngine;

namespace UIMod
{
    public sealed class Settings
    {
        public static readonly Version Version = new Version(0, 6, 0, 0);

        private static Settings instance;

        public static Settings Instance
        {
            get
            {
                // Builds the object on the first read and stores it, so every later read returns
                // that same object and the constructor's file work is not repeated.
                return instance ?? (instance = new Settings());
            }
        }

        public CommonSettings Common { get; private set; }
        public GameplaySettings Gameplay { get; private set; }
        public VNSettings VN { get; private set; }

        private Settings()
        {
            Common = new CommonSettings();
            Gameplay = new GameplaySettings();
            VN = new VNSettings();

            // Application.dataPath is the game's data folder, so taking its parent places
            // ui-mod.ini beside that folder.
            var directory = Path.GetDirectoryName(Application.dataPath);
            var path = Path.Combine(directory, "ui-mod.ini");
            if (File.Exists(path))
                IniSerializer.Load(this, path);

            // Save is called even when no file was found, in which case it is given the defaults
            // alone.
            IniSerializer.Save(this, path);
        }

        public sealed class CommonSettings
        {
            [IniComment("Speed multiplier for UI animations. 1 is base speed, 0.1 is 10 times faster.")]
            public float AnimationSpeed = 1f;
            public bool FocusYesByDefault;
            [IniComment("Turn on/off most of UI sounds.")]
            public bool UISounds = true;
        }

        public sealed class GameplaySettings
        {
            public float PlayerAssistTooltipDelay = 0.3f;
            public float EnemyAssistTooltipDelay = 0f;
            public float HealTooltipDelay = 0.3f;
            public float EquipmentTooltipDelay = 0.3f;
            public float ResearchCostTooltipDelay = 0.3f;

            public float EquipmentTintDuration = 0.15f;
            public bool RankUpMarker = true;

            [IniComment("Format: #RRGGBBAA")]
            public Color UnitRankUpColor = new Color32(0x00, 0x66, 0xFF, 0xFF);
            public Color UnitHighlightColor = new Color32(0xED, 0x11, 0x11, 0xFF);
            public Color ItemHighlightColor = new Color32(0xFF, 0xEE, 0x00, 0xFF);

            public bool InvastionSkillsWrap = false;
            public int InvastionSkillsSize = 13;

            [IniComment("List of keys separated by space. Supported values: https://docs.unity3d.com/560/Documentation/ScriptReference/KeyCode.html")]
            public KeyCode[] KeysSkillsTooltip = new[] { KeyCode.LeftShift, KeyCode.RightShift };

            [NonSerialized]
            public bool CameraMotion = true;

            [IniComment("Minimum completed playthrough difficulty required to unlock Nightmare difficulty.\n# Difficulty levels: 0=Very Easy, 1=Easy, 2=Normal, 3=Hard, 4=Very Hard, 5=Nightmare.")]
            public int NightmareRequirements = 4;
        }

        public sealed class VNSettings
        {
            public bool CustomKeys;
            public KeyCode[] KeysToggleText = new[] { KeyCode.LeftShift, KeyCode.RightShift };
            public KeyCode[] KeysNextLine = new[] { KeyCode.Space };
        }

        /// <summary>
        /// StringUtilities.Split splits on these characters, so "fire, ice;wind" yields three
        /// terms.
        /// </summary>
        public static readonly char[] FilterDelimiters = new[] { ',', ';' };
    }
}
