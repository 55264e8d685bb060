using UnityEngine;
using UnityEngine.UI;

public class MissionSelectHandler : ComponentsBase{

    [SerializeField]Image m_image;
    [SerializeField]Text m_text;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void DrawList(string s, string t){
        // s is a Resources-folder path without extension; no match gives a null sprite.
        m_image.sprite = Resources.Load<Sprite>(s);
        m_text.text = t;
    }
}
