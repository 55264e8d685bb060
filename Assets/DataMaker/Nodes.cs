// The node graph: data/nodesystem.dat (scene types, version, start file) and data/rootnode.dat (the nodes).
using System.Collections.Generic;
using System.IO;
using RootManagers;

namespace DataMaker
{
    static class Nodes
    {
        // Scene types: a node's sceneType picks the scene and the scene event (defaultRootClass) run before it loads.
        const int Plain = 0, Story = 1;

        public static void Make(string data)
        {
            var sys = new NodeEditSystemData();
            sys.gameVersions.gameMajor = 1;
            sys.gameVersions.gameMiner = 0;
            sys.sceneTypes.Add(new NodeType { Types = "Plain", Events = "-", Files = string.Empty });
            sys.sceneTypes.Add(new NodeType { Types = "Story", Events = "SetAvgStarter", Files = "avgViews" });
            BinaryLoad.SaveToBinaryFileZip(sys, Path.Combine(data, "nodesystem.dat"));

            var root = new NodeEditDataSave();
            // 0: the start node, back to the title. The title's debug screen (DebugScene) runs on it and leaves by its
            // exits; any other exit name leads back here.
            Add(root, 0, "title", n => { n.nodeModeType = 3; n.options = Options("OnTitle@"); }, Out("next", 1), Out("jump", 500), Out("avgsingle", 501), Out("battletest", 503));
            // 1: a new game starts here (GameDatas.loadProcessStart): the difficulty, then the prologue.
            Add(root, 1, "setup", n => n.sceneName = "SetupScene", Out("next", 2));
            Add(root, 2, "prologue", n => { n.sceneType = Story; n.sceneOption = "prologue"; n.saveTitle = 1; }, Out("next", 3));
            // 3: the mission select; a chosen mission goes on to its map.
            Add(root, 3, "main", n => { n.sceneName = "MissionScene"; n.saveTitle = 2; }, Out("next", 4));
            // 4: the mission's map and its strategy menu, left by the exits the map's code names.
            Add(root, 4, "map", n => { n.sceneName = "MapScene"; n.saveTitle = 3; },
                Out("battle", 5), Out("base", 7), Out("win", 8), Out("end", 10), Out("lose", 9));
            Add(root, 5, "battle", n => n.sceneName = "BattleScene", Out("next", 6));
            // 6: after a battle: a won battle on a base takes it; a won event battle goes on to its story.
            Add(root, 6, "battleresult", n => { n.skipScreen = true; n.options = Options("OnOccupation@", "OnEventBattleResult@c_eventwin"); },
                Out("next", 4), Out("c_eventwin", 11));
            // 7: a division moved onto a base without a battle.
            Add(root, 7, "base", n => { n.skipScreen = true; n.options = Options("OnOccupation@"); }, Out("next", 4));
            // 8: the end of a turn ("sleep" in the strategy menu); sleeping on an event battle's map wins it.
            Add(root, 8, "turnend", n => { n.skipScreen = true; n.options = Options("OnTurnEnd@", "OnEventBattleResult@c_eventwin"); },
                Out("next", 4), Out("c_eventwin", 11));
            // 9: the player gave up the mission: back to the title.
            Add(root, 9, "lose", n => n.nodeModeType = 3);
            // 10: the mission ended: its clear screen, then the mission select again.
            Add(root, 10, "missionend", n => n.sceneName = "MissionClearScene", Out("next", 3));
            // 11: the story after a won event battle, then back to the map.
            Add(root, 11, "eventwin", n => { n.sceneType = Story; n.sceneOption = "eventwin"; }, Out("next", 4));
            // 12: an event battle: one base's enemies fought from the selector, left by the map's exits (a story or
            // a jump leads here).
            Add(root, 12, "eventbattle", n => { n.sceneName = "EventBattleScene"; n.saveTitle = 3; },
                Out("battle", 5), Out("base", 7), Out("win", 8), Out("end", 10), Out("lose", 9));
            // 400: a scene replayed from the extras (ExtraSceneControl jumps here), then back to the extras.
            Add(root, 400, "album", n => { n.sceneName = "avgViews"; n.options = Options("SetAlbumScene@"); }, Out("next", 401));
            Add(root, 401, "albumend", n => n.sceneName = "ExtraSceneScene", Out("next", 0));
            // 410: the tutorial, from the title.
            Add(root, 410, "tutorial", n => { n.sceneType = Story; n.sceneOption = "tutorial"; }, Out("next", 0));
            // 500-502: the debug screens (debug builds): the debug game menu, the scenario picker, and the story
            // it starts through the graph (the picker has set the file).
            Add(root, 500, "debug", n => n.sceneName = "DebugInitGameScene", Out("avgsingle", 501), Out("back", 0));
            Add(root, 501, "avgcheck", n => n.sceneName = "AvgCheckScene", Out("back", 500), Out("next", 502));
            Add(root, 502, "avgsingle", n => n.sceneName = "avgViews", Out("next", 501));
            // 503: the battle test bench (debug builds); its battles come back to it, not to the graph.
            Add(root, 503, "battletest", n => n.sceneName = "BattleSelecter");
            BinaryLoad.SaveToBinaryFileZip(root, Path.Combine(data, sys.startNode + ".dat"));
        }

        static OutNodes Out(string name, int id) { return new OutNodes(name, id); }

        static List<string> Options(params string[] functions) { return new List<string>(functions); }

        static void Add(NodeEditDataSave file, int id, string name, System.Action<RootManagerDataNode> set, params OutNodes[] outs)
        {
            var n = new RootManagerDataNode(id) { Name = name, outNode = new List<OutNodes>(outs) };
            set(n);
            file.nodes.Add(new NodeEditDataSave.NodeSave { data = n });
            file.idcounter = System.Math.Max(file.idcounter, id + 1);
        }
    }
}
