using System;
using System.IO;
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

        public static string NewScratch()
        {
            var dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
