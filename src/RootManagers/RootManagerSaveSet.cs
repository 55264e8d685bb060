/*
 * Holds the node-graph position saved in GameDatas: the current and next node as (file, id) pairs,
 * a last-in-first-out stack of return points for sub-file calls, the visited-node list, the
 * status, and the names shown for a save. RootManager reads and writes these between scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RootManagers
{
    [System.Serializable]
    public class RootManagerSaveSet
    {
        public string NodeName;
        public int loadmode;
        /// <summary>0:未設定(初回)　1:ロード待ち　2:シーン開始(フェードイン)　3:ロード開始(フェードアウト)　4:シーン途中ロード待ち時　99:デバッグモード</summary>
        public int status;
        /// <summary>
        /// A node reference: file, id and count. Set(int, string) resets count to 0, while
        /// Set(isNodeData) copies it.
        /// </summary>
        [System.Serializable]
        public class isNodeData
        {
            public string file;
            public int id;
            public int count;
            public isNodeData()
            {
                Reset();
            }
            public isNodeData(isNodeData d)
            {
                Set(d);
            }
            public isNodeData(int i, string f)
            {
                Set(i, f);

            }
            /// <summary>
            /// Id -1 marks "no node"; nextNode starts in this state.
            /// </summary>
            public void Reset()
            {
                file = string.Empty;
                id = -1;
                count = 0;
            }
            public void Set(isNodeData d)
            {
                file = d.file;
                id = d.id;
                count = d.count;
            }
            public void Set(int i, string f)
            {
                file = f;
                id = i;
                count = 0;
            }
        }
        public string loadSceneName;
        public string SaveName;
        public string SaveSubName;
        /// <summary>
        /// Pending out-link name; onEndNode resolves it against the finished node and then clears
        /// it.
        /// </summary>
        public string over;
        public int snapNode;
        /// <summary>
        /// Target node id for mode 99; -1 means no debug jump is pending.
        /// </summary>
        public int debug;
        public List<isNodeData> isNodes;
        public isNodeData currentNode;
        public isNodeData nextNode;
        public List<isNodeData> stackList;
        public RootManagerSaveSet()
        {
            NodeName = string.Empty;
            loadmode = 0;
            status = 0;
            loadSceneName = string.Empty;
            SaveName = string.Empty;
            SaveSubName = string.Empty;
            over = string.Empty;
            snapNode = -1;
            debug = -1;
            isNodes = new List<isNodeData>();
            currentNode = new isNodeData(0, string.Empty);
            nextNode = new isNodeData(-1, string.Empty);
            stackList = new List<isNodeData>();
        }
        /// <summary>
        /// Recreates the visited list when it is null, as can happen if a deserializer leaves the
        /// field unset.
        /// </summary>
        public void addInit()
        {
            if (isNodes == null)
            {
                isNodes = new List<isNodeData>();
            }
        }
        [OnDeserializing]
        internal void OnDeserializingMethod(StreamingContext context)
        {
        }
    }
}
