using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using System;
using DG.Tweening;

/// <summary>
/// Same cue protocol as ViewBase, but updated in Update, with no Token or SplitToken, and only the
/// capitalised "Lock" and "unLock".
/// </summary>
public abstract class ViewBaseC : ComponentsBase {

	public	enum ViewStatus
	{
		StandBy,
		Processing,
		Wait,
	};

	private ViewStatus	m_isState;

	public ViewStatus	isState
	{
		get
		{
			return m_isState;
		}
	}

	//スクリプト
	private Queue<string> m_cueList;

	public Queue<string>	cueList
	{
		get
		{
			if (m_cueList == null) {
				m_cueList	= new Queue<string> ();
			}

			return m_cueList;
		}
	}

	// Cueの実行状態チェック
	private bool	m_isCueExec	= false;

	public bool isCueExec
	{
		get{ 
			return m_isCueExec;
		}
	}

	//待ち時間
	private float	m_waitCounter;

	//状態
    private bool	m_isStandBy	= true;

	public bool  isStandBy
	{
		get{ 
			return m_isStandBy;
		}
		set{ 
			m_isStandBy	= value;
		}
	}

	//同期の為呼ばれた
	private int		m_callCounter	= 0;

	//CUE終了時のコールバック
	public UnityAction	callback;

	//共通Tag
	protected System.Collections.IEnumerator nowCoroutine;

	private bool m_isWait;//waitunlock中かどうか

	/// <summary>
	/// Awakes this instance.
	/// </summary>
	void Awake()
	{
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		// Runs in Update here, where ViewBase uses LateUpdate.
		if (m_isCueExec && m_isStandBy) {
			ExecCueUpdate ();
		}
	}

	/// <summary>
	/// FixedUpdate this instance.
	/// </summary>
	void FixedUpdate()
	{
	}

	/// <summary>
	/// テンプレ用引き継ぎ
	/// </summary>
	[System.Obsolete("Update()を使ってください")]
	protected virtual void UpdateView()
	{
	}

	/// <summary>
	/// Derived時にoverrideして使用してください
	/// 個別のCUEの処理
	/// </summary>
	public abstract void	OnExecCue (string[] tag);

	/// <summary>
	/// Sets the initialize.
	/// </summary>
	public void	SetInitialize()
	{
		SetInitialize (null);
	}

	/// <summary>
	/// Setups the object.
	/// </summary>
	public abstract void	SetInitialize(System.Object obj);

	/// <summary>
	/// 表示処理更新を監視する処理
	/// </summary>
	public abstract void DrawUpdate();

	/// <summary>
	/// Resets the cue.
	/// </summary>
	public void	ResetCue()
	{
		cueList.Clear ();

		m_isCueExec	= false;
		m_waitCounter	= 0.0f;
		m_callCounter	= 0;
	}

	/// <summary>
	/// Adds the cue.
	/// </summary>
	/// <param name="s">The s.</param>
	public void	AddCue(string s)
	{
		cueList.Enqueue(s);
	}

	/// <summary>
	/// Adds the cue.
	/// </summary>
	/// <param name="str">The string.</param>
	public void AddCue(string[] str)
	{
		foreach (string s in str) {
			AddCue (s);
		}
	}

	/// <summary>
	/// Execs the cue.
	/// </summary>
	/// <param name="cb">The callback.</param>
	public void	ExecCue(UnityAction cb)
	{
		callback		= cb;

		m_isCueExec = true;
	}

	/// <summary>
	/// Execs the cue.
	/// </summary>
	public void ExecCue()
	{
		ExecCue ((UnityAction)null);
	}


	/// <summary>
	/// AddCoroutineListをクリアします
	/// </summary>
	public void ResetCoroutineList()
	{
		CoroutineList.ForEach(c => StopCoroutine(c));

		CoroutineList.Clear ();
	}

	/// <summary>
	/// The coroutine list.
	/// </summary>
	protected List<Coroutine>   CoroutineList = new List<Coroutine>();


	/// <summary>
	/// AddCoroutineListに型を追加します
	/// </summary>
	/// <param name="c">The c.</param>
	public void AddCoroutineList(IEnumerator c)
	{
		CoroutineList.Add(StartCoroutine (c));
	}

	/// <summary>
	/// CUEを終了させる、強制終了です　自分自身でも
	/// </summary>
	public void ExecCueStop()
	{
		StopAllCoroutines ();
		DOTween.CompleteAll(false);
		CoroutineList.Clear ();

		ResetCue ();
	}

	/// <summary>
	/// CUEを終了させる
	/// </summary>
	protected void ExecCueStopEnd()
	{
		m_isCueExec = false;

		ResetCue ();

		if (callback != null) {
			callback();
		}

		m_isState = ViewStatus.StandBy;
	}

	/// <summary>
	/// コルーチンを停止させる
	/// </summary>
	public void	ExecStop()
	{
		StopAllCoroutines ();
	}

	/// <summary>
	/// Gets the parse.
	/// </summary>
	/// <returns>The parse.</returns>
	/// <param name="s">The s.</param>
	protected  string[] GetParse(string s)
	{
		// 空白で区切られた文字列を分割
		string[] strCommand	= s.Split ( ' ' );

		// 番号と文字列から、置換文字列を生成する
		var	strRet	= new string[20];

		for( int	i = 0; i < strCommand.Length; i++)
		{
			if ( strCommand[i] != null ) {
				strRet[i] = strCommand[i].Trim ();
			}
		}

		return	strRet;
	}

	/// <summary>
	/// Tags the check.
	/// </summary>
	/// <returns><c>true</c>, if check was tagd, <c>false</c> otherwise.</returns>
	/// <param name="s">The s.</param>
	/// <param name="d">D.</param>
	protected bool	TagCheck(string[] s, string d)
	{
		return s[0].Equals (d);
	}

	/// <summary>
	/// CUEを実行したユニットの数
	/// 使ってはいけない時に使う、繰り返し処理なんか
	/// </summary>
	/// <returns>The sub counter.</returns>
	protected int	OnSubCounter()
	{
		return	m_callCounter--;
	}

	/// <summary>
	/// 処理実行後は必ず呼ぶ
	/// </summary>
	/// <returns>The synchronized.</returns>
	protected int	EndSynchronized()
	{
		// Every custom cue started from the queue must lead to one call, or the queue stays stuck.
		return	m_callCounter--;
	}

	/// <summary>
	/// ウェイトを終了させるような
	/// ただしcallCounter不一致だとロックが解除できないので
	/// 外部からの制御になると思われる
	/// </summary>
	public void	WaitReleaser()
	{
		if (m_isState == ViewStatus.Wait && m_isWait) {
			m_isWait		= false;
			m_waitCounter	= 0;
			m_callCounter	= 0;
		}
	}


	/// <summary>
	/// Set only inside ExecCueUpdateLoop; the shown code never starts that coroutine.
	/// </summary>
	private bool startExecCueUpdateLoop = false;

	/// <summary>
	/// Execs the cue update loop.
	/// </summary>
	private IEnumerator ExecCueUpdateLoop()
	{
		if (m_isCueExec && m_isStandBy) {
			ExecCueUpdate ();
		}

		startExecCueUpdateLoop = true;

		while( startExecCueUpdateLoop ) {

			if ( m_isCueExec && m_isStandBy) {

				if (m_callCounter > 0) {
					yield return null;
					continue;
				}

				if( m_waitCounter == -1 ) {
					yield return null;
					continue;
				}

				//ウェイトの処理
				if (m_waitCounter > 0 ) {
					// Waits the whole remaining time at once, then falls through to run the next
					// batch without setting the counter back to zero first.
					yield return new WaitForSeconds(m_waitCounter);
				}
				else if (cueList.Count == 0 ) {
					ExecCueStopEnd();
					yield return null;
					continue;
				}

				m_isState		= ViewStatus.Processing;

				//Coroutineの初期化
				ResetCoroutineList();

				m_callCounter 	= 0;
				m_waitCounter	= 0;

				while( cueList.Count > 0 ) {

					// Unlike ExecCueUpdate, this keeps going after a built-in cue, yielding one
					// frame after each, until the queue is empty.
					if (ExecTagPrimitive( cueList ))
					{
						yield return null;
					}

				}
			}

			yield return null;
		}
	}

	/// <summary>
	/// Execs the cue update.
	/// </summary>
	protected void ExecCueUpdate()
	{
		// Returns at once; -1 blocks until WaitReleaser clears it.
		while (m_callCounter > 0 || m_waitCounter == -1) {
			return;
		}

		//ウェイトの処理
		if (m_waitCounter > 0 ) {
			// The wait counts down in frame time and clamps to zero.
			m_waitCounter -= Time.deltaTime;
			if (m_waitCounter < 0) {
				m_waitCounter = 0;
			}

			return;
		}

		//カウンタ０かつリストが０=全て終了
		if (cueList.Count == 0 ) {
			ExecCueStopEnd();
			return;
		}

		m_isState	= ViewStatus.Processing;

		//Coroutineの初期化
		ResetCoroutineList();

		m_callCounter	= 0;
		m_waitCounter	= 0;

		// キューを全て消化するか
		// .waitが入るまでループ
		while ( cueList.Count > 0 && !ExecTagPrimitive (cueList) ) ;
	}

	/// <summary>
	/// Execs the tag primitive.
	/// </summary>
	/// <returns><c>true</c>, if tag primitive was exec, <c>false</c> otherwise.</returns>
	/// <param name="cl">Cl.</param>
	protected virtual bool ExecTagPrimitive(Queue<string> cl)
	{
		// 個々のキューをStringから分解
		string[] tag	= GetParse( cl.Dequeue() );

		string n		= tag [0];

		switch( n )
		{
		case "stop":
			ExecCueStopEnd();
			return	true;

		case "wait":
			{
				// ウェイト
				if (!string.IsNullOrEmpty(tag[1])) {
					// With no number, only the counter of running custom cues holds the queue.
					m_waitCounter		= float.Parse (tag[1]);
				}
				m_isState	= ViewStatus.Wait;
			}
			return	true;

		case "waitunlock":
			{
				// ウェイト
				if (!string.IsNullOrEmpty(tag[1]))
				{
					if (tag[1] == "pause"){
						m_waitCounter = -1;
					}
					else {
						m_waitCounter = float.Parse (tag[1]);
					}
				}
				m_isWait		= true;
				m_isState		= ViewStatus.Wait;
			}
			return	true;

			//挙動発動用、ViewControllerを無視します
		case "waitTime":
			float waitTime = float.Parse (tag[1]);
			m_waitCounter		= waitTime;
			m_isState	= ViewStatus.Wait;
			return true;

			//コントローラ制御
		case "Lock":
			// "lock" and "unlock" in lower case fall to OnExecCue here and count as custom cues.
			CoreModalControl.Instance.setLock(false);
			return true;

		case "unLock":
			CoreModalControl.Instance.setLock(true, tag[1]);
			return true;

		default:
			// セッティングで個別で実装する機能
			OnExecCue( tag );

			// Must be matched by one EndSynchronized call.
			m_callCounter = m_callCounter + 1;
			return false;
		}
	}


}
