using UnityEngine;


namespace AvgSystem
{
    /// <summary>
    /// Inspector-only settings (script file name, jump label and index) with no behaviour of their
    /// own.
    /// </summary>
    public class AvgPlayerSetting2 : MonoBehaviour
    {
        [SerializeField]
        string m_filename;

        [SerializeField]
        string m_jumplabel;

        [SerializeField]
        int m_indexNum;

        void Awake()
        {
        }

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
