/*
 * Builds a picker of scenario scripts. Start creates one button per .bytes file found under
 * streamingAssets/scenario and names each button and its label after the file name without its
 * extension. The handlers store the chosen name and a start index of zero in the shared
 * avgDataUser. OnAvg then loads the avgViews scene, OnAvgRoot asks RootManager for its "next"
 * node, and OnDebugMain goes "back".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

using System.IO;

using AvgSystem;
using RootManagers;

public class AvgCheckControl : MonoBehaviour {

    public GameObject btn;


	// Use this for initialization
	void Start () {
	
        string[] files = System.IO.Directory.GetFiles(Application.streamingAssetsPath + "/scenario", "*.bytes", System.IO.SearchOption.AllDirectories);
    
        foreach(var fileName in files){
            var str = Path.GetFileNameWithoutExtension(fileName);
            var obj = GameObject.Instantiate(btn);

            obj.transform.parent = GameObject.Find("Canvas/Panel").transform;
            obj.name = str;
            obj.transform.Find("Text").transform.GetComponent<Text>().text = str;
        
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}


    public void OnAvg(BaseEventData eventData){
        
		var avgData = GameDatas.Instance.avgDataUser;

        // The clicked button's object name is the scenario file name set in Start.
        avgData.filename = eventData.selectedObject.name;
		avgData.indexNum = 0;
        
        SceneManager.LoadScene("avgViews");
				


    }

    public void OnAvgRoot(BaseEventData eventData){
        
        var avgData = GameDatas.Instance.avgDataUser;

        avgData.filename = eventData.selectedObject.name;
        avgData.indexNum = 0;

        RootManager.GoRootNode("next");
		
    }

    public void OnDebugMain(){
		
        RootManager.GoRootNode("back");
		
    }
}
