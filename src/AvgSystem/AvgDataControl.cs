/*
 * Sets up the adventure stage when the component wakes, and holds the skip and auto state that
 * other code reads through static members. Awake covers the screen with the fixed overlay, clears
 * the background, character, camera and UI handlers, hides the window, then hands itself to the
 * data model. StartAvg later applies the window alpha from the model's options and tells the model
 * to begin. The skip state lives in static fields, so every instance shares one value.
 */
using UnityEngine.UI;
using UnityEngine;

namespace AvgSystem
{
	public class AvgDataControl : ComponentsBase
	{
		// スクリプトコントローラ
		public enum StageStatus
		{
			start,
			clickWaits,
			execViewTxt,
			execViewSelector,
			execAnimePlay,
			execMovePlay,
			execTransScene,
			snapScreen,
			automodeTimeout,
			setViewDataInitExec,	//setViewDataを実行
			setViewDataExec,
			sceneSkip,				// 場面スキップ
			clickSkip,				// skipキー入力チェック
			autoWaits,				// オートモード待ち
		}

		public enum skipModeControlStatus
		{
			stndby,
			auto, skip, stop,
			exec,
		}

		public enum skipModeStatus
		{
			stndby,
			start,
			starting,
			auting,
			skiping,
			stop,
			stoping,
			init		// 初期化に強制的に変更
		}

		public static StageStatus stageStatus;
		public StageStatus v_stageStatus;

		public AvgOptionDataSet options;

		[SetComponent("BackStageHandler")]
		public AvgBackStageHandler BackStage;
		[SetComponent("CharsStageHandler")]
		public AvgCharsStageHandler CharsStage;
		[SetComponent("MainCameraHandler")]
		public AvgMainCameraHandler MainCamera;
		[SetComponent("UiControl")]
		public AvgUiControl avgUiBase;

		/// <summary>
		/// Static, shared by every instance; the v_ fields below are separate per-instance fields
		/// and are not written by the code here.
		/// </summary>
		public static bool skipMode;
		static skipModeStatus _skipModes;
		public static skipModeStatus skipModes {
			get {
				return _skipModes;
			}
		}
		public static bool isSkipModes {
			get {
				return _skipModes == skipModeStatus.skiping;
			}
		}
		public static bool isAutoModes {
			get {
				return _skipModes == skipModeStatus.auting;
			}
		}
		public static bool TestSkipModes( skipModeStatus s )
		{
			return _skipModes == s;
		}
		/// <summary>
		/// Plain setter with no checks; the isSkipModes and isAutoModes properties above are true
		/// only for the skiping and auting values.
		/// </summary>
		public static void SetSkipModes( skipModeStatus s )
		{
			_skipModes = s;
		}
		public static bool skipModeControls;
		public static bool autoModeControls;

		public static bool sceneRecollectionMode;

		public bool v_skipMode;
		public skipModeStatus v_skipModes;
		public skipModeControlStatus v_autoMode;
		public bool v_sceneRecollectionMode;

		[SetComponent( "avgPlayer" )]
		public AvgDataModel avgDataModel;
		public override void ResetControlComponents()
		{
			SetControlComponents();
		}

		public override void SetControlComponents()
		{
		}

		private void Awake()
		{
			// The overlay is made opaque black and enabled first, so the stage stays covered while
			// the handlers below are cleared.
			avgUiBase.CanvasFixEffect.color = new Color( 0f, 0f, 0f, 1f );
			avgUiBase.CanvasFixEffect.enabled = true;


			BackStage.SetClear();
			CharsStage.SetClear();
			MainCamera.SetClear();
			avgUiBase.SetClear();
			avgUiBase.NoneWaits();
			avgUiBase.windowHide();
			// The model receives this control only after every handler has been cleared.
			avgDataModel.SetControl( this );
		}
		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		/// <summary>
		/// Overwrites every pixel with black; Apply is needed for the change to reach the GPU copy,
		/// and GetPixels needs a readable texture.
		/// </summary>
		public void FillColor(Texture2D t)
		{
			Color[] a = t.GetPixels();
			for (int i = 0; i < a.Length; i++)
				a[i] = Color.black;
			t.SetPixels(a);
			t.Apply();
		}
		public void StartAvg()
		{
			avgUiBase.SetWindowAlpha( avgDataModel.options.windowAlpha );
			avgDataModel.onStartAvg();
		}
		/// <summary>
		/// Clears only the two control flags; the skip mode value behind skipModes is left as it
		/// is.
		/// </summary>
		public static void ResetAutoSkip()
		{
			autoModeControls = false;
			skipModeControls = false;
		}
	}
}
