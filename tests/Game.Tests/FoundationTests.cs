/*
 * Checks two foundations on real files in a new scratch folder per test. The first is the settings
 * object: it writes its ini on first use and reads edits back on the next. The second is the
 * zipped binary save, written and then read back.
 */
using System.IO;
using System.Reflection;
using RootManagers;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FoundationTests
    {
        static UIMod.Settings FreshSettings()
        {
            // Clears the cached private static so the next Instance builds new settings and reads
            // the ini again; without it the first object would be handed back.
            typeof(UIMod.Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return UIMod.Settings.Instance;
        }

        [Fact]
        public void SettingsWriteTheIniAndReadBackAValueChangedInIt()
        {
            var root = TestHost.NewScratch();
            // The ini is expected beside Assets, one folder above dataPath.
            Application.dataPath = Path.Combine(root, "Assets");
            var ini = Path.Combine(root, "ui-mod.ini");

            Assert.Equal(1f, FreshSettings().Common.AnimationSpeed);
            var text = File.ReadAllText(ini);
            Assert.Contains("# Speed multiplier for UI animations.", text);
            Assert.Contains("AnimationSpeed = 1", text);

            File.WriteAllText(ini, text.Replace("AnimationSpeed = 1", "AnimationSpeed = 0.5").Replace("UISounds = true", "UISounds = false"));
            var settings = FreshSettings();
            Assert.Equal(0.5f, settings.Common.AnimationSpeed);
            Assert.False(settings.Common.UISounds);
            // The reload keeps the edited value in the file rather than writing the defaults back
            // over it.
            Assert.Contains("AnimationSpeed = 0.5", File.ReadAllText(ini));
        }

        [Fact]
        public void BinaryLoadSavesAndLoadsThroughZipAndBinaryFormatter()
        {
            var path = Path.Combine(TestHost.NewScratch(), "save.dat");
            var save = new RootManagerSaveSet();
            save.currentNode.Set(7, "rootnode");
            save.SaveName = "Chapter 1";

            BinaryLoad.SaveToBinaryFileZip(save, path);
            var back = BinaryLoad.LoadFromBinaryFileZip<RootManagerSaveSet>(path);

            Assert.Equal(7, back.currentNode.id);
            Assert.Equal("rootnode", back.currentNode.file);
            Assert.Equal("Chapter 1", back.SaveName);
            // A missing file gives null, not an exception.
            Assert.Null(BinaryLoad.LoadFromBinaryFileZip<RootManagerSaveSet>(path + ".missing"));
        }
    }
}
