using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

public class SliderSelector : MonoBehaviour{
	public float 		select;
	[SerializeField]private Slider 						_sliderButton        ;
	[SerializeField]private Text 						_HelpText      ;
	[SerializeField]private string						_HelpMess;
	[SerializeField]private string      _TextResources;
	[SerializeField]private ButtonSelectorEvent 		_OnChanged      ;

	/// <summary>
	/// 開始時の処理。
	/// 初期化など行う。
	/// </summary>
	private void Start () {
	}

	/// <summary>
	/// 更新処理。
	/// </summary>
	void Update () {
		
	}

	/// <summary>
	/// フォーカス時の処理
	/// </summary>
	/// <param name="ev">Ev.</param>
	public void OnHelpSelect( coreButtonEventData ev){
		if(_HelpText)_HelpText.text    = TextResource.Get( _TextResources,_HelpMess ,true);
	}

	/// <summary>
	/// スライダー値が変更されたとき。
	/// </summary>
	/// <param name="f">F.</param>
	public void OnChanged( float f){
		// The value is stored before SetChanged so the event carries the new one.
		SetSelect( f );
		SetChanged();
	}


	/// <summary>
	/// 更新されたことを知らせる
	/// </summary>
	public void SetChanged(){
		// Sends the object's name so one handler can tell which widget changed.
		_OnChanged.Invoke( this.gameObject.name , select);
	}

	/// <summary>
	/// 値を取得します
	/// </summary>
	/// <returns>The select.</returns>
	public float GetSelect(){
		return select;
	}
	/// <summary>
	/// 値を変更する
	/// </summary>
	/// <param name="f">F.</param>
	public void SetSelect (float f){
		// select keeps f as given, while the slider clamps its own value to its range.
		select = f;
		_sliderButton.value = select;
	}
}
