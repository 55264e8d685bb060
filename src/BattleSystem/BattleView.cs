/*
 * Plays the visual side of a battle: OnExecCue receives string-array cues, decodes the ones that
 * carry data into code objects, and either starts a coroutine or runs a short step for each. Every
 * dispatched handler ends by calling EndSynchronized once its animations, waits or data storage
 * are done. Handlers share state through fields. Make cues fill _make and build the per-unit
 * status panels. The regist cue fills _regist for BattleInit and the later open cue. The make and
 * clear cues collect result and division data that the result and info views read afterwards.
 * Twelve unit sprites are addressed by powered*6+unit, each unit's status panel is found by the
 * matching name statusNN, and every timing is scaled by the battle option speeds through SetWait
 * and SetMove.
 */
namespace BattleSystem {

	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using DG.Tweening;
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.EventSystems;
	using CoreSystem;

	/// <summary>
	/// The handlers dereference the serialized references below directly, so each one must be
	/// assigned in the scene.
	/// </summary>
	public class BattleView : ViewBase {

		/// <summary>
		/// Receives every status panel created in Makes, and switches to its encount layout in
		/// BattleInit's encount branch and in both result views.
		/// </summary>
		[SerializeField]
		BattleUiHandler m_battleUiHandler;

		/// <summary>
		/// Full-screen image faded by BattleInit, BlackIn and BlackOut. It is deactivated once
		/// fully transparent and reactivated by BlackOut before fading back to opaque.
		/// </summary>
		[SerializeField]
		GameObject fadePanel;

		/// <summary>
		/// Source of viewCamera, which positions HUD numbers and plates, and the transform that
		/// CameraMotion tweens.
		/// </summary>
		[SerializeField]
		[CheckComponent("Main Camera")]
		GameObject MainCamera;

		[SerializeField]
		BattleCalc calc;

		[SerializeField]
		GameObject HUD;

		[SerializeField]
		GameObject HUD2;

		[SerializeField]
		GameObject stage;

		/// <summary>
		/// One plate image reused for the engage banner, the next-round banner and the encount
		/// result plate. Its starting localPosition is saved in engagePos so NextRound can put it
		/// back after Encount moves and resizes it.
		/// </summary>
		[SerializeField]
		GameObject engage;

		/// <summary>
		/// Parent of the instantiated status panels. Handlers look up a unit's panel under it by
		/// the name statusNN given in Makes.
		/// </summary>
		[SerializeField]
		GameObject status;

		[SerializeField]
		GameObject round;

		[SerializeField]
		GameObject field;

		[SerializeField]
		GameObject difference;

		[SerializeField]
		GameObject cutin;

		[SerializeField]
		GameObject skillField;

		[SerializeField]
		GameObject encountPanel;

		[SerializeField]
		GameObject basePanel;

		[SerializeField]
		GameObject ResultPanel;

		[SerializeField]
		GameObject FinalResultPanel;

		[SerializeField]
		GameObject encountExplosion;

		[SerializeField]
		GameObject battleScript;

		[SerializeField]
		GameObject divisionInfo;

		/// <summary>
		/// Two surprise banners whose sprites are set in Start. In ShowMotion, index 0 slides
		/// toward x 1152 and index 1 toward x 128.
		/// </summary>
		[SerializeField]
		List<GameObject> surprisePanel;

		/// <summary>
		/// Status panel templates: index 0 serves units whose powered is 0, and index 1 serves any
		/// other powered value.
		/// </summary>
		[SerializeField]
		List<GameObject> unitStatus;

		[SerializeField]
		List<Button> menuButton;

		[SerializeField]
		GameObject atheistPlate;

		/// <summary>
		/// Twelve unit objects indexed by powered*6+unit, so slots 0–5 are one side and 6–11 the
		/// other. Loops here index up to 11, so the list needs at least twelve entries, each
		/// carrying a UnitControl.
		/// </summary>
		[SerializeField]
		private List<GameObject> m_sprite;

		int _target;
		Camera viewCamera;
		bool register = false;
		/// <summary>
		/// Surprise value per side, indexed by powered. Start creates two entries, so powered must
		/// be 0 or 1.
		/// </summary>
		List<int> surpriseSlider;
		/// <summary>
		/// Decoded by the regist cue and read again by the open cue, so regist must arrive first.
		/// </summary>
		RegistCode _regist;
		/// <summary>
		/// Collected in arrival order by make cues. BattleInit uses entry i for sprite slot i.
		/// </summary>
		List<MakeCode> _make;
		/// <summary>
		/// Screen position of each status panel by slot, built in SetStatusPosion.
		/// </summary>
		List<Vector3> statusPosion;
		ResultCode _result;
		GetItemCode _getItem;
		ViewUnitOfBattleEnd _viewUnit;
		/// <summary>
		/// Appended by makeDivisionResult cues and listed by ViewFinalResult.
		/// </summary>
		List<ResultDivisionListCode> _diviList;
		/// <summary>
		/// Filled by makeDiviInfo, emptied by clearDiviInfo and handed to the info panel by
		/// ViewDiviInfo.
		/// </summary>
		List<DiviSionInfoCode> _diviSionInfo;
		FinalResultCode _finalResult;
		GeographicCode _geographic;
		/// <summary>
		/// One flag per sprite slot. Start fills the list and HitEffectClear resets it.
		/// </summary>
		public List<bool> hitEffect = new List<bool>();

		/// <summary>
		/// Set true at the end of BattleInit, just before it calls EndSynchronized.
		/// </summary>
		public bool makeEnd;
		public bool openEnd;
		/// <summary>
		/// Cleared at the start of each Attack. While it is true, TrickCutin skips its cut-in.
		/// </summary>
		public bool skipFlag;
		public static List<bool> soundFlag;
		/// <summary>
		/// True while an engage-plate sequence runs, and cleared by that sequence's final callback.
		/// ShowMotion and Encount do not end while it is set.
		/// </summary>
		bool isPlateSliding;

		[HideInInspector]
		public bool isClick;

		/// <summary>
		/// These option getters read the saved battle options on every access, so a changed option
		/// affects the next wait or tween that is computed.
		/// </summary>
		[HideInInspector]
		public bool waitType {
			get {
				return GameDatas.Instance.optoinData.battleOption.clickWait;
			}
		}

		[HideInInspector]
		public float waitTime {
			get {
				return GameDatas.Instance.optoinData.battleOption.batttleSpeed;
			}
		}

		/// <summary>
		/// Padding that SetWait and SetMove add when sw is true. It is also the moveTime threshold
		/// below which CameraMotion and Attack skip their motion tweens.
		/// </summary>
		[HideInInspector]
		public float miniWait = (float)0.1;

		[HideInInspector]
		public float moveTime {
			get {
				return GameDatas.Instance.optoinData.battleOption.batttleMoved;
			}
		}

		[HideInInspector]
		public bool voice
		{
			get {
				return GameDatas.Instance.optoinData.battleOption.voice;
			}
		}

		[HideInInspector]
		public bool particle
		{
			get {
				return GameDatas.Instance.optoinData.battleOption.particle;
			}
		}

		[HideInInspector]
		public bool viewCutin
		{
			get {
				return GameDatas.Instance.optoinData.battleOption.cutIn;
			}
		}

		[HideInInspector]
		public int scriptEvent
		{
			get {
				return GameDatas.Instance.optoinData.battleOption.script;
			}
		}

		/// <summary>
		/// Scales a base duration by the speed option relative to 1.5, so a speed of 1.5 leaves it
		/// unchanged. For example, w 0.5, waitTime 3 and sw true give 0.5*3/1.5 + 0.1 = 1.1
		/// seconds.
		/// </summary>
		public float SetWait(float w, bool sw = false)
		{
			return w * (float)waitTime / (float)1.5 + ((!sw) ? (float)0 : (float)miniWait);
		}

		/// <summary>
		/// Same formula as SetWait, scaled by moveTime instead. With moveTime 0.75, SetMove(1,
		/// true) is 0.5 + 0.1 = 0.6 seconds, and a moveTime of 0 leaves only the padding, or 0 when
		/// sw is false.
		/// </summary>
		public float SetMove(float w, bool sw = false)
		{
			return w * (float)moveTime / (float)1.5 + ((!sw) ? (float)0 : (float)miniWait);
		}

		/// <summary>
		/// Waits the scaled duration but never less than m. For example, w 1 with waitTime 0.3
		/// scales to 0.2, so the floor m 0.5 is used instead.
		/// </summary>
		public IEnumerator WaitCoroutine(float w, float m)
		{
			yield return new WaitForSeconds((w * waitTime / (float)1.5 < m) ? m : (w * waitTime / (float)1.5));
		}

		/// <summary>
		/// Recomputes isStandBy every frame; it is false while a dialog is open or the game is
		/// quitting.
		/// </summary>
		void Update()
		{
			isStandBy = (!DialogControl.isDialog && !DialogControl.Quiting);
		}

		/// <summary>
		/// Re-runs SetControlComponents, which holds no setup in this class.
		/// </summary>
		public override void ResetControlComponents()
		{
			SetControlComponents();
		}

		public override void SetControlComponents()
		{

		}

		/// <summary>
		/// Creates the per-battle containers and the position table. Cues that touch _make,
		/// _regist, the result codes or statusPosion depend on Start having run before them.
		/// </summary>
		void Start()
		{
			viewCamera = MainCamera.GetComponent<Camera>();
			_make = new List<MakeCode>();
			_regist = new RegistCode();
			BattleView battleView = this;

			var lis = new List<int>();
			lis.Add(0);
			lis.Add(0);
			battleView.surpriseSlider = lis;
			// Saved so NextRound can return the plate to its scene position after Encount
			// repositions it.
			engagePos = engage.GetComponent<RectTransform>().localPosition;
			_result = new ResultCode();
			_getItem = new GetItemCode();
			_viewUnit = new ViewUnitOfBattleEnd();
			_diviList = new List<ResultDivisionListCode>();
			_finalResult = new FinalResultCode();
			_diviSionInfo = new List<DiviSionInfoCode>();
			_geographic = new GeographicCode();
			// Kept hidden until the finalResult cue activates it.
			FinalResultPanel.SetActive(false);

			// HitEffectClear writes indices 0–11, so these twelve entries must exist first.
			for (var i = 0; i < 12; i++) {
				hitEffect.Add(false);
			}
			// Both sprites load from the folder for the current TextResource.mode, so each mode
			// needs its own copies.
			surprisePanel[0].GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/" + "btl_chip02b");
			surprisePanel[1].GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/" + "btl_chip02a");
            // The plate stays visible only when the game data's atheist flag is set.
            if (!GameDatas.Instance.userData.gameData.atheist)
            {
                atheistPlate.SetActive(false);
            }
			SetStatusPosion();

		}

		/// <summary>
		/// Resets the twelve flags in place. It relies on Start having filled the list.
		/// </summary>
		public void HitEffectClear() {
			for (var i = 0; i < 12; i++) {
				hitEffect[i] = false;
			}
		}

		/// <summary>
		/// Builds twelve status positions in slot order. Slots 0–2 sit at x 304, slots 3–5 at x
		/// 524, slots 6–8 at x -304 and slots 9–11 at x -524. Within each group of three, y steps
		/// down by 55 from 27, giving 27, -28 and -83, so slot 4 gets (524, -28).
		/// </summary>
		void SetStatusPosion()
		{
			statusPosion = new List<Vector3>();
			int num = 304, num2 = 27;

			// 12 * 0.5 gives six entries per side; the comparison is done in double.
			for (int i = 0; i < 12 * 0.5; i++)
			{
				statusPosion.Add(new Vector3((i >= 3) ? (num + 220) : num, (i >= 3) ? (num2 - (i - 3) * 55) : (num2 - i * 55), 0f));
			}
			num = -304;
			num2 = 27;
			for (int j = 0; j < 12 * 0.5; j++)
			{
				statusPosion.Add(new Vector3((j >= 3) ? (num - 220) : num, (j >= 3) ? (num2 - (j - 3) * 55) : (num2 - j * 55), 0f));
			}
		}

		/// <summary>
		/// Builds the status panel for one unit at slot powered*6+unit; for example, powered 1 and
		/// unit 2 give slot 8. The panel is named with two digits, such as status08, so later
		/// handlers can find it with status.transform.Find. It starts hidden with its button
		/// disabled, and BattleInit shows it unless the battle is an encount.
		/// </summary>
		IEnumerator Makes(MakeCode _m)
		{
			var _t = _m.powered * 6 + _m.unit;
			GameObject gameObject = (_m.powered != 0) ? unitStatus[1] : unitStatus[0];
			m_sprite[_t].GetComponent<UnitControl>().status = Instantiate(gameObject);
			m_sprite[_t].GetComponent<UnitControl>().status.transform.parent = status.transform;
			m_sprite[_t].GetComponent<UnitControl>().status.name = string.Format("status{0:00}", _t);
			m_battleUiHandler.status.Add(
				m_sprite[_t].GetComponent<UnitControl>().status
			);
			m_sprite[_t].GetComponent<UnitControl>().status.GetComponent<StatusControl>().ButtonInteractive(false);
			m_sprite[_t].GetComponent<UnitControl>().status.GetComponent<StatusControl>().Hide();
			m_sprite[_t].GetComponent<UnitControl>().status.GetComponent<StatusControl>().Init(_m, statusPosion[_t]);
			surpriseSlider[_m.powered] = _m.surprise;
			// At speed 1.5 this pause lasts 0.6 seconds, and EndSynchronized only runs after it.
			yield return new WaitForSeconds(SetWait((float)0.5, true));
			EndSynchronized();
		}

		/// <summary>
		/// Places the visible status buttons into a 3-row by 4-column grid and sets explicit
		/// navigation between them and the menu buttons. Going by statusPosion, the switch fills
		/// each row from x -524 to x 524: row 0 holds slots 9, 6, 0 and 3, row 1 holds 10, 7, 1 and
		/// 4, and row 2 holds 11, 8, 2 and 5. Only buttons whose GameObject is active enter the
		/// grid; other cells stay null.
		/// </summary>
		void SetStatusNavigation()
		{
			List<GameObject> list = new List<GameObject>();
			for (var i = 0; i < 12; i++) {
				list.Add(null);
			}
			var l = 0;
			for (var i = 0; i < 12; i++) {
				switch (i) {
				case 9:
					l = 0;
					break;
				case 6:
					l = 1;
					break;
				case 0:
					l = 2;
					break;
				case 3:
					l = 3;
					break;
				case 10:
					l = 4;
					break;
				case 7:
					l = 5;
					break;
				case 1:
					l = 6;
					break;
				case 4:
					l = 7;
					break;
				case 11:
					l = 8;
					break;
				case 8:
					l = 9;
					break;
				case 2:
					l = 10;
					break;
				case 5:
					l = 11;
					break;
				}
				if (m_sprite[i].GetComponent<UnitControl>().status.GetComponent<StatusControl>().button.activeSelf)
				{
					list[l] = m_sprite[i].GetComponent<UnitControl>().status.GetComponent<StatusControl>().button;
				}
			}
			// Each menu button goes up to the first filled cell in columns 2–3 and down to the
			// first filled cell in columns 0–1. The scan starts at cell 0, so row 0 wins whenever
			// it has a button in that half.
			for (int j = 0; j < menuButton.Count; j++)
			{
				Navigation navigation = menuButton[j].navigation;
				navigation.selectOnUp = list[CheckNavigation(true, list)].GetComponent<Selectable>();
				navigation.selectOnDown = list[CheckNavigation(false, list)].GetComponent<Selectable>();
				menuButton[j].navigation = navigation;
			}
			// Marks cells found empty. Because k runs upward, cells k-4 and k-8 are already marked
			// by the time k is checked.
			List<bool> list2 = new List<bool>
			{
				false,
				false,
				false,
				false,
				false,
				false,
				false,
				false,
				false,
				false,
				false,
				false
			};
			for (int k = 0; k < 12; k++)
			{
				if (list[k] == null)
				{
					list2[k] = true;
				}
				else
				{
					// A button with no filled cell above it in the same column (the same column in
					// lower-numbered rows) gets menuButton[2] as its up target. For example, cell
					// 9 qualifies when cells 1 and 5 are empty.
					if (k < 4 || (k < 8 && list2[k - 4]) || (list2[k - 4] && list2[k - 8]))
					{
						Navigation navigation2 = list[k].GetComponent<Button>().navigation;
						navigation2.selectOnUp = menuButton[2];
						list[k].GetComponent<Button>().navigation = navigation2;
					}
					// Only missing left links are filled. Column 0 takes the first filled cell of
					// k+3, k+2 and k+1, column 1 of k+2 and k+1, and column 2 only k+1; column 3
					// gets no left link here.
					if (list[k].GetComponent<Button>().navigation.selectOnLeft == null)
					{
						switch (k)
						{
						case 0:
						case 4:
						case 8:
						{
							int[] array = new int[]
							{
								k + 3,
								k + 2,
								k + 1
							};
							for (int idx = 0; idx < array.Length; idx++)
							{
								if (list[array[idx]] != null)
								{
									Navigation navigation3 = list[k].GetComponent<Button>().navigation;
									navigation3.selectOnLeft = list[array[idx]].GetComponent<Selectable>();
									list[k].GetComponent<Button>().navigation = navigation3;
									break;
								}
							}
							break;
						}
						case 1:
						case 5:
						case 9:
						{
							int[] array2 = new int[]
							{
								k + 2,
								k + 1
							};
							for (int m = 0; m < array2.Length; m++)
							{
								if (list[array2[m]] != null)
								{
									Navigation navigation4 = list[k].GetComponent<Button>().navigation;
									navigation4.selectOnLeft = list[array2[m]].GetComponent<Selectable>();
									list[k].GetComponent<Button>().navigation = navigation4;
									break;
								}
							}
							break;
						}
						case 2:
						case 6:
						case 10:
							if (list[k + 1] != null)
							{
								Navigation navigation5 = list[k].GetComponent<Button>().navigation;
								navigation5.selectOnLeft = list[k + 1].GetComponent<Selectable>();
								list[k].GetComponent<Button>().navigation = navigation5;
							}
							break;
						}
					}
					// Mirror of the left pass. Column 3 looks at k-3, k-2 and k-1, column 2 at k-2
					// and k-1, and column 1 at k-1; column 0 gets no right link here.
					if (list[k].GetComponent<Button>().navigation.selectOnRight == null)
					{
						switch (k)
						{
						case 3:
						case 7:
						case 11:
						{
							int[] array3 = new int[]
							{
								k - 3,
								k - 2,
								k - 1
							};
							for (int n = 0; n < array3.Length; n++)
							{
								if (list[array3[n]] != null)
								{
									Navigation navigation6 = list[k].GetComponent<Button>().navigation;
									navigation6.selectOnRight = list[array3[n]].GetComponent<Selectable>();
									list[k].GetComponent<Button>().navigation = navigation6;
									break;
								}
							}
							break;
						}
						case 2:
						case 6:
						case 10:
						{
							int[] array4 = new int[]
							{
								k - 2,
								k - 1
							};
							for (int num = 0; num < array4.Length; num++)
							{
								if (list[array4[num]] != null)
								{
									Navigation navigation7 = list[k].GetComponent<Button>().navigation;
									navigation7.selectOnRight = list[array4[num]].GetComponent<Selectable>();
									list[k].GetComponent<Button>().navigation = navigation7;
									break;
								}
							}
							break;
						}
						case 1:
						case 5:
						case 9:
							if (list[k - 1] != null)
							{
								Navigation navigation8 = list[k].GetComponent<Button>().navigation;
								navigation8.selectOnRight = list[k - 1].GetComponent<Selectable>();
								list[k].GetComponent<Button>().navigation = navigation8;
							}
							break;
						}
					}
					// Row 1 cells point down to the same column in row 0. Row 2 cells try row 0
					// first and then row 1. Row 0 cells get no down link here.
					if (list[k].GetComponent<Button>().navigation.selectOnDown == null)
					{
						if (k >= 4 && k - 4 <= 3)
						{
							if (list[k - 4] != null)
							{
								Navigation navigation9 = list[k].GetComponent<Button>().navigation;
								navigation9.selectOnDown = list[k - 4].GetComponent<Selectable>();
								list[k].GetComponent<Button>().navigation = navigation9;
							}
						}
						else if (k >= 8 && k - 8 <= 3)
						{
							int[] array5 = new int[]
							{
								k - 8,
								k - 4
							};
							for (int num2 = 0; num2 < array5.Length; num2++)
							{
								if (list[array5[num2]] != null)
								{
									Navigation navigation10 = list[k].GetComponent<Button>().navigation;
									navigation10.selectOnDown = list[array5[num2]].GetComponent<Selectable>();
									list[k].GetComponent<Button>().navigation = navigation10;
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the lowest filled cell index in columns 2 and 3 when side is true, or in columns
		/// 0 and 1 otherwise. It returns -1 when that half of the grid is empty.
		/// </summary>
		int CheckNavigation(bool side, List<GameObject> btn)
		{
			int result;
			if (side)
			{
				for (int i = 0; i < 12; i++)
				{
					if (!(btn[i] == null))
					{
						if (i == 2 || i == 3 || i == 6 || i == 7 || i == 10 || i == 11)
						{
							result = i;
							return result;
						}
					}
				}
			}
			else
			{
				for (int j = 0; j < 12; j++)
				{
					if (!(btn[j] == null))
					{
						if (j == 0 || j == 1 || j == 4 || j == 5 || j == 8 || j == 9)
						{
							result = j;
							return result;
						}
					}
				}
			}
			return -1;
		}
		/// <summary>
		/// Scene position of the engage plate, captured in Start.
		/// </summary>
		Vector3 engagePos;

		/// <summary>
		/// Prepares all twelve sprites from _make, so _make must hold at least twelve entries in
		/// slot order, then opens the battle in one of two ways. Without an encount, it starts the
		/// engage banner tween and shows every status panel. With an encount, it shows the opening
		/// script lines and the encount panel with each side's summed stats. It ends as soon as the
		/// tween starts, so isPlateSliding stays true until the banner finishes, and ShowMotion
		/// waits on that flag.
		/// </summary>
		IEnumerator BattleInit(List<MakeCode> _make, RegistCode _reg)
		{
			isShow = true;
			// Per-side sums of status[1] to status[4]: list covers slots 0–5 and list2 covers
			// slots 6–11. A unit whose file is none adds nothing.
			List<int> list = new List<int>
			{
				0,
				0,
				0,
				0
			};
			List<int> list2 = new List<int>
			{
				0,
				0,
				0,
				0
			};
			encountPanel.GetComponent<EncountControl>().HideEncount();
			for (int i = 0; i < 12; i++)
			{
				m_sprite[i].GetComponent<UnitControl>().SetUnitActive(false);
				// A file of none clears the sprite. Otherwise the picture loads from unit/ plus
				// the file name.
				if (_make[i].file != "none")
				{
					m_sprite[i].GetComponent<UnitControl>().image.GetComponent<SpriteRenderer>().sprite = BinaryLoad.LoadSprite("unit/" + _make[i].file);
					// Only units whose status[0] is above zero are flagged active, and ShowMotion
					// uses that flag to decide which sprites to switch on.
					if (_make[i].status[0] > 0)
					{
						m_sprite[i].GetComponent<UnitControl>().active = true;
					}
					for (int j = 1; j < 5; j++)
					{
						if (i < 6)
						{
							list[j - 1] += _make[i].status[j];
						}
						else
						{
							list2[j - 1] += _make[i].status[j];
						}
					}
				}
				else
				{
					m_sprite[i].GetComponent<UnitControl>().image.GetComponent<SpriteRenderer>().sprite = null;
				}
				// Surprise offsets apply only outside an encount; ShowMotion later calls
				// UnitSlider on every sprite.
				if (_make[i].surprise > 0 && !_reg.encount)
				{
					m_sprite[i].GetComponent<UnitControl>().SetSurprisePositon(i, _make[i].surprise);
				}
				if (!_reg.encount)
				{
					m_sprite[i].GetComponent<UnitControl>().status.GetComponent<StatusControl>().Show();
				}
			}
			// Fades the black panel out over half a second and deactivates it when the fade
			// completes.
			yield return fadePanel.GetComponent<Image>().DOFade(0f, 0.5f).OnComplete(delegate
			{
				fadePanel.SetActive(false);
			});
			transform.Find("UiPanel/DivisionText").GetComponent<DivisionText>().SetDivisionName(_reg);
			stage.GetComponent<StageData>().CreateStage(_reg.scenery);
			stage.GetComponent<StageData>().MusicPlay(_reg.music);
			if (!_reg.encount)
			{
				// The banner image depends on weekTime.time: btl_engageD when it is 0, btl_engageN
				// otherwise.
				engage.GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/" + ((GameDatas.Instance.userData.gameData.weekTime.time != 0) ? "btl_engageN" : "btl_engageD"));
				isPlateSliding = true;
				// After a 1 s delay, the plate slides in from x 1408 while fading in (both are
				// From tweens), and the start sound fires at 1 s. It holds for SetWait(1, true),
				// then slides to x -128 while fading out, and the last callback clears
				// isPlateSliding.
				DOTween.Sequence().AppendInterval(1f).Append(engage.GetComponent<RectTransform>().DOMoveX(1408f, SetMove(1f, true), false).SetEase(Ease.OutQuint).From<Tweener>()).Join(engage.GetComponent<Image>().DOFade(0f, SetMove(1f, true)).SetEase(Ease.OutQuint).From<Tweener>()).InsertCallback(1f, delegate
				{
					SoundManager5.Instance.PlaySound(string.Empty, "se/SE0856_stagestart", 0f);
				}).AppendInterval(SetWait(1f, true)).Append(engage.GetComponent<RectTransform>().DOMoveX(-128f, SetMove(1f, true), false).SetEase(Ease.InQuint)).Join(engage.GetComponent<Image>().DOFade(0f, SetMove(1f, true)).SetEase(Ease.InQuint)).AppendCallback(delegate
				{
					isPlateSliding = false;
				});
			}
			else
			{
				// Script entries 0–1 are shown now on the sprite at num[0] when num[0] is not
				// negative. GetRange(2, 2) requires the script to hold at least four entries.
				List<string> scriptHead = _reg.script.ToList<string>().GetRange(0, 2);
				List<string> range = _reg.script.ToList<string>().GetRange(2, 2);
				if (_reg.num[0] > -1)
				{
					m_sprite[_reg.num[0]].GetComponent<UnitControl>().ViewScript(scriptHead, viewCamera, HUD2);
				}
				engage.SetActive(false);
				m_battleUiHandler.Encount();
				encountPanel.GetComponent<EncountControl>().ShowEncount(_reg.flag);
				encountPanel.GetComponent<EncountControl>().ViewStatus(list, list2);
			}
			// Set before EndSynchronized, so anything polling makeEnd sees it once initialization
			// has run.
			makeEnd = true;
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Hides the shared plate without stopping any tween that is still running on it.
		/// </summary>
		public void HideNextRound() {
			engage.SetActive(false);
		}

		/// <summary>
		/// Reuses the engage plate for the next-round banner. It restores the sprite, full alpha
		/// and the saved engagePos, then runs the same slide-in, hold and slide-out sequence as
		/// BattleInit with a shorter SetWait(0.5, true) hold. EndSynchronized is called as soon as
		/// the sequence starts, and isPlateSliding tracks when it ends.
		/// </summary>
		IEnumerator NextRound()
		{
			isPlateSliding = true;
			engage.SetActive(true);
			engage.GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/" + "enc_nextround");
			engage.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
			engage.GetComponent<RectTransform>().localPosition = engagePos;
			DOTween.Sequence().AppendInterval(SetWait(1f, true)).Append(engage.GetComponent<RectTransform>().DOMoveX(1408f, SetMove(1f, true), false).SetEase(Ease.OutQuint).From<Tweener>()).Join(engage.GetComponent<Image>().DOFade(0f, SetMove(1f, true)).SetEase(Ease.OutQuint).From<Tweener>()).InsertCallback(1f, delegate
			{
				SoundManager5.Instance.PlaySound(string.Empty, "se/SE0856_stagestart", 0f);
			}).AppendInterval(SetWait((float)0.5, true)).Append(engage.GetComponent<RectTransform>().DOMoveX(-128f, SetMove(1f, true), false).SetEase(Ease.InQuint)).Join(engage.GetComponent<Image>().DOFade(0f, SetMove(1f, true)).SetEase(Ease.InQuint)).AppendCallback(delegate
			{
				isPlateSliding = false;
			});
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// A delete code removes the tactics name shown for its powered side; any other code sets
		/// it.
		/// </summary>
		IEnumerator EntryTactics(TacticsCode _code)
		{
			if (_code.delete)
			{
				transform.Find("UiPanel/DivisionText").GetComponent<DivisionText>().DelDivisionTacticsName(_code.powered);
			}
			else
			{
				transform.Find("UiPanel/DivisionText").GetComponent<DivisionText>().SetDivisionTacticsName(_code);
			}
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Runs the units' entrance. It plays the registered sound, switches on active sprites,
		/// starts each entry animation, then waits until no sprite reports isMove. Encount battles
		/// use shorter base delays of 0.25 s and 0.5 s instead of 1 s. Outside an encount, it then
		/// plays the surprise banners and idles every sprite. It ends only after any plate tween
		/// has finished and the field damage numbers are cleared.
		/// </summary>
		IEnumerator ShowMotion(RegistCode _reg)
		{
			isShow = true;
			yield return new WaitForSeconds(SetWait((!_reg.encount) ? 1f : 0.25f, true));
			SoundManager5.Instance.PlaySound(string.Empty, _reg.sound, 0f);
			for (int ment = 0; ment < m_sprite.Count; ment++)
			{
				if (m_sprite[ment].GetComponent<UnitControl>().active)
				{
					m_sprite[ment].GetComponent<UnitControl>().SetUnitActive(true);
				}
				// Encount battles call UnitEntryNormal; all other battles call UnitEntryEncount.
				if (_reg.encount)
				{
					m_sprite[ment].GetComponent<UnitControl>().UnitEntryNormal(ment);
				}
				else
				{
					m_sprite[ment].GetComponent<UnitControl>().UnitEntryEncount(ment);
				}
			}
			yield return new WaitForSeconds(SetWait((!_reg.encount) ? 1f : 0.5f, false));
			// Polls every frame until no sprite has isMove true, checking each flag through its
			// string form True.
			while (m_sprite.ConvertAll(new System.Converter<GameObject, string>(delegate(GameObject a)
			{
				return a.GetComponent<UnitControl>().isMove.ToString();
			})).Contains("True"))
			{
				yield return 0;
			}
			// A surprise of -1 means no banner; 0 shows surprisePanel[1], 1 shows surprisePanel[0]
			// and 2 shows both. The banners slide in, units move through UnitSlider, the code
			// waits for all moves, and the banners then leave off either edge over a 1.5 s base.
			if (_reg.surprise > -1 && !_reg.encount)
			{
				if (_reg.surprise == 0 || _reg.surprise == 2)
				{
					surprisePanel[1].GetComponent<RectTransform>().DOAnchorPosX((float)128, SetMove((float)0.8, true), false).SetEase(Ease.OutExpo);
				}
				if (_reg.surprise == 1 || _reg.surprise == 2)
				{
					surprisePanel[0].GetComponent<RectTransform>().DOAnchorPosX((float)1152, SetMove((float)0.8, true), false).SetEase(Ease.OutExpo);
				}
				yield return new WaitForSeconds(SetWait((float)1, true));
				for (int n = 0; n < m_sprite.Count; n++)
				{
					m_sprite[n].GetComponent<UnitControl>().UnitSlider(n);
				}
				while (m_sprite.ConvertAll(new System.Converter<GameObject, string>(delegate(GameObject a)
				{
					return a.GetComponent<UnitControl>().isMove.ToString();
				})).Contains("True"))
				{
					yield return 0;
				}
				if (_reg.surprise == 0 || _reg.surprise == 2)
				{
					surprisePanel[1].GetComponent<RectTransform>().DOAnchorPosX((float)(-128), SetMove(1.5f, true), false).SetEase(Ease.InExpo);
				}
				if (_reg.surprise == 1 || _reg.surprise == 2)
				{
					surprisePanel[0].GetComponent<RectTransform>().DOAnchorPosX((float)1408, SetMove(1.5f, true), false).SetEase(Ease.InExpo);
				}
			}
			if (!_reg.encount)
			{
				for (int n = 0; n < m_sprite.Count; n++)
				{
					m_sprite[n].GetComponent<UnitControl>().Idle();
				}
			}
			// Does not end while a plate tween from BattleInit, NextRound or Encount is still
			// running.
			while (isPlateSliding)
			{
				yield return 0;
			}
			field.GetComponent<FieldValueControl>().DelDamage();
			EndSynchronized();
		}

		/// <summary>
		/// Tweens the camera to x and z and rotates it to r, unless the camera-motion setting is
		/// off or moveTime is below miniWait. At moveTime 1.5, the moves last 0.6 s and the
		/// rotation 0.85 s.
		/// </summary>
		void CameraMotion(float x, float z, Vector3 r)
		{
			if (!UIMod.Settings.Instance.Gameplay.CameraMotion)
				return;

			if (moveTime >= miniWait)
			{
				MainCamera.transform.DOMoveX(x, SetMove(0.5f, true), false).SetEase(Ease.OutCubic);
				MainCamera.transform.DOMoveZ(z, SetMove(0.5f, true), false).SetEase(Ease.OutCubic);
				MainCamera.transform.DOLocalRotate(r, SetMove((float)0.75, true), RotateMode.Fast).SetEase(Ease.OutCubic);
			}
		}

		/// <summary>
		/// Only marks the view as hidden; no animation runs.
		/// </summary>
		IEnumerator CloseMotion()
		{
			isShow = false;
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Jumps every active DOTween tween to its end, with callbacks disabled.
		/// </summary>
		IEnumerator AllComplete()
		{
			DOTween.CompleteAll(false);
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Plays the encount clash. It fires the explosion and sound, removes killed units from the
		/// encount panel, shows the damage for index 0 and then index 1, and then the result. The
		/// engage plate is moved to (0, 100), resized to 330×260, slid in from x 1408 and out to x
		/// -128. Once the plate finishes, the script balloons opened by BattleInit are hidden.
		/// </summary>
		IEnumerator Encount(EncountCode _enc)
		{
			isPlateSliding = true;
			SoundManager5.Instance.PlaySound(string.Empty, "se/SE0332_thunder.magic10", 0f);
			encountExplosion.GetComponent<ParticleSystem>().Play();
			encountPanel.GetComponent<EncountControl>().DelUnits(_enc.killed);
			yield return new WaitForSeconds(SetWait(0.5f, false));
			encountPanel.GetComponent<EncountControl>().ViewDamage(_enc.damages[0], "damage72", viewCamera, HUD, 0);
			encountPanel.GetComponent<EncountControl>().ViewDamage(_enc.damages[1], "damage72", viewCamera, HUD, 1);
			yield return new WaitForSeconds(SetWait(0.5f, false));
			encountPanel.GetComponent<EncountControl>().ViewResult(_enc.result);
			engage.GetComponent<RectTransform>().localPosition = new Vector3(0f, 100f, 0f);
			engage.GetComponent<RectTransform>().sizeDelta = new Vector2(330f, 260f);
			engage.SetActive(true);
			DOTween.Sequence().Append(engage.GetComponent<RectTransform>().DOMoveX(1408f, SetMove(0.5f, true), false).SetEase(Ease.OutQuint).From<Tweener>()).Join(engage.GetComponent<Image>().DOFade(0f, SetMove(0.5f, true)).SetEase(Ease.OutQuint).From<Tweener>()).AppendInterval(0.5f).Append(engage.GetComponent<RectTransform>().DOMoveX(-128f, SetMove(0.5f, true), false).SetEase(Ease.InQuint)).Join(engage.GetComponent<Image>().DOFade(0f, SetMove(0.5f, true)).SetEase(Ease.InQuint)).AppendCallback(delegate
			{
				isPlateSliding = false;
			});
			while (isPlateSliding)
			{
				yield return 0;
			}
			for (int ment = 0; ment < 12; ment++)
			{
				m_sprite[ment].GetComponent<UnitControl>().HideScript();
			}
			yield return new WaitForSeconds(SetWait((float)0.5, true));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Fades the black panel to transparent. Unlike BlackOut, it then waits a fixed
		/// SetWait(0.5, true) pause instead of the tween's completion.
		/// </summary>
		public IEnumerator BlackIn()
		{
			yield return fadePanel.GetComponent<Image>().DOFade(0f, 0.5f).OnComplete(delegate
			{
				fadePanel.SetActive(false);
			});
			yield return new WaitForSeconds(SetWait(0.5f, true));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Shows the panel and fades it to opaque, polling isFade, which the completion callback
		/// clears. It therefore ends only after the 0.5 s fade has finished.
		/// </summary>
		public IEnumerator BlackOut()
		{
			fadePanel.SetActive(true);
			bool isFade = true;
			yield return fadePanel.GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(delegate
			{
				isFade = false;
			});
			while (isFade)
			{
				yield return 0;
			}
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// True after OnActiveWaitModal has activated the CanvasWaitButton modal. Delete and
		/// OnPassiveWaitModal clear it when they restore the modal.
		/// </summary>
		public bool isWaitModal;
		/// <summary>
		/// Clears the board after an action. The camera returns to the origin, and each sprite's
		/// damage numbers, plates and script are removed and running moves are finished through
		/// MoveComplete. It then waits until every sprite's isMove is false before restoring the
		/// modal.
		/// </summary>
		IEnumerator Delete()
		{
			CameraMotion(0f, 0f, Vector3.zero);
			for (var i = 0; i < 12; i++) {
				m_sprite[i].GetComponent<UnitControl>().DelDamage();
				m_sprite[i].GetComponent<UnitControl>().DelPlate();
				m_sprite[i].GetComponent<UnitControl>().HideScript();
				m_sprite[i].GetComponent<UnitControl>().MoveComplete();
			}
			field.GetComponent<FieldValueControl>().DelDamage();
			while (m_sprite.ConvertAll<string>(delegate(GameObject a)
				{
					return a.GetComponent<UnitControl>().isMove.ToString();
				}).Contains("True"))
			{
				yield return 0;
			}
			CoreModalControl.Instance.restorModal();
			isWaitModal = false;
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// The flag stops repeated modal cues from activating the wait modal twice.
		/// </summary>
		void OnActiveWaitModal()
		{
			if (!isWaitModal)
			{
				CoreModalControl.Instance.activeModal("CanvasWaitButton");
				isWaitModal = true;
			}
			EndSynchronized();
		}

		/// <summary>
		/// Restores the modal unconditionally, whether or not a wait modal was active.
		/// </summary>
		void OnPassiveWaitModal()
		{
			CoreModalControl.Instance.restorModal();
			isWaitModal = false;
			EndSynchronized();
		}

		/// <summary>
		/// Shows the trick cut-in only when cut-ins are enabled and skipFlag is false, closing it
		/// after CutInWait returns. EndSynchronized runs in both cases.
		/// </summary>
		IEnumerator TrickCutin(TrickCode trick)
		{
			if (viewCutin && !skipFlag) {
				cutin.GetComponent<CutinControl>().InitTrick(trick.powered, trick.text, trick.file);
				yield return StartCoroutine(cutin.GetComponent<CutinControl>().PlayTrick(trick.powered));
				yield return StartCoroutine(cutin.GetComponent<CutinControl>().CutInWait());
				cutin.GetComponent<CutinControl>().Close();
			}
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Applies the life change that ends an Attack or Defend. Death and resuscitation update
		/// both the sprite and its statusNN panel. Recovery runs UnitControl.Recovery to
		/// completion, then shows the recovered amount, indexed after damageCount hits, and the
		/// J018 plate. A value of none, or any other string, does nothing. EndSynchronized is left
		/// to the calling handler.
		/// </summary>
		IEnumerator DeadOrAlive(string life, int num, int recovery, int damageCount, List<int> parameter, string scream) {
			if (life != "none") {
				if (life == "death") {
					m_sprite[num].GetComponent<UnitControl>().Death(scream);
					status.transform.Find(string.Format("status{0:00}", num)).
						GetComponent<StatusControl>().Death();
				}
				if (life == "resuscitation") {
					m_sprite[num].GetComponent<UnitControl>().Revive();
					status.transform.Find(string.Format("status{0:00}", num)).
						GetComponent<StatusControl>().Revive();
				}

				if (life == "recovery") {
					yield return StartCoroutine(m_sprite[num].GetComponent<UnitControl>()
					 .Recovery(status.transform.Find(string.Format("status{0:00}", num)).GetComponent<StatusControl>(), parameter, recovery, scream));
					m_sprite[num].GetComponent<UnitControl>().DelDamage();
					yield return new WaitForSeconds(SetWait(0.2f, true));
					m_sprite[num].GetComponent<UnitControl>()
						.ViewDamage(recovery, "recovery", viewCamera, HUD, false, damageCount);
					m_sprite[num].GetComponent<UnitControl>().ViewPlate(new List<string> {
						"J018"
					}, viewCamera, HUD, 2);
				}
			}
		}

		/// <summary>
		/// Animates one action by the unit at _att.num. With a cut-in list, it only plays the
		/// cut-in (if enabled) and, for displayAll, the attack and defense effects. Otherwise it
		/// moves both sides, turns the camera, and plays the attack effects, script and plates. It
		/// then shows each damage entry on the actor with reaction effects, and finishes with
		/// ailments and DeadOrAlive. Defend begins by waiting for isMove to clear on every sprite.
		/// </summary>
		IEnumerator Attack(AttackCode _att) {
			skipFlag = false;
			if (_att.cutin.Count > 0) {
				if (viewCutin) {
					if (_att.cutin[0] == "unit") {
						cutin.GetComponent<CutinControl>().InitUnit(_att.unit[0], _att.cutin);
						yield return StartCoroutine(cutin.GetComponent<CutinControl>().PlayUnit(_att.unit[0]));
					} else {
						cutin.GetComponent<CutinControl>().InitGraphic(_att.unit[0], _att.cutin);
						yield return StartCoroutine(cutin.GetComponent<CutinControl>().playGraphic(_att.unit[0]));
					}
					yield return StartCoroutine(cutin.GetComponent<CutinControl>().CutInWait());
					cutin.GetComponent<CutinControl>().Close();
				}
				if (_att.displayAll) {
					if (_att.effectA > -1 && particle) {
						m_sprite[_att.num].GetComponent<UnitControl>().PlayEffect(10, _att.effectA, _att.soundA, new int[] { _att.num });
					}
					if (_att.effectD > -1 && particle) {
						m_sprite[_att.num].GetComponent<UnitControl>().PlayEffect(11, _att.effectD, _att.soundD, new int[] { _att.num });
					}
				}
			} else {
				// Motions need moveTime strictly above miniWait, whereas CameraMotion also accepts
				// an equal value.
				if (moveTime > miniWait)
					m_sprite[_att.num].GetComponent<UnitControl>().Attack();
				// num is the first slot of the actor's side and num2 the first slot of the other
				// side; actor 7 gives num 6 and num2 0.
				int num = (_att.num > 5) ? 6 : 0;
				int num2 = (_att.num <= 5) ? 6 : 0;
				// A friendly action plays FriendlyAttack on the actor's own side and AttackSaved
				// on the other. Otherwise the own side plays AttackSaved and, when motion is
				// enabled, the other side steps aside with DefendMove.
				if (_att.friendly) {
					for (int i = num; i < num + 6; i++) {
						status.transform.Find(
							string.Format("status{0:00}", i)).
							GetComponent<StatusControl>().SetBattleCursor(-1);
						if (i != _att.num) {
							m_sprite[i].GetComponent<UnitControl>().FriendlyAttack();
						}
					}
					for (int j = num2; j < num2 + 6; j++) {
						status.transform.Find(
							string.Format("status{0:00}", j)).
							GetComponent<StatusControl>().SetBattleCursor(-1);
						if (j != _att.num) {
							m_sprite[j].GetComponent<UnitControl>().AttackSaved(j);
						}
					}
				} else {
					for (int k = num; k < num + 6; k++) {
						status.transform.Find(
							string.Format("status{0:00}", k)).
							GetComponent<StatusControl>().SetBattleCursor(-1);
						if (k != _att.num) {
							m_sprite[k].GetComponent<UnitControl>().AttackSaved(k);
						}
					}
					if (moveTime > miniWait) {
						for (var i = num2; i < num2 + 6; i++) {
							status.transform.Find(
								string.Format("status{0:00}", i)).
								GetComponent<StatusControl>().SetBattleCursor(-1);
							// The offset depends on slot: 0–2 get 0.5, 3–5 get 2, 6–8 get -0.5 and
							// 9–11 get -2. The y rotation is 45 when the actor is in slots 6–11
							// and -45 otherwise.
							m_sprite[i].GetComponent<UnitControl>().DefendMove((i >= 3) ? ((i >= 6) ? ((i >= 9) ? -2f : -0.5f) : 2f) : 0.5f, new Vector3(0f, (_att.num >= 6) ? 45f : -45f, 0f));
						}
					}
				}
				// The camera shifts to x 1 and turns 4.5 degrees for actors in slots 6–11, and the
				// mirror values for slots 0–5.
				CameraMotion((_att.num >= 6) ? 1f : -1f, 0f, new Vector3(0f, (_att.num >= 6) ? 4.5f : -4.5f, 0f));
				while (m_sprite.ConvertAll<string>(new System.Converter<GameObject, string>(delegate(GameObject a) {
					return a.GetComponent<UnitControl>().isMove.ToString();
				})).Contains("True")) {
					yield return 0;
				}
				if (_att.displayAll) {
					if (_att.effectA > -1 && particle) {
						m_sprite[_att.num].GetComponent<UnitControl>().PlayEffect(10, _att.effectA, _att.soundA, new int[] { _att.num });
					}
				} else {
					if (_att.effectA > -1 && particle) {
						// Plays one effect per hit on all targets. With more than one hit, each is
						// followed by a random SetWait(0.005–0.15, true) pause.
						for (var l = 0; l < _att.dmgCount; l++) {
							m_sprite[_att.num].GetComponent<UnitControl>()
								.PlayEffect(0, _att.effectA, _att.soundA, _att.target.ToArray());
							if (_att.dmgCount > 1) {
								yield return new WaitForSeconds(SetWait(Random.Range(0.005f, 0.15f), true));
							}
						}
					}
				}
				yield return new WaitForSeconds(SetMove(0.3f, false));
				// When a script is present, entry 0 is replaced with the unit's unique text. Entry
				// 1, parsed as an int, selects a line from the unit's attack list through
				// TextResource.iMode, with calc.battleDivision indexed by unit[0] and then
				// unit[1]. The decoded code object is changed in place.
				if (_att.script.Count > 1) {
					_att.script[0] = calc.battleDivision[_att.unit[0]].unit[_att.unit[1]].unique;
					_att.script[1] = calc.battleDivision[_att.unit[0]].unit[_att.unit[1]].unitDatas.attack[TextResource.iMode(int.Parse(_att.script[1]), 3)];
					m_sprite[_att.num].GetComponent<UnitControl>().ViewScript(_att.script, viewCamera, HUD);
				}
				if (_att.panelAtt.Count > 0) {
					m_sprite[_att.num].GetComponent<UnitControl>().ViewPlate(_att.panelAtt, viewCamera, HUD, 1);
				}
				yield return new WaitForSeconds(SetMove(0.25f, false));
				status.transform.Find(string.Format("status{0:00}", _att.num)).GetComponent<StatusControl>().SetBattleCursor(0);
				if (_att.viewDamage) {
					// One WaitForSeconds is built and reused for every hit, so all hit pauses have
					// the same length even if the speed option changes mid-loop.
					WaitForSeconds wait = new WaitForSeconds(SetWait(0.3f, false));
					for (var i = 0; i < _att.damage.Count; i++) {
						var on = false;
						if (particle) {
							// Reaction effects need the particle option. V008 or J017 among the
							// defense plates gives a parry reaction, and J016 with zero damage
							// gives an evade. Otherwise negative damage plays a heal and any other
							// value a hit shake.
							if (_att.panelDef.FindIndex(delegate (string a) {
								return a == "V008";
							}) > -1 || _att.panelDef.FindIndex(delegate (string a) {
								return a == "J017";
							}) > -1) {
								// The effect target id joins unit[0] and unit[1] as digits and
								// parses the result: unit [1, 3] gives 13 and unit [0, 4] gives 4.
								m_sprite[_att.num].GetComponent<UnitControl>().PlayEffect(1, 2, "SE0046_armshoot_sword03", new int[] {
										int.Parse(string.Format("{0}{1}", _att.unit[0], _att.unit[1]))
									});
								if (_att.damage[i] < 0) {
									m_sprite[_att.num].GetComponent<UnitControl>().HeelMotion();
								} else {
									m_sprite[_att.num].GetComponent<UnitControl>().ParryingMotion();
								}
							} else if (_att.panelDef.Find(delegate (string a) {
								return a == "J016";
							}) != null && _att.damage[i] == 0) {
								m_sprite[_att.num].GetComponent<UnitControl>().PlayEffect(1, 47, "SE0102_knuckle_air06", new int[] {
										int.Parse(string.Format("{0}{1}", _att.unit[0], _att.unit[1]))
									});
								if (_att.damage[i] < 0) {
									m_sprite[_att.num].GetComponent<UnitControl>().HeelMotion();
								} else {
									m_sprite[_att.num].GetComponent<UnitControl>().AvoidMotion();
								}
							} else {

								if (_att.damage[i] < 0) {
									m_sprite[_att.num].GetComponent<UnitControl>().PlayEffect(1, 40, "SE0378_healingmagic.01", new int[] {
											int.Parse(string.Format("{0}{1}", _att.unit[0], _att.unit[1]))
										});
									m_sprite[_att.num].GetComponent<UnitControl>().HeelMotion();
								} else {
									if (_att.effectD > -1) {
										m_sprite[_att.num].GetComponent<UnitControl>().PlayEffect(1, _att.effectD, _att.soundD, new int[] {
												int.Parse(string.Format("{0}{1}", _att.unit[0], _att.unit[1]))
											});
									}
									// The first shake value is 0.5 up to 999 damage and 0.75
									// above. The second is 0.5 for damage of zero or less and 0.75
									// otherwise.
									m_sprite[_att.num].GetComponent<UnitControl>().ShakeMotion((_att.damage[i] <= 999) ? 0.5f : 0.75f, (_att.damage[i] <= 0) ? 0.5f : 0.75f, 0);
								}

							}
						}
						// on is true for every hit but the last and is passed to ViewDamage.
						// Damage of -1 or less is labelled recovery and anything else counter.
						if (i < _att.damage.Count - 1) {
							on = true;
						}
						m_sprite[_att.num].GetComponent<UnitControl>()
							.ViewDamage(_att.damage[i], (_att.damage[i] <= -1) ? "recovery" : "counter", viewCamera, HUD, on, i);
						// The status panel animates after each hit, receiving the full damage list
						// and barrier each time.
						status.transform.Find(string.Format("status{0:00}", _att.num)).GetComponent<StatusControl>().Anims(_att.status, _att.damage, _att.barrier);
						yield return wait;
					}
				}

				if (_att.panelDef.Count > 0) {
					m_sprite[_att.num].GetComponent<UnitControl>().ViewPlate(_att.panelDef, viewCamera, HUD, 0);
				}
				if (_att.panelEnv.Count > 0) {
					m_sprite[_att.num].GetComponent<UnitControl>().ViewPlate(_att.panelEnv, viewCamera, HUD, 2);
				}
				// An I013 attack plate adds the explosion and bomb sound, but only when particles
				// are enabled.
				if (_att.panelAtt.FindIndex(delegate (string a) {
					return a == "I013";
				}) != -1 && particle) {
					SoundManager5.Instance.PlaySound(string.Empty, "se/SE0172_bomb05", 0f);
					encountExplosion.GetComponent<ParticleSystem>().Play();
				}
				m_sprite[_att.num].GetComponent<UnitControl>().Ailment(_att.ailment);
				m_sprite[_att.num].GetComponent<UnitControl>().AilmentCheck();
				// Runs to completion before EndSynchronized is called.
				yield return StartCoroutine(DeadOrAlive(_att.life, _att.num, _att.recovery, _att.damage.Count, _att.status, _att.scream));
			}
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Animates the receiving side of an action on unit _def.num, starting only once no sprite
		/// reports isMove. Hit effects from effectA fire once per damage entry with no pauses
		/// between them. Script and attack plates follow, then an optional protection effect and a
		/// wait for any playing cut-in. Each damage entry then shows a reaction and a number, and
		/// the status panel animates once after all hits.
		/// </summary>
		IEnumerator Defend(DefendCode _def)
		{
			while (m_sprite.ConvertAll<string>(new System.Converter<GameObject, string>(delegate(GameObject a)
			{
				return a.GetComponent<UnitControl>().isMove.ToString();
			})).Contains("True"))
			{
				yield return 0;
			}
			if (_def.viewDamage && particle && _def.effectA > -1)
			{
				for (int i = 0; i < _def.damage.Count; i++)
				{
					m_sprite[_def.num].GetComponent<UnitControl>().PlayEffect(0, _def.effectA, _def.soundA, new int[]
					{
						_def.target
					});
				}
			}
			yield return new WaitForSeconds(SetMove(0.5f, false));
			if (_def.script.Count > 1)
			{
				_def.script[0] = calc.battleDivision[_def.unit[0]].unit[_def.unit[1]].unique;
				_def.script[1] = calc.battleDivision[_def.unit[0]].unit[_def.unit[1]].unitDatas.attack[TextResource.iMode(int.Parse(_def.script[1]), 3)];
				m_sprite[_def.num].GetComponent<UnitControl>().ViewScript(_def.script, viewCamera, HUD);
			}
			if (_def.panelAtt.Count > 0)
			{
				m_sprite[_def.num].GetComponent<UnitControl>().ViewPlate(_def.panelAtt, viewCamera, HUD, 1);
			}
			// protection names a slot within unit[0]'s side: side 0 uses the index as is and any
			// other side adds 6. For example, unit[0] 1 with protection 2 gives slot 8 and target
			// id 12.
			if (_def.protection > -1)
			{
				int num = (_def.unit[0] != 0) ? (_def.protection + 6) : _def.protection;
				if (particle)
				{
					m_sprite[num].GetComponent<UnitControl>().PlayEffect(1, 1, string.Empty, new int[]
					{
						int.Parse(string.Format("{0}{1}", _def.unit[0], _def.protection))
					});
				}
			}
			if (_def.cutin && viewCutin)
			{
				while (cutin.GetComponent<CutinControl>().isPlay)
				{
					yield return null;
				}
			}
			status.transform.Find(string.Format("status{0:00}", _def.num)).GetComponent<StatusControl>().SetBattleCursor(1);
			if (_def.viewDamage)
			{
				WaitForSeconds wait = new WaitForSeconds(SetWait(0.3f, false));
				for (int i = 0; i < _def.damage.Count; i++)
				{
					if (particle)
					{
						// Here J009 or J017 means a parry, and J010, or J016 with zero damage,
						// means an evade. Heals here use the light magic sound.
						if (_def.panelDef.FindIndex(delegate(string a)
						{
							return a == "J009";
						}) > -1 || _def.panelDef.FindIndex(delegate(string a)
						{
							return a == "J017";
						}) > -1)
						{
							m_sprite[_def.num].GetComponent<UnitControl>().PlayEffect(1, 2, "SE0046_armshoot_sword03", new int[]
							{
								int.Parse(string.Format("{0}{1}", _def.unit[0], _def.unit[1]))
							});
							if (_def.damage[i] < 0)
							{
								m_sprite[_def.num].GetComponent<UnitControl>().HeelMotion();
							}
							else
							{
								m_sprite[_def.num].GetComponent<UnitControl>().ParryingMotion();
							}
						}
						else if (_def.panelDef.Find(delegate(string a)
						{
							return a == "J010";
						}) != null || (_def.panelDef.Find(delegate(string a)
						{
							return a == "J016";
						}) != null && _def.damage[i] == 0))
						{
							m_sprite[_def.num].GetComponent<UnitControl>().PlayEffect(1, 47, "SE0102_knuckle_air06", new int[]
							{
								int.Parse(string.Format("{0}{1}", _def.unit[0], _def.unit[1]))
							});
							if (_def.damage[i] < 0)
							{
								m_sprite[_def.num].GetComponent<UnitControl>().HeelMotion();
							}
							else
							{
								m_sprite[_def.num].GetComponent<UnitControl>().AvoidMotion();
							}
						}
						else
						{

							if (_def.damage[i] < 0)
							{
								m_sprite[_def.num].GetComponent<UnitControl>().PlayEffect(1, 40, "SE0335_light.magic01", new int[]
								{
									int.Parse(string.Format("{0}{1}", _def.unit[0], _def.unit[1]))
								});
								m_sprite[_def.num].GetComponent<UnitControl>().HeelMotion();
							}
							else
							{
								if (_def.effectD > -1)
								{
									m_sprite[_def.num].GetComponent<UnitControl>().PlayEffect(1, _def.effectD, _def.soundD, new int[]
									{
										int.Parse(string.Format("{0}{1}", _def.unit[0], _def.unit[1]))
									});
								}
								m_sprite[_def.num].GetComponent<UnitControl>().ShakeMotion((_def.damage[i] <= 999) ? 0.5f : 0.75f, (_def.damage[i] <= 0) ? 0.5f : 0.75f, 0);
							}
						}
					}
					bool stack = false;
					if (i < _def.damage.Count - 1)
					{
						stack = true;
					}
					// Values of -1 or less are shown as recovery and all others as damage.
					m_sprite[_def.num].GetComponent<UnitControl>().ViewDamage(_def.damage[i], (_def.damage[i] <= -1) ? "recovery" : "damage", viewCamera, HUD, stack, i);
					yield return wait;
				}
				status.transform.Find(string.Format("status{0:00}", _def.num)).GetComponent<StatusControl>().Anims(_def.status, _def.damage, _def.barrier);
			}
			if (_def.panelDef.Count > 0)
			{
				m_sprite[_def.num].GetComponent<UnitControl>().ViewPlate(_def.panelDef, viewCamera, HUD, 0);
			}
			if (_def.panelEnv.Count > 0)
			{
				m_sprite[_def.num].GetComponent<UnitControl>().ViewPlate(_def.panelEnv, viewCamera, HUD, 2);
			}
			// This explosion plays without checking the particle option.
			if (_def.panelAtt.FindIndex(delegate(string a)
			{
				return a == "I013";
			}) != -1)
			{
				SoundManager5.Instance.PlaySound(string.Empty, "se/SE0172_bomb05", 0f);
				encountExplosion.GetComponent<ParticleSystem>().Play();
			}

			yield return new WaitForSeconds(SetWait(0.5f, false));
			m_sprite[_def.num].GetComponent<UnitControl>().Ailment(_def.ailment);
			m_sprite[_def.num].GetComponent<UnitControl>().AilmentCheck();
			yield return StartCoroutine(DeadOrAlive(_def.life, _def.num, _def.recovery, _def.damage.Count, _def.status, _def.scream));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Waits for a running cut-in when the cue is flagged, then initializes the round display.
		/// For a non-empty plate, it also plays the tick sound and shows the plate as type 5.
		/// </summary>
		IEnumerator EntryRound(RoundCode _code)
		{
			if (_code.cutin && viewCutin)
			{
				while (cutin.GetComponent<CutinControl>().isPlay)
				{
					yield return null;
				}
			}
			round.GetComponent<RoundControl>().RoundInit(_code);
			if (!string.IsNullOrEmpty(_code.plate))
			{
				if (_code.plate == "P001")
				{
					SoundManager5.Instance.PlaySound(string.Empty, "se/SE0007_tick-tock.vintage", 0f);
				}
				else
				{
					SoundManager5.Instance.PlaySound(string.Empty, "se/SE0007_tick-tock.vintage", 0f);
				}
				round.GetComponent<RoundControl>().ViewPlate(_code.plate, viewCamera, HUD, 5, 0);
			}
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Updates a side's buff icons from a field code. For each stat, a value of 0 removes its
		/// icon if GetIcons finds it, and 100 leaves the icon unchanged. Any other value creates
		/// the icon with a formatted label and pauses for SetWait(0.25, false). The sound plays
		/// only when CreateIcon returns true, but the pause happens either way.
		/// </summary>
		IEnumerator EntryField(FieldCode _code)
		{
			if (_code.cutin && viewCutin)
			{
				while (cutin.GetComponent<CutinControl>().isPlay)
				{
					yield return null;
				}
			}
			SkillField sk = skillField.GetComponent<SkillField>();
			if (_code.pow == 0)
			{
				int num;
				if ((num = sk.GetIcons(_code.powered, "ste22")) != -1)
				{
					sk.DelIcons(_code.powered, num);
				}
			}
			else if (_code.pow != 100)
			{
				// The format +##;-## adds an explicit sign, so 20 shows +20 and -15 shows -15.
				// Positive values use the drain sound and negative values the eraser sound.
				if (sk.CreateIcon(_code.powered, Resources.Load<Sprite>(TextResource.mode + "/battles/" + "ste22"), _code.pow.ToString("+##;-##")))
				{
					SoundManager5.Instance.PlaySound(string.Empty, "se/" + ((_code.pow > 0) ? "SE0360_drain.magic02" : "SE0424_erasermasic.04"), 0f);
				}
				yield return new WaitForSeconds(SetWait((float)0.25, false));
			}

			if (_code.def == 0)
			{
				int num2;
				if ((num2 = sk.GetIcons(_code.powered, "ste23")) != -1)
				{
					sk.DelIcons(_code.powered, num2);
				}
			}
			else if (_code.def != 100)
			{
				if (sk.CreateIcon(_code.powered, Resources.Load<Sprite>(TextResource.mode + "/battles/" + "ste23"), _code.def.ToString("+##;-##")))
				{
					SoundManager5.Instance.PlaySound(string.Empty, "se/" + ((_code.def > 0) ? "SE0360_drain.magic02" : "SE0424_erasermasic.04"), 0f);
				}
				yield return new WaitForSeconds(SetWait((float)0.25, false));
			}
			if (_code.spd == 0)
			{
				int num3;
				if ((num3 = sk.GetIcons(_code.powered, "ste24")) != -1)
				{
					sk.DelIcons(_code.powered, num3);
				}
			}
			else if (_code.spd != 100)
			{
				if (sk.CreateIcon(_code.powered, Resources.Load<Sprite>(TextResource.mode + "/battles/" + "ste24"), _code.spd.ToString("+##;-##")))
				{
					SoundManager5.Instance.PlaySound(string.Empty, "se/" + ((_code.spd > 0) ? "SE0360_drain.magic02" : "SE0424_erasermasic.04"), 0f);
				}
				yield return new WaitForSeconds(SetWait((float)0.25, false));
			}
			if (_code.wis == 0)
			{
				int num4;
				if ((num4 = sk.GetIcons(_code.powered, "ste25")) != -1)
				{
					sk.DelIcons(_code.powered, num4);
				}
			}
			else if (_code.wis != 100)
			{
				if (sk.CreateIcon(_code.powered, Resources.Load<Sprite>(TextResource.mode + "/battles/" + "ste25"), _code.wis.ToString("+##;-##")))
				{
					SoundManager5.Instance.PlaySound(string.Empty, "se/" + ((_code.wis > 0) ? "SE0360_drain.magic02" : "SE0424_erasermasic.04"), 0f);
				}
				yield return new WaitForSeconds(SetWait((float)0.25, false));
			}
			if (_code.fool == 0)
			{
				int num5;
				if ((num5 = sk.GetIcons(_code.powered, "ste21")) != -1)
				{
					sk.DelIcons(_code.powered, num5);
				}
			}
			else if (_code.fool != 100)
			{
				// The format x# puts a literal x before the number, so 3 shows x3.
				if (sk.CreateIcon(_code.powered, Resources.Load<Sprite>(TextResource.mode + "/battles/" + "ste21"), _code.fool.ToString("x#")))
				{
					SoundManager5.Instance.PlaySound(string.Empty, "se/SE0427_defensedownmagic.01", 0f);
				}
				yield return new WaitForSeconds(SetWait((float)0.25, false));
			}
			if (_code.cure == 0)
			{
				int num6;
				if ((num6 = sk.GetIcons(_code.powered, "ste26")) != -1)
				{
					sk.DelIcons(_code.powered, num6);
				}
			}
			else if (_code.cure != 100)
			{
				if (sk.CreateIcon(_code.powered, Resources.Load<Sprite>(TextResource.mode + "/battles/" + "ste26"), _code.cure.ToString("x#")))
				{
					SoundManager5.Instance.PlaySound(string.Empty, "se/SE0392_treatmentmagic.04", 0f);
				}
				yield return new WaitForSeconds(SetWait((float)0.25, false));
			}
			// Each sp entry maps to an icon named by its index (ste00, ste01 and so on) and
			// follows the same 0 and 100 rules.
			for (int i = 0; i < _code.sp.Count; i++)
			{
				if (_code.sp[i] == 0)
				{
					int num7;
					if ((num7 = sk.GetIcons(_code.powered, string.Format("ste{0:00}", i))) != -1)
					{
						sk.DelIcons(_code.powered, num7);
					}
				}
				else if (_code.sp[i] != 100)
				{
					if (sk.CreateIcon(_code.powered, Resources.Load<Sprite>(string.Format(TextResource.mode + "/battles/" + "ste{0:00}", i)), _code.sp[i].ToString("x#")))
					{
						SoundManager5.Instance.PlaySound(string.Empty, "se/SE0372_gravity.magic04", 0f);
					}
					yield return new WaitForSeconds(SetWait((float)0.25, false));
				}
			}
			yield return new WaitForSeconds(SetWait((float)0.5, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Waits for a flagged cut-in, hands the code to the difference display, then pauses for
		/// SetWait(0.5, false).
		/// </summary>
		IEnumerator EntryDifference(DifferenceCode _code)
		{
			if (_code.cutin && viewCutin)
			{
				while (cutin.GetComponent<CutinControl>().isPlay)
				{
					yield return null;
				}
			}
			difference.GetComponent<DifferenceControl>().Set(_code);
			yield return new WaitForSeconds(SetWait((float)0.5, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Waits for a flagged cut-in, applies the force values to the field display, then pauses
		/// for SetWait(0.5, false).
		/// </summary>
		IEnumerator EntryForce(ForceValueCode _code)
		{
			if (_code.cutin && viewCutin)
			{
				while (cutin.GetComponent<CutinControl>().isPlay)
				{
					yield return null;
				}
			}
			field.GetComponent<FieldValueControl>().Set(_code);
			yield return new WaitForSeconds(SetWait((float)0.5, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Applies the wall values, then picks a plate only when gameData.result[1] is 0. D002 is
		/// chosen when value[0] is 0 and value[1] is positive, and D001 when value[0] is positive
		/// and value[1] is 0. A non-empty panel overrides both, and D001 also plays the bomb sound.
		/// </summary>
		IEnumerator EntryWalls(WallsValueCode _code)
		{
			if (_code.cutin && viewCutin)
			{
				while (cutin.GetComponent<CutinControl>().isPlay)
				{
					yield return null;
				}
			}
			field.GetComponent<FieldValueControl>().Set(_code);
			if (GameDatas.Instance.userData.gameData.result[1] == 0)
			{
				string text = string.Empty;
				if (_code.value[0] == 0 && _code.value[1] > 0)
				{
					text = "D002";
				}
				if (_code.value[0] > 0 && _code.value[1] == 0)
				{
					text = "D001";
				}
				if (!string.IsNullOrEmpty(_code.panel))
				{
					text = _code.panel;
				}
				if (!string.IsNullOrEmpty(text))
				{
					if (text == "D001")
					{
						SoundManager5.Instance.PlaySound(string.Empty, "se/SE0187_bomb20", 0f);
					}
					field.GetComponent<FieldValueControl>().ViewPlate(text, viewCamera, HUD, 4, _code.powered);
				}
			}
			yield return new WaitForSeconds(SetWait(0.5f, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Follows the same plate rules as EntryWalls, using D003 and V009. It also shows value[0]
		/// - value[1]: 30 and 50 give -20, shown as recovery; 50 and 30 give 20, shown as damage;
		/// equal values show nothing.
		/// </summary>
		IEnumerator EntryBarrier(BarrierValueCode _code)
		{
			if (_code.cutin && viewCutin)
			{
				while (cutin.GetComponent<CutinControl>().isPlay)
				{
					yield return null;
				}
			}
			field.GetComponent<FieldValueControl>().Set(_code);
			if (GameDatas.Instance.userData.gameData.result[1] == 0)
			{
				string text = string.Empty;
				if (_code.value[0] == 0 && _code.value[1] > 0)
				{
					text = "D003";
				}
				if (_code.value[0] > 0 && _code.value[1] == 0)
				{
					text = "V009";
				}
				if (!string.IsNullOrEmpty(_code.panel))
				{
					text = _code.panel;
				}
				if (!string.IsNullOrEmpty(text))
				{
					if (text == "D003")
					{
						SoundManager5.Instance.PlaySound(string.Empty, "se/SE0438_generalmagic_se.02", 0f);
					}
					else
					{
						SoundManager5.Instance.PlaySound(string.Empty, "se/SE0445_generalmagic_se.09", 0f);
					}
					field.GetComponent<FieldValueControl>().ViewPlate(text, viewCamera, HUD, 3, _code.powered);
				}
				int num = _code.value[0] - _code.value[1];
				if (num != 0)
				{
					field.GetComponent<FieldValueControl>().ViewDamage(num, (num <= -1) ? "recovery" : "damage", _code.powered);
				}
			}
			yield return new WaitForSeconds(SetWait((float)0.5, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Refreshes one unit at slot powered*6+unit, updating its status panel animation and
		/// ailments. This happens after any flagged cut-in and an optional SetWait(wait, true)
		/// delay.
		/// </summary>
		IEnumerator EntryUpdate(UpdateCode _code)
		{
			float check_time = Time.realtimeSinceStartup;
			if (_code.cutin && viewCutin)
			{
				while (cutin.GetComponent<CutinControl>().isPlay)
				{
					yield return null;
				}
			}
			if (_code.wait > 0f)
			{
				yield return new WaitForSeconds(SetWait(_code.wait, true));
			}
			status.transform.Find(string.Format("status{0:00}", _code.powered * 6 + _code.unit)).GetComponent<StatusControl>().Anims(_code.status);
			m_sprite[_code.powered * 6 + _code.unit].GetComponent<UnitControl>().Ailment(_code.ailment);
			m_sprite[_code.powered * 6 + _code.unit].GetComponent<UnitControl>().AilmentCheck();
			EndSynchronized();
			check_time = Time.realtimeSinceStartup - check_time;
			yield break;
		}

		/// <summary>
		/// Shows the battle result from _result, decoded by the result cue just before, plus
		/// _getItem and _viewUnit from earlier makeGetItem and makeViewUnit cues. Sprites bounce
		/// off to x 16.5 for slots 0–5 and -16.5 for slots 6–11, staggered by 0.05 s per slot.
		/// After ShowResult finishes, the wait modal is activated, and HideResult later restores
		/// it.
		/// </summary>
		IEnumerator ViewResult()
		{
			engage.SetActive(false);
			ResultPanel.GetComponent<ResultControl>().Init(_result, _getItem, _viewUnit);
			skillField.GetComponent<SkillField>().AllClear();
			for (int i = 0; i < m_sprite.Count; i++)
			{
				m_sprite[i].transform.DOMoveX((i <= 5) ? 16.5f : -16.5f, 1f, false).SetEase(Ease.OutBounce).SetDelay((float)i * 0.05f);
			}
			m_battleUiHandler.Encount();
			// GameObject.Find searches the scene by name and returns an active object called
			// DivisionText.
			GameObject.Find("DivisionText").GetComponent<DivisionText>().Hide();
			for(var i = 0; i < 12; i++) {
				m_sprite[i].GetComponent<UnitControl>().status.GetComponent<StatusControl>().Hide();
			}
			yield return basePanel.GetComponent<RectTransform>().DOAnchorPosY((float)-250, (float)1, false);
			yield return StartCoroutine(ResultPanel.GetComponent<ResultControl>().ShowResult(_result, _getItem, _viewUnit));
			CoreModalControl.Instance.activeModal("CanvasWaitButton");
			yield return new WaitForSeconds(SetWait((float)0.5, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Stops the background music before hiding the result panel, then restores the modal
		/// opened by ViewResult.
		/// </summary>
		IEnumerator HideResult()
		{
			SoundManager5.Instance.bgm.Stop();
			yield return StartCoroutine(ResultPanel.GetComponent<ResultControl>().HideResult());
			CoreModalControl.Instance.restorModal();
			yield return new WaitForSeconds(SetWait(0.5f, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Shows the final result screen. It sets a night or day background from weekTime.time,
		/// moves the sprites off instantly, then lists the divisions. It waits until every isEnd
		/// entry is true before showing the reward, items and log. The log is written only for the
		/// jp, cn and us modes.
		/// </summary>
		public IEnumerator ViewFinalResult()
		{
			engage.SetActive(false);
			stage.GetComponent<StageData>().CreateStage((GameDatas.Instance.userData.gameData.weekTime.time != 0) ? "bg_007_a" : "bg_007");
			FinalResultPanel.GetComponent<FinalResultControl>().Init();
			skillField.GetComponent<SkillField>().AllClear();
			for (int i = 0; i < m_sprite.Count; i++)
			{
				m_sprite[i].transform.DOMoveX((i <= 5) ? 16.5f : -16.5f, 0f, false);
			}
			m_battleUiHandler.Encount();
			GameObject.Find("DivisionText").GetComponent<DivisionText>().Hide();
			yield return basePanel.GetComponent<RectTransform>().DOAnchorPosY((float)-250, (float)0, false);
			FinalResultPanel.GetComponent<FinalResultControl>().ViewDiviList(_diviList);
			while (FinalResultPanel.GetComponent<FinalResultControl>().isEnd.Contains(false))
			{
				yield return null;
			}
			FinalResultPanel.GetComponent<FinalResultControl>().ViewReward(_finalResult);
			FinalResultPanel.GetComponent<FinalResultControl>().GetItemView(_getItem);
			switch (TextResource.mode)
			{
			case "jp":
				FinalResultPanel.GetComponent<FinalResultControl>().ResultLogJP(_diviList);
				break;
			case "cn":
				FinalResultPanel.GetComponent<FinalResultControl>().ResultLogCN(_diviList);
				break;
			case "us":
				FinalResultPanel.GetComponent<FinalResultControl>().ResultLogUS(_diviList);
				break;
			}
			yield return new WaitForSeconds(SetWait((float)0.5, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Restores the modal, hides the final panel and also calls ClearFinalViewData on the game
		/// data.
		/// </summary>
		IEnumerator HideFinalResult()
		{
			CoreModalControl.Instance.restorModal();
			FinalResultPanel.GetComponent<FinalResultControl>().HideResult();
			GameDatas.Instance.userData.gameData.ClearFinalViewData();
			yield return new WaitForSeconds(SetWait(0.5f, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Opens the script panel as a modal only when it is not already showing, so consecutive
		/// script cues reuse it. After ViewScript finishes, the wait modal is activated, and
		/// BattleScriptEnd later restores it and hides the panel.
		/// </summary>
		public IEnumerator BattleScript(ScriptCode _sc)
		{
			if (!battleScript.GetComponent<ScriptControl>().isShow)
			{
				CoreModalControl.Instance.activeModal(battleScript);
			}
			yield return StartCoroutine(battleScript.GetComponent<ScriptControl>().ViewScript(_sc));
			CoreModalControl.Instance.activeModal("CanvasWaitButton");
			EndSynchronized();
			yield break;
		}

		public IEnumerator BattleScriptEnd()
		{
			CoreModalControl.Instance.restorModal();
			battleScript.GetComponent<ScriptControl>().HideScript();
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Initializes the info panel with the collected _diviSionInfo and _geographic only when it
		/// is not yet shown. Later calls replay ShowMotion on the existing contents.
		/// </summary>
		public IEnumerator ViewDiviInfo()
		{
			if (!divisionInfo.GetComponent<SkillCheckControl>().isShow)
			{
				CoreModalControl.Instance.activeModal(divisionInfo);
				divisionInfo.GetComponent<SkillCheckControl>().Init(_diviSionInfo, _geographic);
			}
			yield return StartCoroutine(divisionInfo.GetComponent<SkillCheckControl>().ShowMotion());
			CoreModalControl.Instance.activeModal("CanvasWaitButton");
			yield return new WaitForSeconds(SetWait(0.5f, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Restores the modal before the hide animation starts.
		/// </summary>
		public IEnumerator HideDiviInfo()
		{
			CoreModalControl.Instance.restorModal();
			yield return StartCoroutine(divisionInfo.GetComponent<SkillCheckControl>().HideMotion());
			yield return new WaitForSeconds(SetWait(0.5f, false));
			EndSynchronized();
			yield break;
		}

		/// <summary>
		/// Dispatches on tag[0] and passes the full tag array to each code's Decode. Cues with
		/// display work start a coroutine. Data-only cues (makeGetItem, makeViewUnit,
		/// makeDivisionResult, makeGeographic, clearDiviInfo and makeDiviInfo) store their data and
		/// call EndSynchronized at once, and modal and restore run synchronously. A null or
		/// unrecognized tag[0] does nothing.
		/// </summary>
		public override void OnExecCue(string[] tag)
		{
			string a = tag[0];
			if (a != null)
			{
				if (!(a == "open"))
				{
					if (!(a == "close"))
					{
						if (!(a == "make"))
						{
							if (!(a == "regist"))
							{
								if (!(a == "tactics"))
								{
									if (!(a == "round"))
									{
										if (!(a == "field"))
										{
											if (!(a == "difference"))
											{
												if (!(a == "force"))
												{
													if (!(a == "walls"))
													{
														if (!(a == "barrier"))
														{
															if (!(a == "update"))
															{
																if (!(a == "nextRound"))
																{
																	if (!(a == "delete"))
																	{
																		if (!(a == "modal"))
																		{
																			if (!(a == "restore"))
																			{
																				if (!(a == "attack"))
																				{
																					if (!(a == "defend"))
																					{
																						if (!(a == "encount"))
																						{
																							if (!(a == "result"))
																							{
																								if (!(a == "resultEnd"))
																								{
																									if (!(a == "makeGetItem"))
																									{
																										if (!(a == "makeViewUnit"))
																										{
																											if (!(a == "makeDivisionResult"))
																											{
																												if (!(a == "finalResult"))
																												{
																													if (!(a == "finalResultEnd"))
																													{
																																if (!(a == "script"))
																																{
																																	if (!(a == "scriptEnd"))
																																	{
																																		if (!(a == "makeGeographic"))
																																		{
																																			if (!(a == "clearDiviInfo"))
																																			{
																																				if (!(a == "makeDiviInfo"))
																																				{
																																					if (!(a == "viewDiviInfo"))
																																					{
																																						if (!(a == "diviInfoEnd"))
																																						{
																																							if (!(a == "trickCutin"))
																																							{
																																								if (!(a == "blackin"))
																																								{
																																									if (a == "blackout")
																																									{
																																										StartCoroutine(BlackOut());
																																									}
																																								}
																																								else
																																								{
																																									StartCoroutine(BlackIn());
																																								}
																																							}
																																							else
																																							{
																																								TrickCode trickCode = new TrickCode();
																																								trickCode.Decode(tag);
																																								StartCoroutine(TrickCutin(trickCode));
																																							}
																																						}
																																						else
																																						{
																																							StartCoroutine(HideDiviInfo());
																																						}
																																					}
																																					else
																																					{
																																						StartCoroutine(ViewDiviInfo());
																																					}
																																				}
																																				else
																																				{
																																					DiviSionInfoCode diviSionInfoCode = new DiviSionInfoCode();
																																					diviSionInfoCode.Decode(tag);
																																					_diviSionInfo.Add(diviSionInfoCode);
																																					EndSynchronized();
																																				}
																																			}
																																			else
																																			{
																																				_diviSionInfo.Clear();
																																				EndSynchronized();
																																			}
																																		}
																																		else
																																		{
																																			_geographic = new GeographicCode();
																																			_geographic.Decode(tag);
																																			EndSynchronized();
																																		}
																																	}
																																	else
																																	{
																																		StartCoroutine(BattleScriptEnd());
																																	}
																																}
																																else
																																{
																																	ScriptCode scriptCode = new ScriptCode();
																																	scriptCode.Decode(tag);
																																	StartCoroutine(BattleScript(scriptCode));
																																}
																															 }
																															 else
																															 {
																																StartCoroutine(HideFinalResult());
																															 }
																												}
																												else
																												{
																													// The panel is activated before decoding, since
																													// Start hid it.
																													FinalResultPanel.SetActive(true);
																													_finalResult.Decode(tag);
																													StartCoroutine(ViewFinalResult());
																												}
																											}
																											else
																											{
																												ResultDivisionListCode resultDivisionListCode = new ResultDivisionListCode();
																												resultDivisionListCode.Decode(tag);
																												_diviList.Add(resultDivisionListCode);
																												EndSynchronized();
																											}
																										}
																										else
																										{
																											_viewUnit.Decode(tag);
																											EndSynchronized();
																										}
																									}
																									else
																									{
																										_getItem.Decode(tag);
																										EndSynchronized();
																									}
																								}
																								else
																								{
																									StartCoroutine(HideResult());
																								}
																							}
																							else
																							{
																								_result.Decode(tag);
																								StartCoroutine(ViewResult());
																							}
																						}
																						else
																						{
																							EncountCode encountCode = new EncountCode();
																							encountCode.Decode(tag);
																							StartCoroutine(Encount(encountCode));
																						}
																					}
																					else
																					{
																						DefendCode defendCode = new DefendCode();
																						defendCode.Decode(tag);
																						StartCoroutine(Defend(defendCode));
																					}
																				}
																				else
																				{
																					AttackCode attackCode = new AttackCode();
																					attackCode.Decode(tag);
																					StartCoroutine(Attack(attackCode));
																				}
																			}
																			else
																			{
																				OnPassiveWaitModal();
																			}
																		}
																		else
																		{
																			OnActiveWaitModal();
																		}
																	}
																	else
																	{
																		StartCoroutine(Delete());
																	}
																}
																else
																{
																	StartCoroutine(NextRound());
																}
															}
															else
															{
																UpdateCode updateCode = new UpdateCode();
																updateCode.Decode(tag);
																StartCoroutine(EntryUpdate(updateCode));
															}
														}
														else
														{
															BarrierValueCode barrierValueCode = new BarrierValueCode();
															barrierValueCode.Decode(tag);
															StartCoroutine(EntryBarrier(barrierValueCode));
														}
													}
													else
													{
														WallsValueCode wallsValueCode = new WallsValueCode();
														wallsValueCode.Decode(tag);
														StartCoroutine(EntryWalls(wallsValueCode));
													}
												}
												else
												{
													ForceValueCode forceValueCode = new ForceValueCode();
													forceValueCode.Decode(tag);
													StartCoroutine(EntryForce(forceValueCode));
												}
											}
											else
											{
												DifferenceCode differenceCode = new DifferenceCode();
												differenceCode.Decode(tag);
												StartCoroutine(EntryDifference(differenceCode));
											}
										}
										else
										{
											FieldCode fieldCode = new FieldCode();
											fieldCode.Decode(tag);
											StartCoroutine(EntryField(fieldCode));
										}
									}
									else
									{
										RoundCode roundCode = new RoundCode();
										roundCode.Decode(tag);
										StartCoroutine(EntryRound(roundCode));
									}
								}
								else
								{
									TacticsCode tacticsCode = new TacticsCode();
									tacticsCode.Decode(tag);
									StartCoroutine(EntryTactics(tacticsCode));
								}
							}
							else
							{
								// _regist is kept in the field for the open cue's ShowMotion.
								_regist.Decode(tag);
								StartCoroutine(BattleInit(_make, _regist));
							}
						}
						else
						{
							MakeCode makeCode = new MakeCode();
							makeCode.Decode(tag);
							// Added before Makes runs, so BattleInit later finds it at its arrival
							// position.
							_make.Add(makeCode);
							StartCoroutine(Makes(makeCode));
						}
					}
					else
					{
						StartCoroutine(CloseMotion());
					}
				}
				else
				{
					StartCoroutine(ShowMotion(_regist));
				}
			}
		}

		public override void SetInitialize(object obj)
		{
		}

		public override void DrawUpdate()
		{

		}
	}
}
