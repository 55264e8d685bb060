/*
 * Holds everything one scenario cut needs to display: the 3D and character images, camera,
 * lighting, message window, audio, animation, choices, effects, and where to jump next. The
 * parameterless constructor builds an empty cut with most sub-objects allocated, but leaves
 * bg3dimage, window and preEvent null, so code reading them must check first. The copy constructor
 * makes a deep copy. It drops image entries that are null or have no image name, and it copies
 * window, effect, preEvent and anime only when the source has them. clearJump and clearMove reset
 * the jump and motion parts of an existing cut in place.
 */
using System;
using System.Collections.Generic;
using Ionic.Zlib;

/**
 * avgViewControlData.cs
 * シナリオデータ 構造体
 */

// 1カット分のシナリオデータ
[Serializable]
public class avgViewControlData{
	/// <summary>
	/// Left null by the parameterless constructor, and by the copy constructor when the source has
	/// none.
	/// </summary>
	public avgViewImageData  bg3dimage;		// 3D画像

	public List<avgViewImageData>	mainimage;		// 立ち絵画像（会話主格）
	public List<avgViewImageData>	subimage;		// 立ち絵画像（会話副格）
	public List<avgViewImageData>	bgimage;		// 背景キャラクター画像

	public avgViewImageData  	camrrapos;			// カメラ座標

	public int followCamera;                        // 指定カメラ追従


	public avgViewLightData lights;					// ライティング情報

	public bool window_enable;						// メッセージウィンドウ表示
	public avgViewTextData window;					// メッセージウィンドウ	

	public avgViewAudioData		audio;				// 音情報

	public bool anime_enable;		                // アニメーション有無
	public avgViewAnimeData		anime;				// 3D画像アニメーション

	public bool select_enable;
    public List<avgViewSelectData>	select;				// 選択肢テキスト情報

	public avgViewEffectsData effect;               // エフェクト演出
    
	public string labelname;						// ラベル名（シナリオ分岐先）
	public string jumpfile;							// ジャンプファイル名
	public string jumplabel;						// ジャンプラベル名
	public string jumpOtption;						// ジャンプ前オプション

	public avgViewCallbackEventData preEvent;		// コールバック情報

	public float preWait;							// ジャンプ前ウェイト
	public float postWait;							// ジャンプ後ウェイト

    public bool controlCut;                         // フレーム操作カット
    public string fileTag;							// ファイルタグ
    public string cutTag;							// カットタグ
    public string subTitle;							// サブタイトル
    
    public int controlCall;							// コールバック識別子
    public int cutLine;                             // スクリプト行

    // コンストラクタ
	public avgViewControlData(){
        bg3dimage = null;

		mainimage = new List<avgViewImageData>();
		subimage = new List<avgViewImageData>();
		bgimage = new List<avgViewImageData>();

        camrrapos = new avgViewImageData();

		followCamera = 0;	// 追従禁止

        lights = new avgViewLightData();
		window_enable = false;
        window = null;		

        effect = new avgViewEffectsData();
		
		// clearJump supplies the initial jump strings, waits and preEvent, so those fields need no
		// separate setup here. This call binds to this class's version even when a subclass hides
		// it with new.
		clearJump ();

        audio = new avgViewAudioData();
		
        anime_enable = false;
        anime = new avgViewAnimeData();		

		select_enable = false;
        select = new List<avgViewSelectData>();

        fileTag = string.Empty;
        cutTag = string.Empty;
        subTitle = string.Empty;
        
        controlCut = false;
        controlCall = 0;
        cutLine = 0;
        
	}

	// コピーコンストラクタ
	public avgViewControlData(avgViewControlData d){
		// When the source has no 3D image, the field keeps its default of null rather than getting
		// an empty object.
		if (d.bg3dimage != null) {
			bg3dimage = new avgViewImageData (d.bg3dimage); 
		}
	
		bgimage = new List<avgViewImageData>();
		foreach(avgViewImageData img in d.bgimage){
			// Entries that are null or have an empty image name are dropped, so the copy can be
			// shorter than the source; for example, three entries with one unnamed give two.
			if (img != null && !string.IsNullOrEmpty(img.image) ){
				bgimage.Add(new avgViewImageData(img));
			}
		}

		mainimage = new List<avgViewImageData>();
		foreach(avgViewImageData img in d.mainimage){
			if (img != null && !string.IsNullOrEmpty(img.image) ){
				mainimage.Add(new avgViewImageData(img));
			}
		}
		
		subimage = new List<avgViewImageData>();
		foreach(avgViewImageData img in d.subimage){
			if (img != null && !string.IsNullOrEmpty(img.image)){
				subimage.Add(new avgViewImageData(img));
			}
		}
		
		// The camera, lights and audio are copied without a null check, while window, effect,
		// preEvent and anime stay null when the source lacks them.
		camrrapos = new avgViewImageData (d.camrrapos);
		
		followCamera = d.followCamera;

        lights = new avgViewLightData(d.lights);
		window_enable = d.window_enable;

        if (d.window != null) {
            window = new avgViewTextData(d.window);
        }

        if (d.effect != null) {
            effect = new avgViewEffectsData(d.effect);
        }

        
		labelname = d.labelname;
		jumpfile = d.jumpfile;
		jumplabel = d.jumplabel;
		jumpOtption = d.jumpOtption;
		
		preWait = d.preWait;
		postWait = d.postWait;               

        if (d.preEvent != null)
        {
            preEvent = new avgViewCallbackEventData(d.preEvent);
		}

        audio = new avgViewAudioData (d.audio);
		
		anime_enable = false;
        if (d.anime != null) { 
            anime = new avgViewAnimeData(d.anime); 
        }
		
		select_enable = d.select_enable;
		select = new List<avgViewSelectData>();
		// Each choice goes through avgViewSelectData's copy constructor into a new list rather
		// than the source list being shared.
		for(int i=0; i < d.select.Count; i++){
			select.Add(new avgViewSelectData (d.select[i]));	
		}
        
        fileTag = d.fileTag;
        cutTag = d.cutTag;
        subTitle = d.subTitle;
        
        controlCut = d.controlCut;
        
        controlCall = d.controlCall;
        cutLine = d.cutLine;
	}
	
	// 次へ進むジャンブ情報
	public void clearJump() {
		// Resets the branch label, jump file, jump label and option to empty, both waits to zero,
		// and drops the callback event, leaving the cut with no pending jump.
		labelname = string.Empty;
        jumpfile = string.Empty;
        jumplabel = string.Empty;
        jumpOtption = string.Empty;		
		preWait = 0.0f;
		postWait = 0.0f;
        preEvent = null;
	}
    
    // 画像移動情報削除
    public void clearMove() {
        // 立ち絵
        for (int i = 0; i < mainimage.Count; i++) {
            // Each non-null image in the main, sub and background lists is told to clear its own
            // motion data, then the camera is. Null slots are skipped, but camrrapos is called
            // directly, so it must be set.
            if (mainimage[i] != null) {
                mainimage[i].clearMove();
            }
        }
        // 副格
        for (int i = 0; i < subimage.Count; i++) {
            if (subimage[i] != null) {
                subimage[i].clearMove();
            }
        }
        // 背景
        for (int i = 0; i < bgimage.Count; i++) {
            if (bgimage[i] != null) {
                bgimage[i].clearMove();
            }
        }
        // カメラ
        camrrapos.clearMove();
    }
    
}
