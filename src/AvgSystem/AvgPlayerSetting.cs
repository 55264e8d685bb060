/*
 * Moves the playback position kept by the scene's AvgDataModel. Start finds that model once.
 * setNum and setNext both use it, so they need Start to have run and an AvgDataModel to exist in
 * the scene.
 */
using UnityEngine;


namespace AvgSystem
{
    public class AvgPlayerSetting : MonoBehaviour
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

            // This keeps the index in 0..indexMax-1. With indexMax 10 and indexNum 8, setNum(5)
            // gives 9, and setNum(-20) gives 0.
            if (num > avgDataModel.controlData.indexMax - 1)
            {
                num = avgDataModel.controlData.indexMax - 1;
            }
            if (num < 0)
            {
                num = 0;
            }

            avgDataModel.controlData.indexNum = num;

            avgDataModel.cutsNext();
        }

        public void setNext()
        {
            avgDataModel.onNexts();
        }
    }
}
