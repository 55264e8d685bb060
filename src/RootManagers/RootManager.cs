/*
 * Runs a node graph that decides which scene is shown next. The system data and the node file are
 * kept in static fields, so they survive scene reloads. Start loads the system data once, and
 * reloads the node file only when the current file changes. Once the text resources are ready,
 * StartProcessExec finds the current node and handles it according to this component's mode. The
 * static navigation helpers change currentNode, nextNode or over in the save set held by
 * GameDatas, then reload "RootManagerStart", "RootManagerEnd" or the title scene. RootManagerEvent
 * unpacks the five-element argument array built by eventCalls, onEndNode and the scene-type call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace RootManagers
{
    public class RootManager : MonoBehaviour
    {
        public string debugStartFile = string.Empty;
        public static readonly string titleSceneName = "TitleScene";

        /// <summary>
        /// Start sets this to true and nothing shown resets it; being static, it stays true across
        /// scene loads.
        /// </summary>
        public static bool isStart = false;

        /// <summary>
        /// Name of the node file now held in m_nodedatas. Start compares it with currentNode.file
        /// so the file is read only when the name changes. Its initial "none" differs from the
        /// empty file name the save set starts with, so the first Start always loads.
        /// </summary>
        private static string backupFile = "none";
        /// <summary>
        /// Chooses the branch in StartProcessExec and StartExec: -1 runs the load process, 0
        /// initialises and opens the node's scene, 1 processes the node, 2 finishes the node and
        /// advances, 99 jumps to the debug node; other values do nothing.
        /// </summary>
        public int mode;

        /// <summary>
        /// Static, so it outlives each scene; Start replaces it only when the current node file
        /// changes.
        /// </summary>
        private static NodeEditDataSave m_nodedatas = null;
        public static NodeEditDataSave nodedatas { get { return m_nodedatas; } }

        /// <summary>
        /// Loaded on the first Start only; the null check keeps later reloads from reading it
        /// again.
        /// </summary>
        private static NodeEditSystemData m_nodesystemdatas = null;
        public static NodeEditSystemData nodesystemdatas { get { return m_nodesystemdatas; } }

        /// <summary>
        /// Reads through the singleton on every access, so a replaced GameDatas instance is picked
        /// up at once.
        /// </summary>
        private GameDatas m_gdata { get { return GameDatas.Instance; } }

        /// <summary>
        /// Reads through the singleton on every access, so if rootManagerSave is reassigned the
        /// next use sees the new save set.
        /// </summary>
        private RootManagerSaveSet m_rmsav { get { return GameDatas.Instance.rootManagerSave; } }
        /// <summary>
        /// Dispatches the "function@argument" entries of a node's options, as well as OnEndNode;
        /// created once in Start.
        /// </summary>
        private static defaultNodeEventClass m_nodeEvent = null;
        public static defaultNodeEventClass nodeEvent { get { return m_nodeEvent; } }
        /// <summary>
        /// Runs the Events entry of a node's scene type before that scene is loaded; created once
        /// in Start.
        /// </summary>
        private static defaultRootClass m_sceneEvent = null;
        public static defaultRootClass sceneEvent { get { return m_sceneEvent; } }

        [SerializeField]
        private Image m_CanvasImage;
        [SerializeField]
        private UnityEngine.UI.Image m_progressBar;
        /// <summary>
        /// Passed to GameDatas.loadProcess in mode -1.
        /// </summary>
        public int debugStartNumber = 0;

        void Awake()
        {
            // Awake runs before Start, so the text load is already under way when SetTextSync
            // begins polling TextResource.isLoaded.
            TextResource.Initialize("us");
        }

        // Use this for initialization
        void Start()
        {
            GameDatas.FullScreenCheck();
            isStart = true;
            // First run only. For example, gameMajor 1, gameMiner 5 and gameString "beta" give
            // "1.05 beta". nextNode is cleared to id -1, and currentNode becomes node 0 of the
            // system start file.
            if (m_nodesystemdatas == null)
            {
                m_nodesystemdatas = BinaryLoad.LoadFromBinaryFileZip<NodeEditSystemData>(Application.streamingAssetsPath + "/data/nodesystem.dat");
                GameDatas.Instance.gameVersion = string.Format("{0}.{1:00} {2}", m_nodesystemdatas.gameVersions.gameMajor, m_nodesystemdatas.gameVersions.gameMiner, m_nodesystemdatas.gameVersions.gameString);
                m_rmsav.nextNode.Reset();
                m_rmsav.currentNode.Set(0, m_nodesystemdatas.startNode);
            }

            // The node file is re-read only when currentNode.file names a different file from the
            // last load.
            if (backupFile != m_rmsav.currentNode.file)
            {
                backupFile = m_rmsav.currentNode.file;
                m_nodedatas = BinaryLoad.LoadFromBinaryFileZip<NodeEditDataSave>(Application.streamingAssetsPath + "/data/" + backupFile + ".dat");
            }
            // If m_nodedatas is still null, an empty set stands in, so later findNodeDatas calls
            // do not dereference null.
            m_nodedatas = m_nodedatas ?? new NodeEditDataSave();
            m_nodeEvent = m_nodeEvent ?? new defaultNodeEventClass();
            m_sceneEvent = m_sceneEvent ?? new defaultRootClass();

            if (m_CanvasImage != null)
            {
                // Hidden by default; the mode -1 and 0 branches switch it back on for nodes that
                // ask for a load image.
                m_CanvasImage.gameObject.SetActive(false);
            }
            // Node handling must wait for the text resources, because save titles come from
            // TextResource.
            StartCoroutine(SetTextSync());
        }

        /// <summary>
        /// Polls once per frame until the text resources report loaded, then runs the node logic
        /// once.
        /// </summary>
        private IEnumerator SetTextSync()
        {
            while (!TextResource.isLoaded)
                yield return 0;
            StartProcessExec();
        }

        /// <summary>
        /// Does the same per-mode work as StartProcessExec, but as a coroutine that first waits for
        /// the end of the frame; its early exits use yield break in place of return.
        /// </summary>
        private IEnumerator StartExec()
        {
            yield return new WaitForEndOfFrame();
            // If the current id is not in the loaded node file, nothing happens and the scene
            // stays as it is.
            RootManagerDataNode nd = m_nodedatas.findNodeDatas(m_rmsav.currentNode.id);
            if (nd == null)
                yield break;
            //---- SaveLoad
            switch (mode)
            {
                case -1:
                    if (nd.loadImage && m_CanvasImage != null)
                    {
                        m_CanvasImage.gameObject.SetActive(true);
                        if (m_CanvasImage != null && !string.IsNullOrEmpty(nd.loadImageFile))
                            m_CanvasImage.GetComponent<Image>().sprite = BinaryLoad.Load<Sprite>(nd.loadImageFile, BinaryLoad.LoadType.Auto);
                    }
                    GameDatas.Instance.saveloadUserCheckAll();
                    SetIsNode();
                    m_rmsav.status = 1;
                    m_rmsav.NodeName = nd.Name;
                    m_rmsav.loadSceneName = nd.sceneName;
                    if (nd.saveTitle != 0)
                        m_rmsav.SaveName = TextResource.Get("system_node", string.Format("savetitle_{0:00}", nd.saveTitle));
                    eventCalls(nd, coreEventClassBase.EventType.Init);

                    m_rmsav.status = 2;

                    GameDatas.Instance.loadProcess(debugStartNumber);

                    break;
                case 0:
                    if (nd.loadImage && m_CanvasImage != null)
                    {
                        m_CanvasImage.gameObject.SetActive(true);
                        if (m_CanvasImage != null && !string.IsNullOrEmpty(nd.loadImageFile))
                            m_CanvasImage.GetComponent<Image>().sprite = BinaryLoad.Load<Sprite>(nd.loadImageFile, BinaryLoad.LoadType.Auto);
                    }
                    //---- SaveLoad
                    GameDatas.Instance.saveloadUserCheckAll();
                    SetIsNode();
                    m_rmsav.status = 1;
                    m_rmsav.NodeName = nd.Name;
                    m_rmsav.loadSceneName = nd.sceneName;
                    if (nd.saveTitle != 0)
                        m_rmsav.SaveName = TextResource.Get("system_node", string.Format("savetitle_{0:00}", nd.saveTitle));
                    eventCalls(nd, coreEventClassBase.EventType.Init);

                    m_rmsav.status = 2;
                    if (!string.IsNullOrEmpty(m_rmsav.loadSceneName))
                    {
                        SceneManager.LoadScene(m_rmsav.loadSceneName);
                    }

                    break;
                case 1:
                    if (nd.stopSound)
                        SoundManager5.Instance.StopBgm();
                    SoundManager5.Instance.StopSoundAll();
                    SetIsNode();
                    m_rmsav.status = 3;
                    if (nd.saveTitle != 0)
                        m_rmsav.SaveName = TextResource.Get("system_node", string.Format("savetitle_{0:00}", nd.saveTitle));
                    m_rmsav.NodeName = nd.Name;
                    if (nd.outNode.Count > 0)
                        m_rmsav.nextNode.id = nd.outNode[0].id;
                    m_rmsav.nextNode.file = m_rmsav.currentNode.file;

                    if (nd.nodeModeType == 7)
                    {
                        eventCalls(nd, coreEventClassBase.EventType.Pre);
                        m_rmsav.stackList.Add(new RootManagerSaveSet.isNodeData(m_rmsav.nextNode));
                        m_rmsav.currentNode.Set(0, nd.subFile);
                        startRootNode();
                        yield break;
                    }
                    if (nd.nodeModeType == 6)
                    {
                        if (m_rmsav.stackList.Count > 0)
                        {
                            int rno = m_rmsav.stackList.Count - 1;
                            m_rmsav.currentNode.Set(m_rmsav.stackList[rno]);
                            m_rmsav.stackList.RemoveAt(rno);
                        }
                        startRootNode();
                        yield break;
                    }
                    if (nd.nodeModeType == 3)
                    {
                        eventCalls(nd, coreEventClassBase.EventType.Pre);
                        OnReturnTitle();
                        yield break;
                    }

                    bool skiped = nd.skipScreen;
                    if (!GameDatas.isLoaded)
                    {
                        int rtn = eventCalls(nd, coreEventClassBase.EventType.Pre);
                        if (rtn == 1)
                            skiped = true;
                        if (rtn == 2)
                        {
                            onEndNode(nd, false);
                            startRootNode();
                            yield break;
                        }
                        if (rtn == 3)
                        {
                            startRootNode();
                            yield break;
                        }
                    }

                    if (nd.sceneType < m_nodesystemdatas.sceneTypes.Count)
                        m_rmsav.loadSceneName = m_nodesystemdatas.sceneTypes[nd.sceneType].Files;
                    else
                        m_rmsav.loadSceneName = string.Empty;

                    if (!string.IsNullOrEmpty(nd.sceneName) && nd.sceneName != "-")
                    {
                        m_rmsav.loadSceneName = nd.sceneName;
                    }

                    if (string.IsNullOrEmpty(m_rmsav.loadSceneName))
                    {
                        skiped = true;
                    }
                    if (!skiped && nd.sceneType < m_nodesystemdatas.sceneTypes.Count)
                    {
                        int rno = m_sceneEvent.callFunction(m_nodesystemdatas.sceneTypes[nd.sceneType].Events, new object[] { m_rmsav, nd, coreEventClassBase.EventType.Scene, nd.sceneOption, -1 });
                        if (rno > 0)
                        { skiped = true; }
                    }
                    if (!skiped)
                    {
                        m_rmsav.status = 4;
                        GameDatas.isLoaded = false;
                        if (!string.IsNullOrEmpty(m_rmsav.loadSceneName))
                        {
                            SceneManager.LoadScene(m_rmsav.loadSceneName);
                        }
                    }
                    else
                    {
                        if (nd.outNode.Count > 0)
                        {
                            onEndNode(nd, true);
                            startRootNode();
                        }
                    }
                    break;
                case 2:
                    GameDatas.isLoaded = false;
                    onEndNode(nd, true);
                    startRootNode();
                    break;
                case 99:
                    m_rmsav.status = 1;
                    m_rmsav.NodeName = nd.Name;
                    m_rmsav.loadSceneName = nd.sceneName;
                    m_rmsav.SaveName = TextResource.Get("system_node", string.Format("savetitle_{0:00}", nd.saveTitle));
                    eventCalls(nd, coreEventClassBase.EventType.End);

                    m_rmsav.currentNode.id = m_rmsav.debug;
                    m_rmsav.debug = -1;
                    startRootNode();
                    break;
            }
        }
        /// <summary>
        /// Looks up the current node by id in the loaded node file and acts on it according to
        /// mode; an unknown id leaves the scene as it is.
        /// </summary>
        private void StartProcessExec()
        {
            RootManagerDataNode nd = m_nodedatas.findNodeDatas(m_rmsav.currentNode.id);
            if (nd == null)
                return;
            //---- SaveLoad
            switch (mode)
            {
                case -1:
                    // Both the flag and a non-empty file name are needed before the sprite is
                    // replaced; with the flag alone, the image is shown with its current sprite.
                    if (nd.loadImage && m_CanvasImage != null)
                    {
                        m_CanvasImage.gameObject.SetActive(true);
                        if (m_CanvasImage != null && !string.IsNullOrEmpty(nd.loadImageFile))
                            m_CanvasImage.GetComponent<Image>().sprite = BinaryLoad.Load<Sprite>(nd.loadImageFile, BinaryLoad.LoadType.Auto);
                    }
                    // Order matters: the node is marked visited and status 1 is set before the
                    // Init events run, and status 2 after them, so event handlers see status 1.
                    GameDatas.Instance.saveloadUserCheckAll();
                    SetIsNode();
                    m_rmsav.status = 1;
                    m_rmsav.NodeName = nd.Name;
                    m_rmsav.loadSceneName = nd.sceneName;
                    // A saveTitle of 0 keeps the previous SaveName. For example, saveTitle 3 reads
                    // key "savetitle_03" from the "system_node" text group.
                    if (nd.saveTitle != 0)
                        m_rmsav.SaveName = TextResource.Get("system_node", string.Format("savetitle_{0:00}", nd.saveTitle));
                    eventCalls(nd, coreEventClassBase.EventType.Init);

                    m_rmsav.status = 2;

                    // Mode -1 loads no scene itself; the load process receives debugStartNumber.
                    GameDatas.Instance.loadProcess(debugStartNumber);
                    break;
                case 0:
                    if (nd.loadImage && m_CanvasImage != null)
                    {
                        m_CanvasImage.gameObject.SetActive(true);
                        if (m_CanvasImage != null && !string.IsNullOrEmpty(nd.loadImageFile))
                            m_CanvasImage.GetComponent<Image>().sprite = BinaryLoad.Load<Sprite>(nd.loadImageFile, BinaryLoad.LoadType.Auto);
                    }
                    //---- SaveLoad
                    GameDatas.Instance.saveloadUserCheckAll();
                    SetIsNode();
                    m_rmsav.status = 1;
                    m_rmsav.NodeName = nd.Name;
                    m_rmsav.loadSceneName = nd.sceneName;
                    if (nd.saveTitle != 0)
                        m_rmsav.SaveName = TextResource.Get("system_node", string.Format("savetitle_{0:00}", nd.saveTitle));
                    eventCalls(nd, coreEventClassBase.EventType.Init);

                    m_rmsav.status = 2;
                    // Unlike mode 1, this loads the node's own sceneName without consulting scene
                    // types; an empty name loads nothing.
                    if (!string.IsNullOrEmpty(m_rmsav.loadSceneName))
                    {
                        SceneManager.LoadScene(m_rmsav.loadSceneName);
                    }

                    break;
                case 1:
                    // stopSound only decides whether the BGM stops; all other sounds are stopped
                    // for every node.
                    if (nd.stopSound)
                        SoundManager5.Instance.StopBgm();
                    SoundManager5.Instance.StopSoundAll();
                    SetIsNode();
                    m_rmsav.status = 3;
                    if (nd.saveTitle != 0)
                        m_rmsav.SaveName = TextResource.Get("system_node", string.Format("savetitle_{0:00}", nd.saveTitle));
                    m_rmsav.NodeName = nd.Name;
                    // By default the next node is the first out link, in the same file. With no
                    // out links, nextNode.id keeps whatever value it had.
                    if (nd.outNode.Count > 0)
                        m_rmsav.nextNode.id = nd.outNode[0].id;
                    m_rmsav.nextNode.file = m_rmsav.currentNode.file;

                    // Type 7 calls into a sub file. It pushes a copy of the return point
                    // (nextNode) onto stackList, then restarts at node 0 of subFile. No scene is
                    // shown for this node.
                    if (nd.nodeModeType == 7)
                    {
                        eventCalls(nd, coreEventClassBase.EventType.Pre);
                        // The copy constructor copies the fields, so later changes to nextNode do
                        // not alter the stacked entry.
                        m_rmsav.stackList.Add(new RootManagerSaveSet.isNodeData(m_rmsav.nextNode));
                        m_rmsav.currentNode.Set(0, nd.subFile);
                        startRootNode();
                        return;
                    }
                    // Type 6 returns from a sub file by popping the most recent entry, last in
                    // first out; with an empty stack, currentNode is left unchanged before the
                    // reload.
                    if (nd.nodeModeType == 6)
                    {
                        if (m_rmsav.stackList.Count > 0)
                        {
                            int rno = m_rmsav.stackList.Count - 1;
                            m_rmsav.currentNode.Set(m_rmsav.stackList[rno]);
                            m_rmsav.stackList.RemoveAt(rno);
                        }
                        startRootNode();
                        return;
                    }
                    // Type 3 runs the Pre events and then goes to the title scene through
                    // OnReturnTitle, which resets currentNode to the start node.
                    if (nd.nodeModeType == 3)
                    {
                        eventCalls(nd, coreEventClassBase.EventType.Pre);
                        OnReturnTitle();
                        return;
                    }

                    bool skiped = nd.skipScreen;
                    // Pre events run only while GameDatas.isLoaded is false. eventCalls returns
                    // the last event's result, or -1 if there is none. A result of 1 skips the
                    // scene; 2 advances without Post events; 3 reloads without advancing, as after
                    // SetToRootNode, which returns 3 once it has set currentNode.
                    if (!GameDatas.isLoaded)
                    {
                        int rtn = eventCalls(nd, coreEventClassBase.EventType.Pre);
                        if (rtn == 1)
                            skiped = true;
                        if (rtn == 2)
                        {
                            onEndNode(nd, false);
                            startRootNode();
                            return;
                        }
                        if (rtn == 3)
                        {
                            startRootNode();
                            return;
                        }
                    }

                    // The scene name comes from the scene-type table when the index is in range.
                    // For example, with three entries, sceneType 2 uses sceneTypes[2].Files and
                    // sceneType 5 gives an empty name. The node's sceneName overrides it unless it
                    // is empty or "-".
                    if (nd.sceneType < m_nodesystemdatas.sceneTypes.Count)
                        m_rmsav.loadSceneName = m_nodesystemdatas.sceneTypes[nd.sceneType].Files;
                    else
                        m_rmsav.loadSceneName = string.Empty;

                    if (!string.IsNullOrEmpty(nd.sceneName) && nd.sceneName != "-")
                    {
                        m_rmsav.loadSceneName = nd.sceneName;
                    }

                    // With no scene name the node cannot show a scene, so it is treated as
                    // skipped.
                    if (string.IsNullOrEmpty(m_rmsav.loadSceneName))
                    {
                        skiped = true;
                    }
                    if (!skiped && nd.sceneType < m_nodesystemdatas.sceneTypes.Count)
                    {
                        // The scene type's event runs only when sceneType is in range.
                        int rno = m_sceneEvent.callFunction(m_nodesystemdatas.sceneTypes[nd.sceneType].Events, new object[] { m_rmsav, nd, coreEventClassBase.EventType.Scene, nd.sceneOption, -1 });
                        // Any positive result from the scene-type event also skips the scene.
                        if (rno > 0)
                        { skiped = true; }
                    }   
                    if (!skiped)
                    {
                        // Status 4 and a cleared isLoaded are set before the scene load, so the
                        // loaded scene sees both.
                        m_rmsav.status = 4;
                        GameDatas.isLoaded = false;
                        if (!string.IsNullOrEmpty(m_rmsav.loadSceneName))
                        {
                            SceneManager.LoadScene(m_rmsav.loadSceneName);
                        }
                    }
                    else
                    {
                        // A skipped node advances only if it has out links, running its Post
                        // events on the way; a node without out links leaves this scene where it
                        // is.
                        if (nd.outNode.Count > 0)
                        {
                            onEndNode(nd, true);
                            startRootNode();
                        }
                    }
                    break;
                case 2:
                    // Clears isLoaded and ends the node with Post events, then reloads the start
                    // scene to handle whatever node onEndNode left current.
                    GameDatas.isLoaded = false;
                    onEndNode(nd, true);
                    startRootNode();
                    break;
                // Debug jump: runs the End events and moves to the node id stored in debug, then
                // clears debug to -1 so the jump happens once. SaveName is always set here, so
                // saveTitle 0 reads "savetitle_00".
                case 99:
                    m_rmsav.status = 1;
                    m_rmsav.NodeName = nd.Name;
                    m_rmsav.loadSceneName = nd.sceneName;
                    m_rmsav.SaveName = TextResource.Get("system_node", string.Format("savetitle_{0:00}", nd.saveTitle));
                    eventCalls(nd, coreEventClassBase.EventType.End);

                    m_rmsav.currentNode.id = m_rmsav.debug;
                    m_rmsav.debug = -1;
                    startRootNode();
                    break;
            }
        }
        /// <summary>
        /// Returns 1 after advancing and 0 when the node has no out links. In the 0 case, status
        /// becomes 6 and currentNode is unchanged. When advancing, ev controls whether the node's
        /// Post option events run, while the OnEndNode event always runs.
        /// </summary>
        private int onEndNode(RootManagerDataNode nd, bool ev)
        {
            GameDatas.isLoaded = false;
            if (nd.outNode.Count > 0)
            {
                m_rmsav.status = 5;
                if (ev)
                {
                    eventCalls(nd, coreEventClassBase.EventType.Post);
                }

                m_nodeEvent.callFunction("OnEndNode", new object[] { m_rmsav, nd, coreEventClassBase.EventType.Post, string.Empty, -1 });

                // A pending out-link name in over replaces nextNode.id; GetNodeId gives 0 for an
                // unknown name. over is cleared so it applies to one transition only.
                if (!string.IsNullOrEmpty(m_rmsav.over))
                    m_rmsav.nextNode.id = nd.GetNodeId(m_rmsav.over);
                m_rmsav.over = string.Empty;
                // Copies file, id and count from nextNode, so a file change in nextNode switches
                // files as well.
                m_rmsav.currentNode.Set(m_rmsav.nextNode);
                return 1;
            }
            else
            {
                m_rmsav.status = 6;
                return 0;
            }
        }
        /// <summary>
        /// Only option entries containing '@' are run, split as function@argument. For example,
        /// "Foo@a;b" calls Foo with option "a;b". Each call receives the previous call's result as
        /// its last argument, starting at -1, and the method returns the last result, or -1 when no
        /// entry matched. Only the first two parts of a split are used.
        /// </summary>
        private int eventCalls(RootManagerDataNode nd, coreEventClassBase.EventType tp)
        {
            int rtn = -1;
            foreach (string s in nd.options)
            {
                if (s.IndexOf('@') != -1)
                {
                    string[] sary = s.Split('@');
                    rtn = m_nodeEvent.callFunction(sary[0], new object[] { m_rmsav, nd, tp, sary[1], rtn });
                }
            }

            return rtn;
        }
        //---- Scene遷移
        IEnumerator loadStart()
        {
            //シーンのロードを開始
            AsyncOperation async = SceneManager.LoadSceneAsync(m_rmsav.loadSceneName);

            // シーンのロードが終わってもシーンを切り替えない
            async.allowSceneActivation = false;

            //Sceneの読み込みが終わるまで進行度を表示し続ける
            while (async.progress < 0.9f)
            {
                // With activation held back, Unity reports progress only up to 0.9, so the loop
                // ends there and the bar fills to about 0.9 rather than 1.
                if (m_progressBar != null)
                    m_progressBar.fillAmount = async.progress;
                yield return new WaitForEndOfFrame();
            }

            //1秒待つ
            yield return new WaitForSeconds(1);

            //シーン遷移を許可
            async.allowSceneActivation = true;
            // The scene switches after activation is allowed; the one-second wait before it keeps
            // the bar visible.
            yield return null;
        }

        void Update()
        {
        }
        /// <summary>
        /// Records the current (file, id) pair as visited, once only; a repeat visit neither adds
        /// an entry nor raises count. addInit first restores the list if it is null.
        /// </summary>
        public void SetIsNode()
        {
            m_rmsav.addInit();
            RootManagerSaveSet.isNodeData d = m_rmsav.isNodes.Find(a => a.file == m_rmsav.currentNode.file && a.id == m_rmsav.currentNode.id);
            if (d == null)
            {
                m_rmsav.isNodes.Add(new RootManagerSaveSet.isNodeData(m_rmsav.currentNode));
            }
        }


        /// <summary>
        /// Looks a node up by name in the current node file; it depends on m_nodedatas having been
        /// set by a Start.
        /// </summary>
        public static int GetNodeNo(string s)
        {
            return m_nodedatas.findNodes(s);
        }

        /// <summary>
        /// Reloads the start scene, which handles currentNode as it stands.
        /// </summary>
        public static void startRootNode()
        {
            SceneManager.LoadScene("RootManagerStart");
        }
        /// <summary>
        /// -1 for n or an empty s keeps the current id or file. The start scene is reloaded only if
        /// at least one of them changed; with neither given, nothing happens.
        /// </summary>
        public static void startRootNode(int n, string s)
        { 
            if (n != -1)
            {
                GameDatas.Instance.rootManagerSave.currentNode.id = n;
            }
            if (!string.IsNullOrEmpty(s))
            {
                GameDatas.Instance.rootManagerSave.currentNode.file = s;
            }
            if (n != -1 || !string.IsNullOrEmpty(s))
            {
                SceneManager.LoadScene("RootManagerStart");
            }
        }
        /// <summary>
        /// Resolves the node name in the currently loaded file, so the name is looked up in the old
        /// file even when s names a new one.
        /// </summary>
        public static void startRootNode(string m, string s)
        {
            startRootNode(RootManager.GetNodeNo(m), s);
        }
        [System.ObsoleteAttribute("GoRootNodeに変更")]
        public static void goRootNode()
        {
            RootManager.GoRootNode();
        }
        [System.ObsoleteAttribute("GoRootNodeに変更")]
        public static void goRootNode(string s)
        {
            RootManager.GoRootNode(s);
        }
        [System.ObsoleteAttribute("GoRootNodeに変更")]
        public static void goRootNode(int n)
        {
            RootManager.GoRootNode(n);
        }
        /// <summary>
        /// Loads the end scene with nextNode and over left as they are.
        /// </summary>
        public static void GoRootNode()
        {
            SceneManager.LoadScene("RootManagerEnd");
        }
        /// <summary>
        /// The name is resolved against the node's out links when onEndNode runs; an unknown name
        /// leads to node 0.
        /// </summary>
        public static void GoRootNode(string s)
        {
            GameDatas.Instance.rootManagerSave.over = s;
            SceneManager.LoadScene("RootManagerEnd");
        }
        /// <summary>
        /// Sets the next id directly and clears over, which would otherwise replace this id during
        /// onEndNode.
        /// </summary>
        public static void GoRootNode(int n)
        {
            RootManagerSaveSet rmss = GameDatas.Instance.rootManagerSave;
            rmss.nextNode.id = n;
            rmss.over = string.Empty;
            SceneManager.LoadScene("RootManagerEnd");
        }
        /// <summary>
        /// Changes currentNode directly, with no end-of-node step; -1 or less keeps the id, and an
        /// empty s keeps the file.
        /// </summary>
        public static void GoToRootNode(int n, string s)
        {
            RootManagerSaveSet rmss = GameDatas.Instance.rootManagerSave;
            if (!string.IsNullOrEmpty(s)) rmss.currentNode.file = s;
            if (n > -1) rmss.currentNode.id = n;
            rmss.over = string.Empty;
            SceneManager.LoadScene("RootManagerStart");
        }
        /// <summary>
        /// Same change as GoToRootNode without loading a scene. The return value 3 makes
        /// StartProcessExec reload without advancing when an event handler returns it from a Pre
        /// event.
        /// </summary>
        public static int SetToRootNode(int n, string s)
        {
            RootManagerSaveSet rmss = GameDatas.Instance.rootManagerSave;
            if (!string.IsNullOrEmpty(s)) rmss.currentNode.file = s;
            if (n > -1) rmss.currentNode.id = n;
            rmss.over = string.Empty;
            return 3;
        }
        /// <summary>
        /// Only stores the out-link name; it takes effect at the next onEndNode.
        /// </summary>
        public static void nextRootNode(string s)
        {
            GameDatas.Instance.rootManagerSave.over = s;
        }
        /// <summary>
        /// Resets the position to node 0 of the system start file and sets status 2 before loading
        /// the title scene; it relies on the system data loaded by Start.
        /// </summary>
        public static void OnReturnTitle()
        {
            RootManagerSaveSet rmss = GameDatas.Instance.rootManagerSave;
            rmss.currentNode.Set(0, m_nodesystemdatas.startNode);
            rmss.status = 2;
            GameDatas.Instance.userData.OnReturnTitle();
            SceneManager.LoadScene(titleSceneName);
        }
    }
    [System.Serializable]
    public class RootManagerDataNode
    {
        public int id;
        public int group;
        public string Name;
        public List<OutNodes> outNode;
        public int saveTitle;
        public string Tags;
        public string sceneEvent;
        public string sceneName;
        public int sceneType;
        /// <summary>
        /// Entries of the form "function@argument" are run by eventCalls; entries without '@' are
        /// ignored.
        /// </summary>
        public List<string> options;
        public string sceneOption;
        public string nodeEvent;
        public bool loadImage;
        public string loadImageFile;
        public bool stopSound;
        /// <summary>
        /// StartProcessExec gives special handling to 7 (call into subFile), 6 (return from the sub
        /// file) and 3 (return to title); other values go through the normal scene path.
        /// </summary>
        public int nodeModeType;
        public bool skipScreen;
        public bool systemNode;
        public string memo;
        public string subFile;
        public RootManagerDataNode()
        {
            id = 0;
            group = 0;
            Name = string.Empty;
            outNode = new List<OutNodes>();
            saveTitle = 0;
            Tags = string.Empty;
            sceneEvent = string.Empty;
            sceneName = "-";
            sceneType = 0;
            options = new List<string>();
            sceneOption = string.Empty;
            nodeEvent = "-";
            loadImage = false;
            loadImageFile = string.Empty;
            stopSound = true;
            nodeModeType = 0;
            skipScreen = false;
            systemNode = false;
            memo = string.Empty;
            subFile = string.Empty;
        }
        public RootManagerDataNode(int i)
        {
            id = i;
            group = 0;
            Name = string.Empty;
            outNode = new List<OutNodes>();
            saveTitle = 0;
            Tags = string.Empty;
            sceneEvent = string.Empty;
            sceneName = string.Empty;
            sceneType = 0;
            options = new List<string>();
            sceneOption = string.Empty;
            nodeEvent = string.Empty;
            loadImage = false;
            loadImageFile = string.Empty;
            stopSound = true;
            nodeModeType = 0;
            skipScreen = false;
            systemNode = false;
            memo = string.Empty;
            subFile = string.Empty;
        }
        /// <summary>
        /// Deep copy: setData builds new lists, so the copy and the source do not share out links
        /// or options.
        /// </summary>
        public RootManagerDataNode(RootManagerDataNode d)
        {
            id = d.id;
            setData(d);
        }
        /// <summary>
        /// Returns 0, not -1, when no out link has the name, so an unknown name leads to node 0.
        /// For example, with links ("yes",12) and ("no",15), "no" gives 15 and "maybe" gives 0.
        /// </summary>
        public int GetNodeId(string name)
        {
            int rtn = outNode.FindIndex(a => a.name == name);
            if (rtn != -1)
                return outNode[rtn].id;
            return 0;
        }
        /// <summary>
        /// Copies every field except id; OutNodes entries are copied through their copy
        /// constructor.
        /// </summary>
        public void setData(RootManagerDataNode d)
        {
            group = d.group;
            Name = d.Name;
            outNode = new List<OutNodes>();
            foreach(var on in d.outNode)
            {
                outNode.Add(new OutNodes(on));
            }
            saveTitle = d.saveTitle;
            Tags = d.Tags;
            sceneEvent = d.sceneEvent;
            sceneName = d.sceneName;
            sceneType = d.sceneType;
            options = new List<string>();
            foreach(string s in d.options)
            {
                options.Add(s);
            }
            sceneOption = d.sceneOption;
            nodeEvent = d.nodeEvent;
            loadImage = d.loadImage;
            loadImageFile = d.loadImageFile;
            stopSound = d.stopSound;
            nodeModeType = d.nodeModeType;
            skipScreen = d.skipScreen;
            systemNode = d.systemNode;
            memo = d.memo;
            subFile = d.subFile;
        }
    }
    /// <summary>
    /// Base for node and scene event handlers. callFunction expects the array built by eventCalls,
    /// onEndNode and the scene-type call: save set, node, event type, option string, previous
    /// result. It stores these for execFunction and the handlers.
    /// </summary>
    public class RootManagerEvent : coreEventClassBase
    {
        protected RootManagerSaveSet m_savenode;
        protected RootManagerDataNode m_node;
        protected coreEventClassBase.EventType m_type;
        protected string[] m_option;
        protected int m_prevReturn;
        public override int callFunction(string name, object[] arg, object[] option = null)
        {
            m_savenode = (RootManagerSaveSet)arg[0];
            m_node = (RootManagerDataNode)arg[1];
            m_type = (coreEventClassBase.EventType)arg[2];
            m_prevReturn = (int)arg[4];

            // The option string is split on ';' into fixed ten slots, so it must have at most ten
            // parts; unused slots and a null option leave null entries.
            m_option = new string[10];
            if (arg[3] != null)
            {
                string[] sry = ((string)arg[3]).Split(';');
                for (int i = 0; i < sry.Length; i++)
                {
                    m_option[i] = sry[i];
                }
            }

            return execFunction(name, option);
        }
        /// <summary>
        /// Returns -1 when no callFunction has yet stored a save set and node; otherwise it sets
        /// the next node by out-link name and returns 0.
        /// </summary>
        public int SetGoNode(string name)
        {
            if (m_savenode != null && m_node != null)
            {
                m_savenode.nextNode.id = m_node.GetNodeId(name);
                return 0;
            }
            else
                return -1;
        }
    }

}
