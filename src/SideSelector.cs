using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

public class SideSelector : MonoBehaviour{
	public int			select;
	[SerializeField]private string[] 					_textSelect        ;
	[SerializeField]private Image[] 					_subSelect        ;
	[SerializeField]private GameObject 					_leftButton        ;
	[SerializeField]private GameObject					_rightButton       ;
	[SerializeField]private Text 						_ButtonText        ;
	[SerializeField]private Text 						_HelpText      ;
	[SerializeField]private string						_HelpMess;
	[SerializeField]private ButtonSelectorEvent 		_OnChanged      ;
	[SerializeField]private Selectable					_Button;
	public Selectable									Button{get{ return _Button;}}
	[SerializeField]private string      _TextResources;
	/// <summary>
	/// 開始時の処理。
	/// 初期化など行う。
	/// </summary>
	private void Start () {
		// Only as many marks as there are options are shown, and the extra marks are hidden.
		for(int i = 0;i < _subSelect.Length;i++){
			if(i < _textSelect.Length ){
				_subSelect[i].gameObject.SetActive( true);
			}else{
				_subSelect[i].gameObject.SetActive( false);
			}
		}
	}

	/// <summary>
	/// 更新処理。
	/// </summary>
	void Update () {
		
	}

	/// <summary>
	/// 現在の選択を表すマークの色を変える。
	/// </summary>
	/// <param name="n">N.</param>
	public void SetSelectMark (int n){
		// All marks are dimmed to grey first, so only mark n ends up white.
		for(int i = 0;i < _subSelect.Length;i++){
			_subSelect[i].color = new Color(0.5f,0.5f,0.5f,0.8f);
		}
		_subSelect[n].color = new Color(1f,1f,1f,0.8f);
	}

	/// <summary>
	/// 左ボタンを押した時の処理。
	/// </summary>
	public void OnLeft(){
		// The index may leave the range here. SetSelect wraps it before SetChanged reports it.
		select		--;
		SetSelect( select );
		SetChanged();
	}
	/// <summary>
	/// 右ボタンを押したさいの処理.
	/// </summary>
	public void OnRight(){
		select		++;
		SetSelect( select );
		SetChanged();
	}

	/// <summary>
	/// フォーカス時の処理
	/// </summary>
	/// <param name="ev">Ev.</param>
	public void OnHelpSelect( coreButtonEventData ev){
		if( _HelpText)_HelpText.text    = TextResource.Get( _TextResources,_HelpMess ,true);
	}

	/// <summary>
	/// 値が変更されたなら呼び出す
	/// </summary>
	public void SetChanged(){
		// Sends the object's name so one handler can tell which widget changed.
		_OnChanged.Invoke( this.gameObject.name , select);
	}


	/// <summary>
	/// 結果をBool型で取得
	/// </summary>
	/// <returns><c>true</c>, if select was gotten, <c>false</c> otherwise.</returns>
	public bool GetSelectBool(){
		// Any index above 0 counts as true, which matches SetSelect(bool) writing 0 or 1.
		return select > 0;
	}
	/// <summary>
	/// 現在の状態を取得
	/// </summary>
	/// <returns>The select.</returns>
	public int GetSelect(){
		return select;
	}
	/// <summary>
	/// 状態を設定( Bool型で）
	/// </summary>
	/// <param name="n">N.</param>
	public void SetSelect (bool n){
		if(n)SetSelect( 1 );
		else SetSelect( 0 );
	}
	/// <summary>
	/// 値を設定します
	/// </summary>
	/// <param name="n">N.</param>
	public void SetSelect (int n){
		// Wraps by one step only. With 3 options, -1 becomes 2 and 3 becomes 0, but 7 also becomes
		// 0, not 1.
		select = n;
		if( select < 0){
			select = _textSelect.Length - 1;
		}else if( select > _textSelect.Length - 1){
			select = 0;
		}
		SetSelectMark( select );

		_ButtonText.text   =TextResource.Get(  _TextResources , _textSelect[select],false);
	}

	/// <summary>
	/// 切り替える値を変更する
	/// </summary>
	/// <param name="s">S.</param>
	public void SetTextSelect( string[] s){
		// select and the label stay as they were, so call SetSelect to refresh them.
		_textSelect		= s;

		for(int i = 0;i < _subSelect.Length;i++){
			if(i < _textSelect.Length ){
				_subSelect[i].gameObject.SetActive( true);
			}else{
				_subSelect[i].gameObject.SetActive( false);
			}
		}
	}
}
