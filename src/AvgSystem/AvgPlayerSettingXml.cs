/*
 * Steps or advances the playback of the AvgDataModel that Start finds in the scene, with the index
 * kept in range before cutsNext is called. clearLog works through the global GameDatas instance
 * instead, so it does not need Start to have run.
 */
using UnityEngine;

namespace AvgSystem
{
    public class AvgPlayerSettingXml : MonoBehaviour
    {
        [SerializeField]
        string m_filename;

        [SerializeField]
        string m_jumplabel;

        [SerializeField]
        int m_indexNum;

        public int viewIndexNum;
        public int viewIndexMax;
        public int viewIndexLine;

        AvgDataModel avgDataModel;

        public bool stopSnap;

        public bool r18mode;

        int m_setIndexNum = -1;

        void Awake()
        {
        }

        // Start is called before the first frame update
        void Start()
        {
            avgDataModel = FindObjectOfType<AvgDataModel>();

        }

        // Update is called once per frame
        void Update()
        {
        }

        public void setNum(int n)
        {
            int num = avgDataModel.controlData.indexNum + n;

            // If indexMax is 0, the upper bound becomes -1 and num first drops to -1. The next
            // check then raises it to 0.
            if (num > avgDataModel.controlData.indexMax - 1) {
                num = avgDataModel.controlData.indexMax - 1;
            }
            if (num < 0) {
                num = 0;
            }

            avgDataModel.controlData.indexNum = num;

            avgDataModel.cutsNext();
        }

        public void setNext()
        {
            avgDataModel.onNexts();
        }

        public void clearLog()
        {
            // This clears the read log stored in the shared system data, not anything held by
            // avgDataModel.
            GameDatas.Instance.systemData.avgDataControl.ClearReadLog();
        }
    }
}
