/*
 * Extends ComponentsBase into an abstract base for canvas controls run by the modal controller.
 * Subclasses implement OnOpen, OnClose and OnKeyUpdate. The base supplies input locking and first
 * selection through the modal controller, a lazily found dialog control, pixel-perfect switching,
 * and a collected list of children to notify on redraw. findSelectable must run before
 * CallUpdateDrawEvent, because it creates the list that method walks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CoreSystem;
using UnityEngine.EventSystems;
using System;


// コントロールのベースクラス UGUI用
[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(CanvasGroup))]
public abstract class ControlBase : ComponentsBase {
	public GameObject firstSelected;
	public bool focusActive;
	public List<Selectable> selectableList ;

	public List<ICallUpdareDraw> callUpdareDrawList ; 

	private int pixelQuality = 4;

	#region =virtual=
	public virtual void OnAddModal () {} //モーダルスタックに追加された時処理
	public virtual void OnRightClick() {}
	public virtual void OnClick() {}

	public abstract void OnOpen () ;
	public abstract void OnClose () ;
	public abstract void OnKeyUpdate ();
	#endregion

	public DialogControl dialogcontrol {
		get {
			// Unity's bool test treats a destroyed dialog as missing too. If no modal named Dialog
			// exists, the property returns null and tries again on the next read.
			if(!m_dialogControl)
			{
				GameObject d = CoreModalControl.Instance.GetModal("Dialog");
				if(d)
				{
					m_dialogControl = d.GetComponent<DialogControl>();
				}
			}
			return m_dialogControl;
		}
	}
	private DialogControl m_dialogControl;

	protected void EndModelEvent() { modalControl.SetStandby(); }
 
	void FixedUpdate()
	{
	}

	public void SetQualityPixel(int n)
	{
		// Levels 0 to 5 turn pixel-perfect off, 6 to 8 turn it on, and any other value leaves the
		// canvas unchanged.
		switch(n)
		{
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			GetComponent<Canvas>().pixelPerfect  = false;
			return;	
		case 6:
		case 7:
		case 8:
			GetComponent<Canvas>().pixelPerfect  = true;
			return;	
		}
	}

	//ICallUpdareDrawを持つ子を判定して
	//リストに格納 
	public void findSelectable()
	{
		var ta = GetAllChildren.GetAll(this.gameObject);
		// Both lists are rebuilt from scratch on every call; only callUpdareDrawList is filled
		// here.
		selectableList = new List<Selectable>();
		callUpdareDrawList = new List<ICallUpdareDraw>();

		foreach(GameObject t in ta)
		{
			var s = t.GetComponent<ICallUpdareDraw>();
			if(s != null)
			{
				callUpdareDrawList.Add(s);
			}
		}
	}

	public void CallUpdateDrawEvent()
	{
		foreach(ICallUpdareDraw _callUpdareDrawList  in callUpdareDrawList)
		{
			_callUpdareDrawList.OnCallUpdareDraw();	
		}
	}


	//最初に選ばれるオブジェクトのアンロック
	protected void OnUnlockInputFirst() { OnUnlockInputFirst(firstSelected); }
	protected void OnUnlockInputFirst(GameObject g)
	{
		// Records g as the selection to return to, only when g exists, before passing it with true
		// to the modal controller.
		if(g)coreExpanderEventBase.backupSelectTarget = g;
		modalControl.setLock(true,g);
	}

	//firstSelectedをセットする
	protected void OnSetInputFirst()
	{
		if(firstSelected)
		{
			CoreModalControl.Instance.SetSelect(firstSelected);
			coreExpanderEventBase.backupSelectTarget = firstSelected;
		}
	}



	//入力のアンロックをかける
	protected void OnUnlockInput()
	{
		modalControl.setLock(true);
	}
	//入力のロック
	protected void OnlockInput()
	{
		modalControl.setLock(false);
	}



	//ダイアログ機能の簡易版
	public void DialogFunction(string chk,object obj,Action<object> ac ,string txt , bool flg,ControlBase cb)
	{
		// On Yes with an empty chk, ac runs with obj; on Yes with any other chk, that text is
		// shown as a Check dialog instead; No does nothing.
		dialogcontrol.QueueDialogSwitch(
			txt,
			(bool b)=>{ if(b) {  if(chk == string.Empty){ac(obj);}else{dialogcontrol.QueueDialog(chk,null,DialogControl.Mode.Check);}} return ;},
			DialogControl.Mode.YesNo,flg,cb);
	}
	public void DialogFunction(Action ac,string txt , bool flg,ControlBase cb)
	{
		dialogcontrol.QueueDialogSwitch(txt,(bool b)=>{ if(b) { ac();} return ;},DialogControl.Mode.YesNo,flg,cb);
	}

	//警告のみok
	public void DialogFunction(string chk,object obj,Action<object> ac,ControlBase cb = null)
	{
		// Runs without asking: an empty chk runs ac and reopens cb, while a null chk is not equal
		// to string.Empty and is shown as a warning.
		if(chk == string.Empty)
		{
			ac(obj);
			if(cb != null)cb.OnOpen();
		}
		else
		{
			dialogcontrol.QueueDialog(chk,null,DialogControl.Mode.Check);
		}

	}
}
