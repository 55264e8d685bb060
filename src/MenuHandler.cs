/*
 * Drives the in-game system menu. Start may hide one entry and links the remaining usable entries
 * for horizontal navigation. Update stores the result of CoreModalControl.IsCheckSelect over the
 * entries in isShow every frame. Button presses routed to OnManuScene switch scenes, open modals,
 * save, load or show a confirm dialog. CallMainMenu moves focus between the menu's start target
 * and a remembered selection, and it depends on the isShow value that Update keeps current.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CoreSystem;
using RootManagers;
using DataSet;


/// <summary>
/// メニューのメイン管理クラス<br/>
/// 選択管理や音
/// システムメニュー
/// 戻るボタン管理
/// </summary>
public class MenuHandler : ComponentsBase
{

	#region SerializeField region

	/// <summary>使用ボタン</summary>
	[SerializeField] Selectable[] _menus;

	/// <summary>戻るボタン</summary>
	[SerializeField] GameObject _startTarget;

	/// <summary>購読者</summary>
	[SerializeField, SetComponent("this")]
	coreSelectedEventExpander _coreSelectedEventExpander;

	#endregion

	#region private var region

	/// <summary>内外判定</summary>
	GameObject _returnTarget;

	/// <summary> メニュー開くときの音 </summary>
	[SerializeField] AudioClip _soundOpen = null;

	/// <summary>ヘルプ画像ファイル名</summary>
	[SerializeField] string _helpImage = string.Empty;
	#endregion


	#region MonoBehaviour method

	void Start()
	{
		// Cleared first so that CallMainMenu sees false until the first Update stores a real
		// value.
		isShow = false;

		// 演習の時　外す
		if (_menus[8].gameObject.activeSelf &&
			GameDatas.Instance.userData.gameData.difficulty > 1 && 
			GameDatas.debugLevel == 0)
		{
			// _menus needs at least nine entries. The ninth is hidden when the saved difficulty is
			// above 1 and debugLevel is 0, and once hidden it is left out of the navigation list
			// built below.
			_menus[8].gameObject.SetActive(false);
		}

		// Collects only the entries that are both active and interactable, in array order. If
		// entries 0, 2 and 5 qualify, the setter gets those three, with entry 5 as last and entry
		// 0 as first. With no qualifying entry, a[a.Count - 1] throws ArgumentOutOfRangeException.
		List<Selectable> a = new List<Selectable>();

		foreach (var item in _menus)
		{
			if (item.gameObject.activeSelf && item.interactable)
			{
				a.Add(item);
			}
		}

		// 横
		NavigationSetters.HorizontalSetter(
			a.ToArray(),
			a[a.Count - 1],
			a[0]
			);
	}

	private void Update()
	{

		// The check runs over every entry, hidden ones included, so the parameterless CallMainMenu
		// acts on this frame's state.
		isShow = CoreModalControl.IsCheckSelect(_menus);
	}

	#endregion


	#region public method

	/// <summary>
	/// モーダル終了処理
	/// 
	/// </summary>
	public void CallMainMenu()
	{
		CallMainMenu(isShow);
	}

	/// <summary>
	/// モーダル終了処理
	/// </summary>
	/// <param name="b"></param>
	public void CallMainMenu(bool b)
	{

		// With false, the selection held in coreExpanderEventBase.backupSelectTarget is saved
		// before focus jumps to _startTarget, so a later true call can go back to it.
		// _returnTarget is assigned only in this branch, so a true call made before any false call
		// passes null.
		if (!b)
		{
			this._returnTarget = coreExpanderEventBase.backupSelectTarget;
			CoreModalControl.SetfocusActiveSelect(_startTarget);
		}
		else
		{
			CoreModalControl.SetfocusActiveSelect(this._returnTarget);
		}
	}

	/// <summary>
	/// onclickset用
	/// </summary>
	public GameObject GetReturn()
	{
		// Always returns the first configured entry, whether or not it is active.
		return _menus[0].gameObject;
	}

	/// <summary>
	/// ロック解除を行います
	/// </summary>
	/// <param name="b"></param>
	public void OnAllLock(bool b)
	{
		// True enables and false disables every control under the CanvasGroup. A CanvasGroup must
		// sit on this same GameObject.
		GetComponent<CanvasGroup>().interactable = b;
	}

	/// <summary>
	/// 共通ダイアログを使用する簡易通信
	/// </summary>
	/// <param name="ac"></param>
	/// <param name="txt"></param>
	/// <param name="flg"></param>
	public void DialogFunction(Action ac, string txt, bool flg)
	{
		// If the "Dialog" modal or its DialogControl is missing, the request is dropped and ac
		// never runs.
		GameObject obj = CoreModalControl.Instance.GetModal("Dialog");
		DialogControl dialogControl = null;

		//ダイアログ情報取得
		if (obj) dialogControl = obj.GetComponent<DialogControl>();
		//ダイアログチェック
		if (dialogControl == null) return;

		// ac runs only when the Yes/No dialog answers true; flg is passed through unchanged.
		dialogControl.QueueDialogSwitch(txt,
			(b) =>
			{
				if (b) ac.Invoke();
			},
			DialogControl.Mode.YesNo,
			flg, null); // 通常終了
	}

	#endregion

	/// <summary>
	/// メニューシーン呼び出し
	/// </summary>
	/// <param name="ev"></param>
	public void OnManuScene(coreButtonEventData ev)
	{
		// Indexes without a case fall to default and do nothing. Every case except 0 plays
		// _soundOpen first.
		int btn = ev.buttonIndex;
		switch (btn) {
			default:
				break;
			case 0:	// return

				// Scene loads are handed to restorModalEvent as callbacks instead of being loaded
				// here. battleMode picks the event battle scene over the map scene.
				if (MapSelectorControl.battleMode)
				{
					CoreModalControl.Instance.restorModalEvent(() =>
					{
						SceneManager.LoadScene("EventBattleScene");
					});
				}
				else
				{
					CoreModalControl.Instance.restorModalEvent(() =>
					{
						SceneManager.LoadScene("MapScene");
					});
				}	
				MapControl.menumode = 1;
				break;

			case 1:	// treatment
				SoundManager5.Instance.PlaySystem(_soundOpen);
				CoreModalControl.Instance.restorModalEvent(() =>
				{
					SceneManager.LoadScene("TreatmentScene");
				});
				break;
			case 2:	// formation
				SoundManager5.Instance.PlaySystem(_soundOpen);
				CoreModalControl.Instance.restorModalEvent(() =>
				{
					SceneManager.LoadScene("FormationScene");
				});
				break;
			case 3:	// equipment
				SoundManager5.Instance.PlaySystem(_soundOpen);
				CoreModalControl.Instance.restorModalEvent(() =>
				{
					SceneManager.LoadScene("EquipmentScene");
				});
				break;
			case 4:	// barrack
				SoundManager5.Instance.PlaySystem(_soundOpen);
				CoreModalControl.Instance.restorModalEvent(() =>
				{
					SceneManager.LoadScene("BarrackScene");
				});
				break;
			case 5:	// research
				SoundManager5.Instance.PlaySystem(_soundOpen);
				CoreModalControl.Instance.restorModalEvent(() =>
				{
					SceneManager.LoadScene("ResearchScene");
				});
				break;
			case 6:	// info
				SoundManager5.Instance.PlaySystem(_soundOpen);
				CoreModalControl.Instance.activeModal("InfoSub");
				break;
			case 7:	// go to sleep
				SoundManager5.Instance.PlaySystem(_soundOpen);
				DialogFunction(() =>
				{
					// EventBattleRes is set only when the user confirms and battleMode is on,
					// before the root node change is queued.
					if (MapSelectorControl.battleMode)
					{
						// rm_ev_ng_battleresult終端にc_eventwinのノードを呼ぶメソッドを入れた
						defaultNodeEventClass.EventBattleRes = true;
					}

					CoreModalControl.Instance.restorModalEvent(() =>
					{
						RootManagers.RootManager.GoRootNode("win");
					});
				},
				TextResource.Get("scene_mapselector", "mes001", false),
				GameDatas.Instance.optoinData.defaultOption.sleepDialog
				);
				break;
			case 8:// end
				SoundManager5.Instance.PlaySystem(_soundOpen);
				CoreModalControl.Instance.restorModalEvent(() =>
				{
					RootManagers.RootManager.GoRootNode("end");
				});
				break;
			case 9:
				SoundManager5.Instance.PlaySystem(_soundOpen);
				// Cases 9 and 10 share the "SaveLoad" modal and set Save or Load mode before
				// activating it; if the modal is absent nothing happens.
				GameObject saveLoad = CoreModalControl.Instance.GetModal("SaveLoad");
				if (saveLoad != null)
				{
					saveLoad.GetComponent<SaveLoadControl>().setMode(SaveLoadControl.ModeType.Save);
					CoreModalControl.Instance.activeModal(saveLoad);
				}
				break;
			case 10:
				SoundManager5.Instance.PlaySystem(_soundOpen);
				GameObject saveLoad1 = CoreModalControl.Instance.GetModal("SaveLoad");
				if (saveLoad1 != null)
				{
					saveLoad1.GetComponent<SaveLoadControl>().setMode(SaveLoadControl.ModeType.Load);
					CoreModalControl.Instance.activeModal(saveLoad1);
				}
				break;
			case 11:
				SoundManager5.Instance.PlaySystem(_soundOpen);
				GameObject saveLoad2 = CoreModalControl.Instance.GetModal("SaveLoad");
				if (saveLoad2 != null) 
				{
					saveLoad2.GetComponent<SaveLoadControl>().OnQuickSaveCall();
				}
				break;
			case 12:
				SoundManager5.Instance.PlaySystem(_soundOpen);
				GameObject saveLoad3 = CoreModalControl.Instance.GetModal("SaveLoad");
				if (saveLoad3 != null) 
				{
					// Only a false result from OnQuickLoadCall leads to
					// CoreModalControl.setLock(true).
					if (!saveLoad3.GetComponent<SaveLoadControl>().OnQuickLoadCall())
					{
						CoreModalControl.Instance.setLock(true);
					}
				}
				break;
			case 13:
				SoundManager5.Instance.PlaySystem(_soundOpen);
				CoreModalControl.Instance.activeModal("OptionScene");
				break;
			case 14:
				SoundManager5.Instance.PlaySystem(_soundOpen);
				// Help opens only when an image name is configured and the "HelpScene" modal
				// exists; the name is handed to HelpControl before activation.
				if (!string.IsNullOrEmpty(_helpImage))
				{
					GameObject help = CoreModalControl.Instance.GetModal("HelpScene");
					if (help != null)
					{
						help.GetComponent<HelpControl>().SetData(_helpImage);
						CoreModalControl.Instance.activeModal(help);
					}
				}

				break;
		}
	}
}
