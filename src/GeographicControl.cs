/*
 * Fills one row with an icon, a name and a number, and shows either the icon or the name depending
 * on the display language.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
public class GeographicControl : MonoBehaviour {
	public Image image;
	public Text text;
	public Text value;
	void Start () {
	
	}
	
	public void Set( Sprite icon , string name , int val , string color ) {
		this.image.sprite	= icon;
		// color goes into a rich-text tag, e.g. "red", "Iron", 12 gives "<color=red>Iron</color>"
		// and "<color=red>12</color>".
		this.text.text		= string.Format( "<color={0}>{1}</color>" , color , name);
		this.value.text		= string.Format( "<color={0}>{1}</color>" , color , val.ToString() );
    }
    public void View() {
        // Modes other than "us", "jp" and "cn" leave both enabled flags as they were; value is
        // never hidden.
        switch( TextResource.mode ) {
            case "us":
                this.image.enabled  = true;
                this.text.enabled   = false;
                break;
            case "jp":
            case "cn":
                this.image.enabled  = false;
                this.text.enabled   = true;
                break;
        }
    }
}
