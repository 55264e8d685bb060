/*
 * Test button that fills a textViewControl with two hand-built pages or with pages from a CSV
 * file, then shows them with no completion callback.
 */
using UnityEngine;

public class testbt2 : MonoBehaviour {
	[SerializeField]
	private textViewControl	textview;
	public string	filename;
	public string	idname;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void onTestbt()
	{
		textview.clearViewData();
		{
			textViewControlData	a = new textViewControlData();
			// Each ';' becomes a line break in textViewControl, so this shows three lines followed
			// by a trailing empty one.
			a.text = "テストメッセージ;見たいな感じですよ;あああああいいいいいうううううえええええおおおおおあああああいいいいい;";
			a.image[0].image = "advChars/cn03_111";
			a.image[0].pos.x = 100f;
			a.image[0].posover = true;
			a.image[1].image = "advChars/cn07_a110";
			textview.setViewData(a);

			a = new textViewControlData();
			a.text = "テストメッセージ２２２;あああああいいいいい;うううううえええええ;おおおおおあああああいいいいい;";
			a.image[0].image = "advChars/cn08_130";
			a.image[0].pos.x = 0f;
			// Only x is halved; scale.y keeps its default of 1, and posover makes pos, scale and
			// rot apply.
			a.image[0].scale.x = 0.5f;
			a.image[0].rot = 45f;
			a.image[0].posover = true;
			a.image[1].image = "advChars/cn09_110";
			textview.setViewData(a);
		}
		textview.showTextData(null);
	}
	public void onTestbt2()
	{
		// CSVファイルから設定
		textview.clearViewData();

		textview.setViewDataFile(filename, idname);

		textview.showTextData(null);
	}
}
