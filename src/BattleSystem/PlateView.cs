/*
 * Animated battle label plates. Init places a plate through the inherited SetCamera and OnConvert.
 * SetPlate fills in its sprite and text. Play starts one of five entry animations chosen by mode.
 * Modes 3 to 5 end with a tween callback to Delete, and OnDelete then plays a shared exit sequence
 * that finishes with OnClose.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

namespace BattleSystem{
	
	public class PlateView:PanelViewBase{
		
		int _target;
		
		public Text txt;
		
		
		public void Init(Camera cam,GameObject obj,Transform target,Vector2 offset){
			SetCamera(cam,obj);
			OnConvert(target,offset);
		}

		/// <summary>
		/// fn has the form "sprite;text": "a;Hello" loads sprite mode/plate/a and shows "Hello",
		/// and a bare "a" shows empty text. Any parts after the second are ignored.
		/// </summary>
		public void SetPlate(string fn){
			string[]file=fn.Split( ';' );
			GetComponent<Image>().sprite=Resources.Load<Sprite>(CoreSystem.TextResource.mode+"/plate/"+file[0]);
			txt.text=(file.Length<=1)?string.Empty:file[1];
		}
		
		// 防御プレート
		IEnumerator DefensePlate(float wait,int divi,int unit,int count){

			txt.color=new Color(240f/255f,220/255f,20f/255f,1f);

			// The slide is relative, so divi 0 moves the plate 125 to the right and any other
			// value moves it 125 to the left.
			int x=(divi==0)?-125:125;

			OnView();
			transform.GetComponent<RectTransform>().DOScaleY(0f, BV.SetMove(0.5f)).From();

			// 左右アニメーション
			RectTransform rect=GetComponent<RectTransform>();
			// Each count lifts the plate 26 higher on top of a fixed 25, so count 2 starts 77
			// above its placed position.
			rect.anchoredPosition=new Vector2(rect.anchoredPosition.x,25+rect.anchoredPosition.y+count*26);
			// SetRelative adds (x, 0) to the current position, and the count-based delay staggers
			// several plates.
			rect.DOAnchorPos(new Vector2(x,0f),BV.SetMove(0.25f)).SetRelative().SetDelay(count*BV.SetMove(0.1f,false)) ;

			yield return new WaitForSeconds(BV.SetWait(1f));
			
		}
		
		// 攻撃プレート変動
		IEnumerator OffensePlate(float wait,int divi,int unit,int count){

			txt.color=new Color(240f/255f,32f/255,32f/255,1f);

			// Unlike the other modes, the position is set absolutely. The plate starts at ±715 and
			// slides to ±550, with y = 340 - count*30, so count 1 sits at 310.
			int x=(divi==0)?550:-550;
			int s=(divi==0)?715:-715;

			OnView();

			RectTransform rect=GetComponent<RectTransform>();
			rect.anchoredPosition=new Vector2(s,340-count*30);
			rect.DOAnchorPos(new Vector2(x,340-count*30),BV.SetMove(0.25f)).SetDelay(count*BV.SetWait(0.1f)) ;

			
			// This uses the same count delay as the slide, so the scale-in and the slide start
			// together.
			transform.GetComponent<RectTransform>().DOScaleY(0f, BV.SetMove(0.5f)).From().SetDelay(count*BV.SetWait(0.1f));

			
			yield return new WaitForSeconds(BV.SetWait(1f));
			
		}
		
		//移動プレート
		IEnumerator FieldPlate(float wait,int divi,int unit,int count){
			
			txt.color=new Color(240f/255f,32f/255,32f/255,1f);

			// The move is relative by (x+5, 60), which gives (30, 60) for divi 0 and (-20, 60)
			// otherwise.
			int x=divi==0?25:-25;
			OnView();
			transform.GetComponent< RectTransform >().DOScaleY(0f,BV.SetMove(0.5f)).From() ;
			
			RectTransform rect=GetComponent<RectTransform>();
			rect.anchoredPosition=new Vector2(rect.anchoredPosition.x,rect.anchoredPosition.y+count*24);
			rect.DOAnchorPos(new Vector2(x+5,60f),BV.SetMove(0.25f)).SetRelative().SetDelay(count*BV.SetMove(0.1f,false)) ;
			
			yield return new WaitForSeconds(BV.SetWait(1f));
	
		}
		

		//戦闘用
		IEnumerator DivisionPlate(float wait,int d,int mode,int i){

			// Only mode 3 raises the start by 22. Mode 4 lowers it by 22.
			int x=(mode==3)?22:-22;
			
			txt.color=new Color(240f/255f,32f/255,32f/255,1f);
			RectTransform rect=GetComponent<RectTransform>();
			rect.anchoredPosition=new Vector2(d==0?200:-200,rect.anchoredPosition.y+x);
			OnView();
			// From(60) makes the plate start stretched 60 times vertically and then collapse to
			// its current scale.
			rect.DOScaleY(60f,BV.SetMove(0.75f)).From().SetEase(Ease.OutCubic);
			//wait回して消去する
			rect.DOAnchorPosY(25f,BV.SetMove(1.5f)).SetRelative().SetDelay(BV.SetMove(1f)).SetEase(Ease.OutCubic).OnComplete(()=>Delete(i));

			// The coroutine ends at once, and removal comes from the OnComplete callback on the
			// drift tween.
			yield break;
		}

		/// <summary>
		/// This is the only animation that uses wait, here as the length of the 20-unit upward
		/// drift.
		/// </summary>
		IEnumerator RoundPlate(float wait,int d,int mode,int i){
			//白文字
			txt.color=new Color(1f,1f,1f,1f);
			RectTransform rect=GetComponent<RectTransform>();
			rect.anchoredPosition=new Vector2(rect.anchoredPosition.x,rect.anchoredPosition.y+80f);
			OnView();
			rect.DOAnchorPosY(20f,BV.SetMove(wait)).SetRelative().SetDelay(BV.SetMove(0.5f)).SetEase(Ease.OutCubic).OnComplete(()=>Delete(i));
		
			yield break;
		}

		public void Delete(int count){
			OnDelete(count);
		}

		/// <summary>
		/// Unknown modes do nothing. Modes 0 to 2 never call Delete, so those plates stay until
		/// Delete is called from outside.
		/// </summary>
		public void Play(float wait,int divi,int unit,int count,int mode){

			switch(mode){

				default:break;
				case 0:StartCoroutine(DefensePlate(wait, divi,unit,count));break;
				case 1:StartCoroutine(OffensePlate(wait, divi,unit,count));break;
				case 2:StartCoroutine(FieldPlate(wait, divi, unit, count));break;
				case 3:
				// Modes 3 and 4 share DivisionPlate, which receives the mode to pick its vertical
				// offset.
				case 4:StartCoroutine(DivisionPlate(wait,divi,mode,count));break;
				case 5:StartCoroutine(RoundPlate(wait,divi,mode,count));break;
			}
		}
		
		/// <summary>
		/// This method has no override keyword, so a call through a PanelViewBase reference runs
		/// only the base version and skips SetActive.
		/// </summary>
		public void OnView(){
			base.OnView();
			gameObject.SetActive(true);
		}
		
		/// <summary>
		/// The sequence waits, slides down 25 while scaling Y to 0 and fading the image, then calls
		/// OnClose. The whole sequence is delayed by count so that plates leave one after another.
		/// </summary>
		void OnDelete(int count){
			base.OnDelete(count);
			RectTransform rect=GetComponent<RectTransform>();
			
			DG.Tweening.DOTween.Sequence()
				.AppendInterval(BV.SetMove(0.5f))
				.Append(rect.DOAnchorPosY(-25f,BV.SetMove(0.75f)).SetRelative())
				.Join(rect.DOScaleY(0f, BV.SetMove(0.5f)).SetDelay(BV.SetMove(0.5f,false)))
				.Join(GetComponent<Image>().DOFade(0f,BV.SetMove(0.5f)).SetDelay(BV.SetMove(0.5f,false)))
				.AppendCallback(OnClose)
				.SetDelay(count*BV.SetMove(0.1f))
			;
		}
		
		public void OnClose(){
			base.OnClose();
		}

	}

}
