// Makes the game's binary data in Assets/StreamingAssets with the project's own classes and BinaryLoad's
// save path: the node graph, the data tables, and the new game's save made by GameDatas.saveInitUserDatas.
// Run from the repository: dotnet run --project Assets/DataMaker
using System;
using System.IO;
using UnityEngine;

namespace DataMaker
{
    static class Program
    {
        static void Main()
        {
            var assets = Path.GetFullPath("Assets");
            if (!Directory.Exists(Path.Combine(assets, "StreamingAssets"))) throw new DirectoryNotFoundException("run from the repository: " + assets);
            Application.dataPath = assets;
            var data = Path.Combine(Application.streamingAssetsPath, "data");
            Directory.CreateDirectory(data);

            Nodes.Make(data);
            Tables.Make(data);
            Scenarios.Make(Path.Combine(Application.streamingAssetsPath, "scenario"));

            // The new game's save: the game's own initial user data, as the title's debug entry writes it once
            // RootManager has put the game at the graph's start file.
            GameDatas.Instance.rootManagerSave.currentNode.Set(0, new RootManagers.NodeEditSystemData().startNode);
            GameDatas.Instance.userData.OnDataReset();
            GameDatas.Instance.saveInitUserDatas();
            Console.WriteLine("made " + data + " and " + Path.Combine(Application.streamingAssetsPath, "startuser.dat"));
        }
    }
}
