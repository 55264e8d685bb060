/*
 * Variant of the cut data that keeps every optional sub-object allocated, so code working on it
 * can read and edit fields without null checks. Its parameterless and copy constructors fill in
 * empty objects where the base would leave null, replacing what the implicit base constructor set.
 * Optimization goes the other way and produces a lean base-class cut for saving. That cut keeps
 * only enabled images and the optional parts that are enabled or non-empty. Its clearJump hides
 * the base one and keeps preEvent as an empty object instead of null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * avgViewControlDataLoad.cs
 * シナリオデータ構造体
 * Unityでの利用のために継承先で初期化
 */

// 1カット分のシナリオデータ
[Serializable]
public class avgViewControlDataLoad : avgViewControlData {

    // コンストラクタ
	public avgViewControlDataLoad(){
        // The implicit base constructor has already run, so these assignments replace its null
        // bg3dimage, window and preEvent with empty objects and give fresh lists and sub-objects.
        bg3dimage = new avgViewImageData ();
        
        bgimage = new List<avgViewImageData>();
		mainimage = new List<avgViewImageData>();
		subimage = new List<avgViewImageData>();

        window = new avgViewTextData ();
        
        effect = new avgViewEffectsData();

        preEvent = new avgViewCallbackEventData ();
		
        anime = new avgViewAnimeData ();		
        select = new List<avgViewSelectData>();

        fileTag = string.Empty;
        cutTag = string.Empty;
        subTitle = string.Empty;
        
        controlCut = false;
        controlCall = 0;
        cutLine = 0;
	}

	// コピーコンストラクタ
	public avgViewControlDataLoad(avgViewControlData d){
        // An absent source 3D image becomes an empty one here, unlike in the base copy, so
        // bg3dimage is never null afterwards.
        if (d.bg3dimage != null) {
            bg3dimage = new avgViewImageData(d.bg3dimage);
        } else {
            bg3dimage = new avgViewImageData();
        }
		
		bgimage = new List<avgViewImageData>();
		foreach(avgViewImageData img in d.bgimage){
			// Same filter as the base copy: null entries and entries without an image name are
			// dropped.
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
		
		camrrapos = new avgViewImageData (d.camrrapos);
		
		followCamera = d.followCamera;

        lights = new avgViewLightData(d.lights);
		window_enable = d.window_enable;
		
        // window, effect and anime are passed to their copy constructors without checking the
        // source, and anime_enable is carried over from the source.
        window = new avgViewTextData (d.window);
		
		effect = new avgViewEffectsData(d.effect);
        
		labelname = d.labelname;
		jumpfile = d.jumpfile;
		jumplabel = d.jumplabel;
		jumpOtption = d.jumpOtption;
		
		preWait = d.preWait;
		postWait = d.postWait;
        
        // A null source event leaves preEvent null, the value the implicit base constructor set
        // through the base clearJump. Unlike the parameterless constructor, this path does not
        // allocate an empty one.
        if (d.preEvent != null) {
            preEvent = new avgViewCallbackEventData(d.preEvent);
        }
		
		audio = new avgViewAudioData (d.audio);
		
		anime_enable = d.anime_enable;
        anime = new avgViewAnimeData (d.anime);
		
		select_enable = d.select_enable;
		select = new List<avgViewSelectData>();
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
    
    
    // セーブファイル用に最適化
    public avgViewControlData Optimization() {
        // The base constructor fills newData with defaults, so any part skipped below stays at
        // them: bg3dimage, window and preEvent null, anime a fresh default object, and the lists
        // empty.
        avgViewControlData newData = new avgViewControlData();

        // 背景3D
        if (!string.IsNullOrEmpty(bg3dimage.image)) {
            newData.bg3dimage = new avgViewImageData(bg3dimage);
        }

        // 背景
        foreach (avgViewImageData img in bgimage) {
            if (img == null) continue;
            // Images are filtered on enable rather than on image name as in the copy constructors,
            // so a disabled image is dropped even when it names a file.
            if (!img.enable) continue;
            newData.bgimage.Add(new avgViewImageData(img));
        }

        // 立ち絵
        foreach (avgViewImageData img in mainimage) {
            if (img == null) continue;
            if (!img.enable) continue;
            newData.mainimage.Add(new avgViewImageData(img));
        }
        
        // 副格
        foreach (avgViewImageData img in subimage) {
            if (img == null) continue;
            if (!img.enable) continue;
            newData.subimage.Add(new avgViewImageData(img));
        }

        // カメラ
        newData.camrrapos = new avgViewImageData(camrrapos);

        // カメラ追従
        newData.followCamera = followCamera;

        // ライティング情報
        newData.lights = new avgViewLightData(lights);

        // メッセージウィンドウ表示
        newData.window_enable = window_enable;
        // The window is saved only when shown; with window_enable false, the saved cut has
        // window_enable false and window null.
        if (window_enable) {
            newData.window = new avgViewTextData(window);
        }

        // エフェクト演出
        newData.effect = new avgViewEffectsData(effect);
        
        // ジャンプ情報
        newData.labelname = labelname;
        newData.jumpfile = jumpfile;
        newData.jumplabel = jumplabel;
        newData.jumpOtption = jumpOtption;

        // ウェイト
        newData.preWait = preWait;
        newData.postWait = postWait;

        // A callback with an empty func is not saved, so the saved preEvent stays null.
        if (preEvent != null && !string.IsNullOrEmpty(preEvent.func)) {
            newData.preEvent = new avgViewCallbackEventData(preEvent);
        }

        // オーディオ
        newData.audio = new avgViewAudioData(audio);

        // アニメーション
        newData.anime_enable = anime_enable;
        if (anime_enable) {
            newData.anime = new avgViewAnimeData(anime);
        }

        // 選択肢
        newData.select_enable = select_enable;
        // Choices are written only when enabled; otherwise the saved list stays empty even if this
        // cut holds choices.
        if (select_enable) {
            for (int i = 0; i < select.Count; i++) {
                newData.select.Add(new avgViewSelectData(select[i]));
            }
        }

        newData.fileTag = fileTag;
        newData.cutTag = cutTag;
        newData.subTitle = subTitle;

        newData.controlCut = controlCut;

        newData.controlCall = controlCall;
        newData.cutLine = cutLine;

        return newData;
    }
    
    // 次へ進むジャンブ情報
	new public void clearJump() {
		// Because this is declared with new rather than as an override, calls through an
		// avgViewControlData reference run the base version, which sets preEvent to null; this
		// includes the call in the base constructor.
		labelname = string.Empty;
        jumpfile = string.Empty;
        jumplabel = string.Empty;
        jumpOtption = string.Empty;		
		preWait = 0.0f;
		postWait = 0.0f;
        // An empty event keeps preEvent non-null, matching this class's parameterless constructor.
        preEvent = new avgViewCallbackEventData();
	}
}
