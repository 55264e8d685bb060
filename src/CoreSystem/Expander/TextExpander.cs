/*
 * Fills a legacy Text or TMP_Text on the same GameObject with a string looked up in TextResource
 * by its file and name keys. It can also swap fonts and copy text between the lookup key and the
 * label. On Start, a coroutine waits frame by frame until TextResource reports loaded, then writes
 * the result through SetText. SetText and GetText prefer Text over TMP_Text when both are present.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Expander/TextExpander")]
    [DisallowMultipleComponent]
    public class TextExpander : MonoBehaviour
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
        private bool _split = false;

        private bool _setdata = false;

        // Use this for initialization
        void Start()
        {
            // Without both keys there is nothing to look up, so no coroutine starts and the label
            // keeps its authored text.
            if (!string.IsNullOrEmpty(_file) && !string.IsNullOrEmpty(_name))
            {
                StartCoroutine(SetTextSync());
            }
        }

        private IEnumerator SetTextSync()
        {
            // Polling lets this component start before the text table has finished loading.
            while (!TextResource.isLoaded)
            {
                yield return 0;
            }
            string txt = TextResource.Get(_file, _name, _split);
            
            // An empty lookup result leaves the label as it was instead of blanking it.
            if (!string.IsNullOrEmpty(txt))
            {
                SetText(txt);
            }
        }

        public void FontReplace()
        {
            // The family follows TextResource.mode, and the weight is kept by checking the current
            // font name for "Bold"; for example, a font named "X-Bold" in mode "cn" becomes
            // Fonts/NotoSansSC-Bold.
            if (TextResource.mode == "cn")
            {
                Text txt = GetComponent<Text>();
                if (txt.font.name.Contains("Bold"))
                {
                    txt.font = Resources.Load<Font>("Fonts/NotoSansSC-Bold");
                }
                else
                {
                    txt.font = Resources.Load<Font>("Fonts/NotoSansSC-Regular");
                }
            }
            else
            {
                Text txt = GetComponent<Text>();
                if (txt.font.name.Contains("Bold"))
                {
                    txt.font = Resources.Load<Font>("Fonts/NotoSansJP-Bold");
                }
                else
                {
                    txt.font = Resources.Load<Font>("Fonts/NotoSansJP-Regular");
                }
            }
        }

        public void NameToText()
        {
            // Shows the lookup key itself, not the string it refers to.
            SetText(_name);
        }

        public void NameToText( string jn )
        {
            // Unlike the Start path, the result is written even when it is empty.
            string txt = TextResource.GetLoadCsv(jn,_file, _name, _split);
            SetText(txt);
        }

        public void TextToName()
        {
            // Reverse of NameToText: whatever the label shows becomes the new lookup key.
            _name = GetText();
        }

        public void SetText( string tx )
        {
            var text = GetComponent<Text>();
            var tmpro = GetComponent<TMP_Text>();

            if (text)
            {
                text.text = tx;
            }
            else if (tmpro)
            {
                tmpro.text = tx;
            }
        }

        public string GetText()
        {
            string tx = string.Empty;
            var text = GetComponent<Text>();
            var tmpro = GetComponent<TMP_Text>();
            
            if (text) { tx = text.text; }
            else if (tmpro) { tx = tmpro.text; }
            // Returns an empty string when the GameObject has neither component.
            return tx;
        }

        public void GetCsvText(string lg)
        {
            Text tx = GetComponent<Text>();
            TMP_Text tmpro = GetComponent<TMP_Text>();

            if (tx)
            {
                tx.text = TextResource.Get(lg, _file, _name, _split);
            }
            else if (tmpro)
            {
                tmpro.text = TextResource.Get(lg, _file, _name, _split);
            }
        }
    }
}
