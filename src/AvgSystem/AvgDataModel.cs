/*
 * Plays a visual-novel style scenario. It loads a list of cuts from a zipped binary file and walks
 * through it one cut at a time, applying images, lights, camera moves, sound, voice and text for
 * each cut. Control passes from cutsStart to cutsNext to execSceneView. A cut ends through onNexts
 * or onSelected, which call onCutsEnd; that advances controlData.indexNum and calls cutsNext
 * again, so playback is a chain of coroutines rather than one loop. Progress is shared through the
 * static AvgDataControl.stageStatus and skip-mode flags, which UpdateLoop polls so that skip and
 * auto modes can advance. SetControl and onStartAvg must run before playback, because the stage
 * accessors and the event caller depend on them.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;

namespace AvgSystem
{
	public class AvgDataModel : MonoBehaviour
	{
		/// <summary>
		/// Created fresh by onStartAvg. executeEvent and the file event in cutsStart call through
		/// it, so onStartAvg must run before them.
		/// </summary>
		AvgEventUser m_avgEventUser;

		/// <summary>
		/// Holds the last non-empty fileTag seen. Cuts with an empty tag keep the previous one, and
		/// sceneSkipCheck uses this value rather than each cut's own tag.
		/// </summary>
		private string _tagBuff = string.Empty;

		public AvgBackStageHandler BackStage {
			get { return _avgDataControl.BackStage; }
		}

		public AvgCharsStageHandler CharsStage {
			get { return _avgDataControl.CharsStage; }
		}

		public AvgMainCameraHandler MainCamera {
			get { return _avgDataControl.MainCamera; }
		}

		public AvgUiControl avgUiBase {
			get { return _avgDataControl.avgUiBase; }
		}

		/// <summary>
		/// These data accessors read the GameDatas singleton on every access, so changes made
		/// elsewhere are seen at once.
		/// </summary>
		public avgDataControlUser controlData {
			get { return GameDatas.Instance.avgDataUser; }
		}

		public avgDataControlSystem systemData {
			get { return GameDatas.Instance.systemData.avgDataControl; }
		}

		public AvgOptionDataSet options {
			get { return GameDatas.Instance.optoinData.avgOption; }
		}

		/// <summary>
		/// The front image covers the stage with a copy of the previous frame (see snapScreen2) and
		/// fades out to reveal the newly drawn cut.
		/// </summary>
		[SetComponent("./avgPrefab/Stage/FrontRawImage")]
		[SerializeField] private RawImage m_fontRawTexture;
		private RenderTexture m_fontRenderTexture;

		[SetComponent("./avgPrefab/Stage/BackRawImage")]
		[SerializeField] private RawImage m_backRawTexture;

		public bool editmode = false;
		public BinaryLoad.LoadType imagemode;
		public BinaryLoad.LoadType scenariomode;

		[System.NonSerialized]
		public avgViewControlData	stage;
		[System.NonSerialized]
		public avgViewControlRoot	cutdata;
		/// <summary>
		/// m_isTextView is true while execViewTxt or execViewSelector runs. m_onTextView_skip is
		/// true only while text is typing, and clearing it ends the typing early.
		/// </summary>
		public bool					m_isTextView;
		public bool					m_onAnimePlay_skip;
		public bool					m_onTextView_skip;
		private bool				m_isShot = false;

		private bool	m_cutsStartCall = false;
		private bool	m_cutsNextCall = false;

		[System.NonSerialized]
		public List<avgViewSelectData> enableSelectors;

		/// <summary>
		/// Auto-mode timing: UpdateLoop advances the count each frame, and execViewTxt copies the
		/// limit from options.autoModeTime. When a voice was started, the voice end is awaited
		/// instead of the timer.
		/// </summary>
		private float m_autoModeWaitStartCount = 0f;
		private float m_autoModeExecTime = 0f;
		private bool m_autoModeIsVoice = false;

		/// <summary>
		/// m_SkipSnap is the skip-mode state taken once at the start of a cut. m_stageDraws says
		/// whether the cut draws. m_stageSkip is set for control cuts and for cuts dropped by the
		/// scene skip.
		/// </summary>
		private bool m_SkipSnap = false;
		private bool m_stageDraws = false;
		private bool m_stageSkip = false;

		private AvgDataControl _avgDataControl;

		public bool TextReadMode = false;

		private IEnumerator coroutineMethod;
		/// <summary>
		/// Result of the last SetReadLog call. It colours read text and is read by TestSkipMode.
		/// </summary>
		private bool m_logSetter = false;
		[SerializeField] private Color tagdColor;

		void Awake()
		{
		}

		void Start()
		{
		}

		public void SetControl(AvgDataControl a)
		{
			_avgDataControl = a;
		}

		void Update()
		{
		}

		void LateUpdate()
		{
		}

		/// <summary>
		/// Must be driven by the owner each frame; it acts only in the clickSkip and autoWaits
		/// states. Example with autoModeTime 2: after 0.5 s the count is 0.5 and the bar fill is
		/// 0.25, and at 2 s the cut advances.
		/// </summary>
		public void UpdateLoop()
		{
			switch (AvgDataControl.stageStatus) {
                
				case AvgDataControl.StageStatus.clickSkip:
					onNexts();
					break;

				case AvgDataControl.StageStatus.autoWaits:
					// With a voice playing, elapsed time is ignored: the cut advances on the first
					// frame the voice is no longer playing.
					if (m_autoModeIsVoice) {
						if (!SoundManager5.Instance.IsVoicePlay()) {
							onResetAutoMode();
							onNexts();
						}
					} else {
						m_autoModeWaitStartCount += Time.deltaTime;
						avgUiBase.autoBarFillAmount = m_autoModeWaitStartCount / m_autoModeExecTime;
						if (m_autoModeWaitStartCount >= m_autoModeExecTime) {
							onResetAutoMode();
							onNexts();
						}
					}
					break;

				default:
					break;
			}
		}

		void OnDisable()
		{
		}
		#region AvgEvent

		public void onStartAvg()
		{
			m_avgEventUser = new AvgEventUser();
			StartCoroutine(cutsStart());
		}

		/// <summary>
		/// Chooses the volume setting from the voice file's directory. A directory of exactly
		/// "voice" uses VoiceVolume; "voice3/x" gives the suffix "3" and checks subVoiceVolume[2].
		/// Null or empty names return false, and a suffix that is not a number makes int.Parse
		/// throw.
		/// </summary>
		public bool GetVolPlayVoice(string fn)
		{
			if (string.IsNullOrEmpty(fn)) {
				return false;
			}
			AudioDataSet op = GameDatas.Instance.optoinData.audioOption;
			string dir = System.IO.Path.GetDirectoryName(fn);
			if (dir.Length == 5) {// "voice"
				return op.VoiceVolume != 0f;
			} else {
				int d = int.Parse(dir.Substring(5));
				return op.subVoiceVolume[d - 1] != 0f;
			}
		}

		/// <summary>
		/// Shows one cut's text. It marks the cut as read, writes the log entry, starts or stops
		/// the voice, types the text with a DOTween tween, and finally sets the full text.
		/// </summary>
		IEnumerator execViewTxt()
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.execViewTxt;
			m_isTextView = true;
			m_onTextView_skip = false;

			m_autoModeExecTime = options.autoModeTime;

			//ウィンド表示
			if (stage.window_enable) {
				avgUiBase.windowShow();
				avgUiBase.SetWindowAlpha(options.windowAlpha);
				avgUiBase.CanvasWindow.CanvasText.fontSize = stage.window.textsize;
				avgUiBase.CanvasWindow.CanvasText.text = String.Empty;

				//テキスト表示領域クリア
				avgUiBase.CanvasWindow.SetName(stage.window.name);
				// Text the read log reports back gets tagdColor, but only when the skipModeColor
				// option is on; all other text is white.
				m_logSetter = systemData.SetReadLog(controlData.filename, controlData.indexNum);
				if (m_logSetter) {
					if (options.skipModeColor) {
						avgUiBase.CanvasWindow.SetColor(tagdColor);
					} else {
						avgUiBase.CanvasWindow.SetColor(Color.white);
					}
				} else {
					avgUiBase.CanvasWindow.SetColor(Color.white);
				}

				//LOG記録
				if (stage.audio.voice.next) {
					avgUiBase.AvgCanvasLogHandler.SetLog(stage.window.name, stage.window.text, string.Empty);
				} else {
					avgUiBase.AvgCanvasLogHandler.SetLog(stage.window.name, stage.window.text, stage.audio.voice.file);
				}

				//テキスト表示
				string texts = String.Empty;
				if (stage.window.text.Length > 0) {
					// Semicolons in the script text become line breaks. This is one character for
					// one, so the length used for timing below is unchanged.
					texts = stage.window.text.Replace(";", "\n");
				}
				// In skip mode both voice and typing are bypassed, and the text appears at once
				// through the assignment after this block.
				if (!m_SkipSnap) {
					if (stage.audio.voice.CheckStop()) {
						SoundManager5.Instance.StopVoice();
					} else if (stage.audio.voice.HasFile()) {
						if (GetVolPlayVoice(stage.audio.voice.file)) {
							if (stage.audio.voice.next) {
								if (options.backVoiceEnable)
									SoundManager5.Instance.PlayVoice(stage.audio.voice.file, stage.audio.voice.next, true);
							} else {
								SoundManager5.Instance.PlayVoice(stage.audio.voice.file, stage.audio.voice.next, true);
								m_autoModeIsVoice = true;
							}
						}
					} else {
						if (options.VoiceCutEnable)
							SoundManager5.Instance.StopVoice();
					}
					//タイプ速度が0の場合は、タイピング演出を無視する
					if (options.textSpeeds > 0) {
						m_onTextView_skip = true;
						// Seconds per character grow with the setting. Example: textSpeeds 5 gives
						// (1/30)*0.5 ≈ 0.0167 s, so a 60-character line types in about 1 s.
						float speed = (1 / 30f) * ((float)options.textSpeeds * 0.1f);
						float tm = 0;
						tm = stage.window.text.Length * speed;
						//表示スピード計算
						avgUiBase.CanvasWindow.CanvasText.DOText(texts, tm).SetEase(Ease.Linear);
						float wtm = 0;
						// Waits frame by frame. It ends early when onSkipText or onStopMode clears
						// m_onTextView_skip or skip mode is on, and DOComplete then jumps the
						// tween to its final text.
						while (wtm < tm) {
							if (!m_onTextView_skip || m_SkipSnap) {
								break;
							}
							wtm += Time.deltaTime;
							yield return 0;
						}
						avgUiBase.CanvasWindow.CanvasText.DOComplete();
					}
					m_onTextView_skip = false;
				}

				avgUiBase.CanvasWindow.CanvasText.text = texts;

				m_isTextView = false;
			} else {
				avgUiBase.windowHide();
				m_isTextView = false;
			}
		}

		/// <summary>
		/// Shows a choice cut. Null and disabled entries are left out, so the button index matches
		/// enableSelectors, not stage.select. Example: if entry 0 is disabled, button 0 is
		/// stage.select[1].
		/// </summary>
		IEnumerator execViewSelector()
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.execViewSelector;

			m_isTextView = true;
			m_onTextView_skip = false;
			avgUiBase.windowShow();

			//テキスト選択肢初期化
			m_logSetter = systemData.SetReadLog(controlData.filename, controlData.indexNum);
			if (m_logSetter) {
				if (options.skipModeColor) {
					avgUiBase.CanvasWindow.SetColor(tagdColor);
				} else {
					avgUiBase.CanvasWindow.SetColor(Color.white);
				}
			} else {
				avgUiBase.CanvasWindow.SetColor(Color.white);
			}

			avgUiBase.CanvasWindow.SetTexts(stage.window);

			//選択肢生成
			if (enableSelectors == null) {
				enableSelectors = new List<avgViewSelectData>();
			} else {
				enableSelectors.Clear();
			}
			foreach (avgViewSelectData s in stage.select) {
				if (s != null) {
					if (s.enable) {
						enableSelectors.Add(s);
					}
				}
			}
			avgUiBase.CanvasSelect.selectReset();
			for (int i = 0; i < enableSelectors.Count; i++) {
				avgUiBase.CanvasSelect.selectSet(i, enableSelectors[i].text);
			}
			// The choice canvas stays modal; the cut does not advance until onSelected is called.
			CoreModalControl.Instance.activeModal(avgUiBase.CanvasSelect.gameObject);

			//テキスト表示
			m_isTextView = false;
			yield break;
		}

		/// <summary>
		/// n is a button index into enableSelectors, and values out of range throw. The chosen jump
		/// label is set first, so the Select event and onCutsEnd's Post event can still override it
		/// before cutsNext reads it.
		/// </summary>
		public void onSelected(int n)
		{
			if (enableSelectors[n] != null) {
				avgUiBase.CanvasSelect.selectShow(false);
				controlData.jumplabel = enableSelectors[n].jumplabel;
				if (stage.preEvent != null) {
					executeEvent(stage.preEvent, coreEventClassBase.EventType.Select, n);
				}
				onCutsEnd();
			}
		}

		/// <summary>
		/// Stops the camera, background and sprite Animation components, then plays whichever named
		/// clips the cut gives. anime_wait chooses which clip length to wait for: 1 camera, 2
		/// background, 3 sprite; any other positive value waits zero seconds.
		/// </summary>
		private IEnumerator execAnimePlay()
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.execAnimePlay;
			Animation camAni = MainCamera.gameObject.GetComponent<Animation>();
			Animation bgAni = BackStage.gameObject.GetComponent<Animation>();
			Animation spAni = CharsStage.gameObject.GetComponent<Animation>();
			camAni.Stop();
			bgAni.Stop();
			spAni.Stop();
			if (string.IsNullOrEmpty(stage.anime.camera_anime) && string.IsNullOrEmpty(stage.anime.bg_anime) && string.IsNullOrEmpty(stage.anime.sprite_anime)) {
				yield break;
			}
			if (!string.IsNullOrEmpty(stage.anime.camera_anime)) {
				if (!camAni.isPlaying) {
					camAni.Play(stage.anime.camera_anime);
				}
			}
			if (!string.IsNullOrEmpty(stage.anime.bg_anime)) {
				if (!bgAni.isPlaying) {
					bgAni.Play(stage.anime.bg_anime);
				}
			}
			if (!string.IsNullOrEmpty(stage.anime.sprite_anime)) {
				if (!spAni.isPlaying) {
					spAni.Play(stage.anime.sprite_anime);
				}
			}
			if (stage.anime.anime_wait > 0) {
				float aniEndTime = 0;
				switch (stage.anime.anime_wait) {
					case 1:
						aniEndTime = camAni[stage.anime.camera_anime].clip.length;
						break;
					case 2:
						aniEndTime = bgAni[stage.anime.bg_anime].clip.length;
						break;
					case 3:
						aniEndTime = spAni[stage.anime.sprite_anime].clip.length;
						break;
					default:
						aniEndTime = 0f;
						break;
				}
				yield return new WaitForSeconds(aniEndTime);
			}
		}

		/// <summary>
		/// Starts move tweens for backgrounds, main sprites and the camera, indexed by each data
		/// item's id. A tween starts only when the item's first move step has a moveTime above
		/// zero. Main sprites also start a colour tween on the sub-sprite with the same id.
		/// </summary>
		private IEnumerator execMovePlay()
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.execMovePlay;
			for (int i = 0; i < stage.bgimage.Count; i++) {
				avgViewImageData bgData = stage.bgimage[i];
				if (bgData != null) {
					if (stage.bgimage[i].moveData.Count > 0) {
						if (bgData.moveData[0].moveTime > 0f) {
							BackStage.bgSprites[bgData.id].setMoveTween(bgData);
						}
					}
				}
			}

			for (int i = 0; i < stage.mainimage.Count; i++) {
				if (stage.mainimage[i] != null) {
					if (stage.mainimage[i].moveData.Count > 0) {
						avgViewImageData spData = stage.mainimage[i];
						if (spData.moveData[0].moveTime > 0f) {
							CharsStage.Sprites[spData.id].setMoveTween(spData);
							CharsStage.subSprites[spData.id].setColorTween(spData);
						}
					}
				}
			}

			if (stage.camrrapos.moveData != null) {
				if (stage.camrrapos.moveData.Count > 0) {
					if (stage.camrrapos.moveData[0].moveTime > 0f) {
						MainCamera.moveControl.setCamMoveTween(stage.camrrapos);
					}
				}
			}
			yield break;
		}

		/// <summary>
		/// s is the MoveActionEnable option. Effects play on channels named "sfx" plus their list
		/// index. With s false, delayed sounds are dropped and only delay-0 sounds play. Ambient
		/// atoms are stopped when the cut names no file.
		/// </summary>
		private IEnumerator execSoundPlay(bool s)
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.execMovePlay;

			for (int i = 0; i < stage.audio.sound.Count; i++) {
				if (stage.audio.sound[i].HasFile()) {
					if (stage.audio.sound[i].CheckStop()) {
						SoundManager5.Instance.StopSound();
					} else {
						if (!s) {
							if (stage.audio.sound[i].delay == 0) {
								SoundManager5.Instance.PlaySound("sfx" + i.ToString(), stage.audio.sound[i].file, 0);
							}
						} else {
							SoundManager5.Instance.PlaySound("sfx" + i.ToString(), stage.audio.sound[i].file, stage.audio.sound[i].delay);
						}
					}
				}
			}

			if (stage.audio.atoms.HasFile()) {
				if (stage.audio.atoms.CheckStop()) {
					SoundManager5.Instance.StopAtoms();
				} else {
					SoundManager5.Instance.PlayAtoms(stage.audio.atoms.file);
				}
			} else {
				SoundManager5.Instance.StopAtoms();
			}
			yield break;
		}

		private void execTransSceneEnd()
		{
			avgUiBase.CanvasFixEffect.enabled = false;
		}

		/// <summary>
		/// After loading a save, it fades the front image out from opaque over 1 s and waits 1.1 s
		/// so the fade is done before hiding it.
		/// </summary>
		private IEnumerator execTransSceneLoad()
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.execTransScene;

			var dimCanvas = avgUiBase.CanvasFixEffect;
			if (controlData.onLoaded) {
				m_fontRawTexture.color = new Color(1, 1, 1, 1);
				m_fontRawTexture.enabled = true;
				m_fontRawTexture.DOFade(0, 1.0f).SetEase(Ease.Linear).OnComplete(execTransSceneEnd);
				yield return new WaitForSeconds(1.1f);
				m_fontRawTexture.enabled = false;
			}
		}

		/// <summary>
		/// Fades the previous-frame cover out over the cut's fixdis_time. The extra 0.1 s wait lets
		/// the fade finish before the image is disabled and the fix-effect canvas is turned off.
		/// </summary>
		private IEnumerator execTransScene()
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.execTransScene;

			avgUiBase.CanvasFixEffect.transform.DOKill(false);
			((RenderTexture)m_fontRawTexture.texture).DiscardContents();

			var dimCanvas = avgUiBase.CanvasFixEffect;
			m_fontRawTexture.color = new Color(1, 1, 1, 1);
			m_fontRawTexture.enabled = true;
			m_fontRawTexture.DOFade(0, stage.effect.fixdis_time).SetEase(Ease.Linear);
			yield return new WaitForSeconds(stage.effect.fixdis_time + 0.1f);
			m_fontRawTexture.enabled = false;
			execTransSceneEnd();
		}

		private IEnumerator snapScreen()
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.snapScreen;
			
			yield return new WaitForEndOfFrame();
			var dimCanvas = avgUiBase.CanvasFixEffect;
			if (string.IsNullOrEmpty(stage.effect.fixeffect)) {
				MainCamera.GetComponent<Camera>();
				Graphics.Blit(m_backRawTexture.texture, m_fontRawTexture.texture as RenderTexture);
			}
			m_fontRawTexture.color = new Color(1, 1, 1, 1);
			m_fontRawTexture.enabled = true;
		}

		/// <summary>
		/// Copies the back image's texture into the front render texture unless a fixeffect is
		/// named. execSceneView calls it before the new cut is drawn, so the front holds the
		/// previous frame.
		/// </summary>
		private void snapScreen2()
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.snapScreen;

			var dimCanvas = avgUiBase.CanvasFixEffect;
			if (string.IsNullOrEmpty(stage.effect.fixeffect)) {
				Graphics.Blit(m_backRawTexture.texture, m_fontRawTexture.texture as RenderTexture);
			}
		}

		/// <summary>
		/// Per-cut sequence. It initialises the cut, waits one frame, handles skip and auto modes,
		/// snapshots the screen, draws, runs the transition, sound and tweens, waits preWait, and
		/// finally waits on a choice, text or nothing.
		/// </summary>
		IEnumerator execSceneView()
		{
			//initialize
			setViewDataInitExec();
			// Yields one frame. Because StartCoroutine runs only up to this point at once, mode
			// changes made right after starting the cut (as in onAutoMode) are already in place
			// below.
			yield return 0;

			//狀態確認
			if (avgUiBase.CheckKeys()) {
				onStopMode();
			}

			// Taken once, so the rest of the cut keeps behaving as skipped even if the mode
			// changes midway.
			m_SkipSnap = AvgDataControl.isSkipModes;
			switch (AvgDataControl.skipModes)
			{
				case AvgDataControl.skipModeStatus.skiping:
					SoundManager5.Instance.StopVoice();
					SoundManager5.Instance.StopAtoms();
					SoundManager5.Instance.StopSound();
					avgUiBase.onClickSkipWait();
					break;
                
				case AvgDataControl.skipModeStatus.auting:
					avgUiBase.onClickSkipWait();
					break;

				default:
					avgUiBase.NoneWaits();
					break;
			}
			snapScreen2();
			
			// Turning the snapshot on before the redraw hides the change until execTransScene
			// fades it away.
			if (stage.effect.fixdis_enabled && !m_SkipSnap && !m_stageSkip && options.MoveActionEnable) {
				m_isShot = true;
				m_fontRawTexture.color = new Color(1, 1, 1, 1);
				m_fontRawTexture.enabled = true;
			} else {
				m_isShot = false;
			}

			if (m_stageDraws && !m_stageSkip) {
				yield return StartCoroutine(setViewDataExec());
			}
			if (controlData.onLoaded) {
				//ロード時は演出を実施しない
				yield return StartCoroutine(execTransSceneLoad());
			} else {
				//画面遷移演出
				if (stage.effect.fixdis_enabled && m_stageDraws && !m_stageSkip && !m_SkipSnap && options.MoveActionEnable) {
					if (m_isShot) {
						yield return StartCoroutine(execTransScene());
					}
				} else {
					// Without a transition, the cover and fix-effect canvas are cleared at once so
					// the new cut is visible straight away.
					m_fontRawTexture.color = new Color(0, 0, 0, 0);
					m_fontRawTexture.enabled = false;
					avgUiBase.CanvasFixEffect.color = new Color(0, 0, 0, 0);
					avgUiBase.CanvasFixEffect.enabled = false;
				}
			}
			//音声の再生
			if (!m_SkipSnap && !m_stageSkip) {
				yield return StartCoroutine(execSoundPlay(options.MoveActionEnable));
			}

			//Tween実行
			if (!m_SkipSnap && !m_stageSkip && options.MoveActionEnable) {
				//えふぇくと
				yield return StartCoroutine(execMovePlay());
				yield return new WaitForSeconds(stage.preWait);
			}
			// onLoaded only affects the first cut after a load; later cuts use the normal
			// transition.
			controlData.onLoaded = false;
			onResetAutoMode();
			if (stage.select_enable) {
				//シーンスキップ
				if (options.skipModeSelect) {
					onStopMode();
				}
				yield return StartCoroutine(execViewSelector());
				avgUiBase.onClickSelectWait();
			} else if (!stage.window_enable || string.IsNullOrEmpty(stage.window.text) || m_stageSkip) {
				onNexts();
			} else {
				if (!m_SkipSnap) {
					if (AvgDataControl.isAutoModes) {
						avgUiBase.onClickAutoWait();
					} else {
						avgUiBase.onClickTextWait();
					}
				}
				if (!m_isTextView) {
					coroutineMethod = execViewTxt();
					yield return StartCoroutine(coroutineMethod);
					coroutineMethod = null;
				}

				// Picks how to wait after the text: skip sets clickSkip, which UpdateLoop advances
				// next frame; auto starts the timer; otherwise it waits for a click.
				if (AvgDataControl.isSkipModes) {
					AvgDataControl.stageStatus = AvgDataControl.StageStatus.clickSkip;
				} else if (AvgDataControl.isAutoModes) {
					AvgDataControl.stageStatus = AvgDataControl.StageStatus.autoWaits;
					onStartAutoMode();
				} else {
					AvgDataControl.stageStatus = AvgDataControl.StageStatus.clickWaits;
					avgUiBase.onClickWait();
				}
			}
		}

		/// <summary>
		/// Timer-based advance: it resets the count, waits m_autoModeExecTime seconds, then ends
		/// the cut.
		/// </summary>
		IEnumerator automodeTimeout()
		{
			m_autoModeWaitStartCount = 0;
			
			yield return new WaitForSeconds(m_autoModeExecTime);
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.automodeTimeout;
			onNexts();
		}

		/// <summary>
		/// Selects the cut at indexNum. An index past the end leaves the cut neither drawn nor
		/// skipped.
		/// </summary>
		void setViewDataInitExec()
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.setViewDataInitExec;

			m_stageSkip = false;
			m_stageDraws = true;
			if (cutdata.cuts.Count > controlData.indexNum) {
				stage = cutdata.cuts[controlData.indexNum];
				//SetWF2FileTag
				if (!string.IsNullOrEmpty(stage.fileTag)) {
					if (_tagBuff != stage.fileTag) {
						_tagBuff = stage.fileTag;
					}
				}
				m_stageSkip = stage.controlCut;
				m_stageDraws = setViewDataInitExecNormal(stage);
				return;
			}
			m_stageDraws = false;
			m_stageSkip = false;
		}

		/// <summary>
		/// Copies the subtitle and jump targets from the cut, then lets the Pre event pick a label.
		/// Example: a return of 1 with labels [a, b] sets jumplabel to b, while -1 or an
		/// out-of-range value keeps st.jumplabel. Returns false when the scene skip drops the cut.
		/// </summary>
		bool setViewDataInitExecNormal(avgViewControlData st)
		{
			//描画するか
			bool dr = true;
			GameDatas.Instance.rootManagerSave.SaveSubName = st.subTitle;
			controlData.jumplabel = st.jumplabel;
			controlData.jumpfile = st.jumpfile;
			if (st.preEvent != null) {
				int sel = executeEvent(st.preEvent, coreEventClassBase.EventType.Pre, -1);
				if (sel > -1 && sel < st.preEvent.label.Count) {
					controlData.jumplabel = st.preEvent.label[sel];
				}
			}
			// The scene skip never drops choice cuts and is off in recollection mode. A dropped
			// cut stops all audio and shows the jump banner.
			if (systemData.sceneSkipCheck(_tagBuff, options) && !st.select_enable && !AvgDataControl.sceneRecollectionMode) {
				dr = false;
				m_stageSkip = true;
				SoundManager5.Instance.StopAll();
				string tx = string.Empty;
				// The banner text is save name plus subtitle, and stays empty when there is no
				// subtitle.
				if (GameDatas.Instance.rootManagerSave.SaveSubName != string.Empty) {
					tx = GameDatas.Instance.rootManagerSave.SaveName + " " + GameDatas.Instance.rootManagerSave.SaveSubName;
				}
				avgUiBase.ShowSceneJump(true, tx);
				AvgDataControl.stageStatus = AvgDataControl.StageStatus.sceneSkip;
			} else {
				avgUiBase.ShowSceneJump(false, string.Empty);
			}
			if (st.window != null && st.window_enable) {
				//ウィンドウ描画直前で止める
				if (!String.IsNullOrEmpty(st.window.text)) {
					// Unread text stops skip mode when skipModeType is off, so skipping halts at
					// the first unread line.
					if (!systemData.GetReadLog(controlData.filename, controlData.indexNum)) {
						if (!options.skipModeType && AvgDataControl.TestSkipModes(AvgDataControl.skipModeStatus.skiping)) {
							onStopMode();
						}
					}
				}
			}
			return dr;
		}

		/// <summary>
		/// Applies the cut's visual state. e means place things instantly, either because skip is
		/// on or moves are disabled; otherwise movement is left for execMovePlay.
		/// </summary>
		IEnumerator setViewDataExec()
		{
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.setViewDataExec;

			bool e = m_SkipSnap || !options.MoveActionEnable;
			//画像演出
			if (stage != null) {
				//SaveImageLog
				for (int i = 0; i < stage.bgimage.Count; i++) {
					// Only background images whose path contains savedImageDir are recorded, by
					// file name without extension.
					if (stage.bgimage[i].image.IndexOf(options.savedImageDir) != -1) {
						systemData.SetImageLog(Path.GetFileNameWithoutExtension(stage.bgimage[i].image));
					}
				}
				BackStage.SetBGSprite(stage.bgimage, false, e);
				CharsStage.SetSubSprite(stage.subimage, false, e);
				CharsStage.SetSprite(stage.mainimage, false, e);

				//移動
				if (e) {
					MainCamera.moveControl.setData2Transform(stage.camrrapos);
				} else {
					MainCamera.moveControl.updateCam2Transform(stage.camrrapos);
				}

				//エフェクト
				if (stage.effect.cam_efx_enable) {
					MainCamera.SetCameraEfx(stage.effect);
				} else {
					MainCamera.SetCameraEfx(null);
				}

				// Each light's enabled flag follows the cut, but its settings are applied only
				// when it is enabled.
				if (BackStage.Pointlight != null) {
					BackStage.Pointlight.lights.enabled = stage.lights.point.enable;
					if (stage.lights.point.enable) {
						BackStage.SetPointlight(stage.lights.point);
					}
				}
				if (BackStage.SpotlightL != null) {
					BackStage.SpotlightL.lights.enabled = stage.lights.spotL.enable;
					if (stage.lights.spotL.enable) {
						BackStage.SetSpotlight(SpotSide.Left, stage.lights.spotL);
					}
				}
				if (BackStage.SpotlightR != null) {
					BackStage.SpotlightR.lights.enabled = stage.lights.spotR.enable;
					if (stage.lights.spotR.enable) {
						BackStage.SetSpotlight(SpotSide.Right, stage.lights.spotR);
					}
				}
				if (BackStage.DirectLight != null) {
					BackStage.DirectLight.lights.enabled = stage.lights.direct.enable;
					if (stage.lights.direct.enable) {
						BackStage.SetDirectLight(stage.lights.direct);
					}
				}
				//顔画像
				if (stage.window != null) {
					avgUiBase.CanvasFixImage.enabled = stage.window.fiximage_enable;
					avgUiBase.CanvasWindow.SetFaceImage(stage.window.faceimage, imagemode, stage.window.faceimage_enable);
					if (stage.window_enable) {
						avgUiBase.windowShow();
						avgUiBase.CanvasWindow.SetWindowImage(stage.window.windowimage, imagemode);
					} else {
						avgUiBase.windowHide();
					}
				} else {
					avgUiBase.windowHide();
				}
			}

			// BGM is switched with the skip variant in skip mode, and with the normal call
			// otherwise.
			if (m_SkipSnap) {
				SoundManager5.Instance.StopPlayBgmSkip(stage.audio.bgm.file);
			} else {
				SoundManager5.Instance.StopPlayBgm(stage.audio.bgm.file);
			}

			if (stage.audio.voice.CheckStop()) {
				SoundManager5.Instance.StopVoice();
			}

			yield break;
		}

		public void onStartAutoMode()
		{
			m_autoModeWaitStartCount = 0;
			AvgDataControl.stageStatus = AvgDataControl.StageStatus.autoWaits;
		}

		public void onResetAutoMode()
		{
			m_autoModeWaitStartCount = 0;
			m_autoModeExecTime = 0;
			m_autoModeIsVoice = false;
		}

		/// <summary>
		/// True only when skipModeType is off and the last SetReadLog call returned false.
		/// </summary>
		public bool TestSkipMode()
		{
			return !options.skipModeType && !m_logSetter;
		}

		/// <summary>
		/// Passes through the start state while it stops audio. A cut waiting for a click becomes
		/// clickSkip, so UpdateLoop advances it; typing in progress is cut short. Always returns
		/// true.
		/// </summary>
		public bool onSkipMode()
		{
			AvgDataControl.SetSkipModes(AvgDataControl.skipModeStatus.start);
			SoundManager5.Instance.StopVoice();
			SoundManager5.Instance.StopAtoms();
			SoundManager5.Instance.StopSound();
			avgUiBase.onClickSkipWait();
			if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.clickWaits) {
				AvgDataControl.stageStatus = AvgDataControl.StageStatus.clickSkip;
			} else if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.execViewTxt) {
				onSkipText();
			}
			AvgDataControl.SetSkipModes(AvgDataControl.skipModeStatus.skiping);
			return true;
		}

		/// <summary>
		/// Advances the current cut first, then marks auto mode. The next cut reads the mode after
		/// its first yield, so it sees auting.
		/// </summary>
		public bool onAutoMode()
		{
			AvgDataControl.SetSkipModes(AvgDataControl.skipModeStatus.start);
			avgUiBase.onClickAutoWait();
			onNexts();
			AvgDataControl.SetSkipModes(AvgDataControl.skipModeStatus.auting);
			return true;
		}

		/// <summary>
		/// Does nothing when the mode is already stop or stndby. Leaving auto mode resets the timer
		/// and turns a pending auto wait back into a click wait; leaving skip mode does the same
		/// for clickSkip. Every path that continues ends in stndby.
		/// </summary>
		public void onStopMode()
		{
			if (AvgDataControl.TestSkipModes(AvgDataControl.skipModeStatus.stop) || AvgDataControl.TestSkipModes(AvgDataControl.skipModeStatus.stndby)) {
				return;
			}
			avgUiBase.resetAutoSkip();
			if (AvgDataControl.TestSkipModes(AvgDataControl.skipModeStatus.auting)) {
				AvgDataControl.SetSkipModes(AvgDataControl.skipModeStatus.stop);
				onResetAutoMode();
				if (m_isTextView) {
					avgUiBase.onClickTextWait();
					m_onTextView_skip = false;
				} else if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.autoWaits){
					AvgDataControl.stageStatus = AvgDataControl.StageStatus.clickWaits;
					avgUiBase.onClickWait();
				}
			} else if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.clickSkip) {
				AvgDataControl.SetSkipModes(AvgDataControl.skipModeStatus.stop);
				AvgDataControl.stageStatus = AvgDataControl.StageStatus.clickWaits;
				avgUiBase.onClickWait();
			}
			AvgDataControl.SetSkipModes(AvgDataControl.skipModeStatus.stndby);
		}

		public void onSkipText()
		{
			m_onTextView_skip = false;
		}

		/// <summary>
		/// Returns -1 when nothing runs. A testMode above -1 forces the result for Pre and Post
		/// without calling the function; for Select it replaces the selection passed to the
		/// function.
		/// </summary>
		public int executeEvent(avgViewCallbackEventData ev, coreEventClassBase.EventType tp, int sel)
		{
			int sds = -1;
			if ((tp != coreEventClassBase.EventType.Select) && (ev.testMode >-1)) {
				//SelectOnlyNot
				sds = ev.testMode;
			} else if (!string.IsNullOrEmpty(stage.preEvent.func)) {
				if ((tp == coreEventClassBase.EventType.Select) && (ev.testMode >-1)) {
					sel = ev.testMode;
				}
				sds = m_avgEventUser.callFunction(ev.func,
					new System.Object[]
					{
						cutdata,
						stage,
						sel,
						ev.option,
						tp
					});
			}
			return sds;
		}

		/// <summary>
		/// Ends running move tweens before ending the cut. stopTweenNext is used when moves are
		/// disabled, and stopTween otherwise.
		/// </summary>
		public void onNexts()
		{
			if (!options.MoveActionEnable) {
				foreach (AvgMoveHandler item in BackStage.bgSprites) {
					item.stopTweenNext();
				}
				foreach (AvgMoveHandler item in CharsStage.Sprites) {
					item.stopTweenNext();
				}
				MainCamera.moveControl.stopTweenNext();
			} else {
				foreach (AvgMoveHandler item in BackStage.bgSprites) {
					item.stopTween();
				}
				foreach (AvgMoveHandler item in CharsStage.Sprites) {
					item.stopTween();
				}
				MainCamera.moveControl.stopTween();
			}
			onCutsEnd();
		}

		/// <summary>
		/// The Post event's result is ignored. The index is incremented before cutsNext, so the
		/// next cut is the following one unless a jump overrides it.
		/// </summary>
		public void onCutsEnd()
		{
			//PostEvent
			if (stage != null) {
				if (stage.preEvent != null) {
					int n = executeEvent(stage.preEvent, coreEventClassBase.EventType.Post, -1);
				}
			}

			controlData.indexNum++;
			cutsNext();
		}

		/// <summary>
		/// Loads a scenario file, or leaves for a Unity scene when the label is "scene".
		/// </summary>
		IEnumerator cutsStart()
		{
			SoundManager5.Instance.StopVoice();
			SoundManager5.Instance.StopAtoms();
			SoundManager5.Instance.StopSound();

			//シーンスキップ
			if (options.skipModeScene) {
				onStopMode();
			}

			//ボタンを隠す
			switch (AvgDataControl.skipModes)
			{
				case AvgDataControl.skipModeStatus.skiping:
					avgUiBase.onClickSkipWait();
					break;

				case AvgDataControl.skipModeStatus.auting:
					avgUiBase.onClickSkipWait();
					break;
                
				default:
					avgUiBase.NoneWaits();
					break;
			}

			//シーン終了
			if (controlData.jumplabel == "scene") {
				controlData.jumplabel = string.Empty;
				UnityEngine.SceneManagement.SceneManager.LoadScene(controlData.filename);
				yield break;
			}
			cutdata = null;
			// With r18mode 1, the name with "_@" appended is tried first, and the plain name is
			// used if that load returns null.
			if (GameDatas.Instance.userData.r18mode == 1) {
				string fn = controlData.filename;
				if (fn.Contains("_@")== false) {
					fn += "_@";
				}
				cutdata = onLoadBytes(fn, scenariomode);
			}
			if (cutdata == null)
				cutdata = onLoadBytes(controlData.filename, scenariomode);

			//indexMaxを書き換える
			controlData.indexMax = cutdata.cuts.Count;
			if (controlData.indexNum >= controlData.indexMax) {
				controlData.indexNum = controlData.indexMax - 1;
			}
			//FileEvent
			if (!string.IsNullOrEmpty(cutdata.fileEvent)) {
				int n = m_avgEventUser.callFunction(cutdata.fileEvent,
					new System.Object[]
					{
						cutdata,
						null,
						-1,
						null,
						coreEventClassBase.EventType.Load
					});
			}
			cutsNext();
		}

		/// <summary>
		/// Order matters here: save the skip tag, handle QUIT, apply the call stack, resolve the
		/// label, switch file, then show the cut or end.
		/// </summary>
		public void cutsNext()
		{
			SoundManager5.Instance.StopVoiceCheck(options.VoiceCutEnable);
			avgUiBase.CanvasWindow.SetText(string.Empty, string.Empty);
			if (stage != null && stage.fileTag.IndexOf("saveTagControl;") != -1) {
				systemData.sceneSkipSave(stage.fileTag, options);
			}

			//ジャンプラベルを解析し位置を変える。
			if (controlData.jumplabel == "QUIT") {
				controlData.jumplabel = string.Empty;
				cutsEnd();
				return;
			}

			if (stage != null) {
				// controlCall 1 pushes the current file and index. Reached through onCutsEnd, that
				// index is already the next cut, so a return resumes after the call. controlCall 2
				// pops and jumps back. Both reset the flag on the loaded cut, so it acts once per
				// load of the file.
				if (stage.controlCall == 1) {
					controlData.stackCall(controlData.filename, controlData.indexNum);
					stage.controlCall = 0;
				} else if (stage.controlCall == 2) {
					avgDataControlUser.CALLSTACKS c = controlData.returnCall();
					controlData.jumpfile = c.file;
					controlData.indexNum = c.index;
					stage.controlCall = 0;
				}
			}

			if (!string.IsNullOrEmpty(controlData.jumplabel)) {
				controlData.indexNum = seekLabelIndex(controlData.jumplabel);
				// "scene" is kept when a file jump is pending, so the reloaded cutsStart sees it
				// and loads the Unity scene named by the new filename.
				if (controlData.jumplabel != "scene" || string.IsNullOrEmpty(controlData.jumpfile)) {
					controlData.jumplabel = string.Empty;
				}
			}
			// A file jump reloads through cutsStart, which keeps indexNum (clamped) as set by the
			// label or the call stack.
			if (!string.IsNullOrEmpty(controlData.jumpfile)) {
				controlData.filename = controlData.jumpfile;
				controlData.jumpfile = string.Empty;
				StartCoroutine(cutsStart());
				return;
			}

			//画面表示
			if (cutdata.cuts.Count > controlData.indexNum) {
				StartCoroutine(execSceneView());
				return;
			}

			cutsEnd();
		}

		/// <summary>
		/// Fades BGM out over 1 s and moves the root manager to the node named by the last cut's
		/// jumpOtption.
		/// </summary>
		public void cutsEnd()
		{
			SoundManager5.Instance.StopBgmFadeCut(1f);
			RootManagers.RootManager.nextRootNode(stage.jumpOtption);
			RootManagers.RootManager.GoRootNode();
		}

		/// <summary>
		/// Labels starting with "Begin" map to 0, as do labels not found. Example: "Begin2" gives
		/// 0.
		/// </summary>
		public int seekLabelIndex(string l)
		{
			if (l.IndexOf("Begin") == 0) {
				return 0;
			}
			int n = cutdata.cuts.FindIndex(
				delegate (avgViewControlData a) {
					return a.labelname == l;
				});
			if (n == -1) {
				n = 0;
			}
			return n;
		}

		/// <summary>
		/// Loads from Resources under "scenario/", and returns null for a null or empty name.
		/// </summary>
		public avgViewControlRoot onLoadResBytes(string fn)
		{
			
			if (!string.IsNullOrEmpty(fn)) {
				return BinaryLoad.LoadFromBinaryResources<avgViewControlRoot>("scenario/" + fn);
			}
			
			return null;
		}

		/// <summary>
		/// Path example: fn "ch01" and loadDataDir "data" give streamingAssetsPath/data/ch01.bytes.
		/// A null or empty name returns null.
		/// </summary>
		public avgViewControlRoot onLoadBytes(string fn, BinaryLoad.LoadType md)
		{
			if (!string.IsNullOrEmpty(fn)) {
				string fileName = fn + ".bytes";
				string dataName = options.loadDataDir + "/" + fileName;
				return BinaryLoad.LoadFromBinaryFileZip<avgViewControlRoot>(Application.streamingAssetsPath + "/" + dataName);
			}
			return null;
		}
		#endregion
	}
}
