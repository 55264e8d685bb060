using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics (the engine stand-in, GameDatas.Instance, UIMod.Settings), so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Folders of the repository that the tests read, and a scratch folder per test.</summary>
    static class TestHost
    {
        /// <summary>The repository's Assets folder: the data the game ships.</summary>
        public static string Assets
        {
            get
            {
                for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                {
                    var a = Path.Combine(d.FullName, "Assets");
                    if (Directory.Exists(Path.Combine(a, "StreamingAssets"))) return a;
                }
                throw new DirectoryNotFoundException("Assets");
            }
        }

        /// <summary>
        /// Runs README's start command with the given commands on standard input and returns what it printed.
        /// The saves go to a scratch folder (the game keeps them under the user's application data).
        /// </summary>
        public static string RunPlayer(string input, string configHome = null, params string[] args)
        {
            var psi = new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = Path.GetDirectoryName(Assets),
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
            foreach (var a in args) psi.ArgumentList.Add(a);
            psi.Environment["XDG_CONFIG_HOME"] = configHome ?? NewScratch();
            using var p = Process.Start(psi);
            var err = p.StandardError.ReadToEndAsync();
            p.StandardInput.Write(input);
            p.StandardInput.Close();
            var output = p.StandardOutput.ReadToEnd();
            if (!p.WaitForExit(300000)) { p.Kill(); throw new TimeoutException(output); }
            return output + err.Result;
        }

        /// <summary>
        /// A fresh game in this process, as the start makes it: the engine emptied, the shipped data, and
        /// GameDatas made anew (its start-up reads the data tables and builds the player's army); saves go to a
        /// scratch folder.
        /// </summary>
        public static GameDatas NewGame()
        {
            Engine.Reset();
            DG.Tweening.DOTween.KillAll();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", NewScratch());
            Application.dataPath = Assets;
            typeof(GameDatas).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            GameDatas.isLoaded = false;
            // the add-on's asset references, loaded once a process: their placeholders went with the engine's objects
            typeof(UIMod.Unity.ModAssets).GetField("refs", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // RootManager reads the graph once a process: a new game reads it again, as a new process does.
            typeof(RootManagers.RootManager).GetField("m_nodesystemdatas", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(RootManagers.RootManager).GetField("backupFile", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "none");
            RootManagers.RootManager.isStart = false;
            DebugWindowControl.show = false;
            // a game that quit ended its process: a new one starts with no quit under way
            DialogControl.Quiting = false;
            DialogControl.isDialog = false;
            return GameDatas.Instance;
        }

        /// <summary>A fresh game in this process, run by the start (README's) to its title.</summary>
        public static GameDatas AtTitle(bool debugBuild = false, string assets = null)
        {
            var game = NewGame();
            Player.Program.Start(assets ?? Assets, debugBuild);
            Player.Program.Settle(600);
            return game;
        }

        /// <summary>The text shown on the object at that path now, or null.</summary>
        public static string Shown(string path)
        {
            return System.Linq.Enumerable.FirstOrDefault(
                System.Linq.Enumerable.Select(
                    System.Linq.Enumerable.Where(Player.Program.ShownTexts(), t => t.StartsWith(path + ": ")),
                    t => t.Substring(path.Length + 2)));
        }

        public static string NewScratch()
        {
            var dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
