/*
 * Pushes a TextResource string into the fix template of a valueControl on the same GameObject at
 * Start. With _replace on, each occurrence of the name key inside fix is replaced by the looked-up
 * text; otherwise fix is overwritten whole.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Expander/TextValueExpander")]
    [DisallowMultipleComponent]
    public class TextValueExpander : MonoBehaviour
    {
        [SerializeField]
        private string _file;
        public string TextExpanderFile
        {
            get { return _file; }
            set { _file = value; }
        }
        [SerializeField]
        private string _name;
        public string TextExpanderName
        {
            get { return _name; }
            set { _name = value; }
        }

        [SerializeField]
        private bool _replace = true;

        // Use this for initialization
        void Start()
        {
            SetText(TextResource.Get(_file,_name,false));
        }

        public void SetText(string tx)
        {
            valueControl value = GetComponent<valueControl>();
            // Without a valueControl nothing happens, and because fix's setter does not redraw,
            // the new template shows only at the next drawValue.
            if (value)
            {
                if (_replace)
                {
                    value.fix = value.fix.Replace(_name, tx);
                }
                else
                {
                    value.fix = tx;
                }
            }
        }
    }
}
