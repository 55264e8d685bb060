using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using System;
using DG.Tweening;

/// <summary>
/// VIEWの最上位ベースクラス
/// SetInitialize(値);で初期化　セットアップ
/// AddCue(達);でCUEつまり指示を出す
/// ExecCue();でCUEの実行
/// ExecCue(コールバック);
/// </summary>
public abstract class ViewBase : ComponentsBase {

	/// <summary>
	/// StandBy after a run ends, Processing while cues are dispatched, Wait after a wait-style cue.
	/// </summary>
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

	/// <summary>
	/// Created on first access, so AddCue and ResetCue work before any setup.
	/// </summary>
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
    private bool	m_isStandBy = true;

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

    /// <summary>
    /// Set only by "waitunlock"; WaitReleaser clears a wait only while this is true.
    /// </summary>
    private bool m_isWait;                   //waitunlock中かどうか

    protected string _Token;

	public string Token
	{
		get{ 
			return _Token;
		}
	}

    protected List<Coroutine>   CoroutineList = new List<Coroutine>();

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
	}

	/// <summary>
	/// LateUpdate this instance.
	/// </summary>
    void LateUpdate()
	{
		// Cues advance once per frame here, and only while isStandBy is true; clearing it pauses
		// the queue without losing it.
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
		// Does not touch m_isState or the callback; ExecCueStopEnd sets the state after calling
		// this.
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

        // Nothing runs now; the queue starts on the next LateUpdate.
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
		// Stops only coroutines started through AddCoroutineList; plain StartCoroutine calls are
		// not tracked.
		CoroutineList.ForEach(c => StopCoroutine(c));

		CoroutineList.Clear ();
	}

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
        // Completes every active DOTween tween in the game, not only this view's, so they jump to
        // their end values.
        DOTween.CompleteAll(false);
            CoroutineList.Clear ();

        // The callback is not invoked on this path, unlike ExecCueStopEnd.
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
            // Runs after ResetCue, so a callback may queue and start the next cues.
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

    protected char SplitToken = ' ';

	/// <summary>
	/// Gets the parse.
	/// </summary>
	/// <returns>The parse.</returns>
	/// <param name="s">The s.</param>
    protected  string[] GetParse(string s)
	{
		// SplitTokenで区切られた文字列を分割
		string[] strCommand	= s.Split ( SplitToken );

		// 番号と文字列から、置換文字列を生成する
		var	strRet	= new string[20];

		for( int	i = 0; i < strCommand.Length; i ++)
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
		// Compares the first word only, case-sensitively.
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
		// Each custom cue raises m_callCounter by one; each must lead to one call here, or the
		// queue never moves on.
		return	m_callCounter--;
	}

	/// <summary>
	/// ウェイトを終了させるような
	/// ただしcallCounter不一致だとロックが解除できないので
	/// 外部からの制御になると思われる
	/// </summary>
	public void	WaitReleaser()
	{
		// Setting the counters to zero lets the next update continue even with custom cues still
		// running.
		if (m_isState == ViewStatus.Wait && m_isWait) {
			m_isWait		= false;
			m_waitCounter	= 0;
			m_callCounter	= 0;
		}
	}

	/// <summary>
	/// Execs the cue update.
	/// </summary>
    protected void ExecCueUpdate()
	{
		// Returns at once; -1 is the "waitunlock pause" value and blocks until WaitReleaser runs.
		while (m_callCounter > 0 || m_waitCounter == -1) {
			return;
		}

		//ウェイトの処理
        if (m_waitCounter > 0 ) {
            // Counts down in real frame time; it clamps to zero, so the queue resumes one frame
            // after the time runs out.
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

		m_callCounter	= 0;
        m_waitCounter	= 0;

		m_isState	= ViewStatus.Processing;

		//Coroutineの初期化
		ResetCoroutineList();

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
                    // With no number, "wait" leaves the counter at zero and only waits for the
                    // custom cues started before it.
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
                        // -1 means "wait for WaitReleaser"; the update loop treats it as a block,
                        // not as a time.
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
            // Unlike "wait", a number is required; a missing or non-numeric value makes
            // float.Parse throw.
            float waitTime = float.Parse (tag[1]);
            m_waitCounter		= waitTime;
            m_isState	= ViewStatus.Wait;
            return true;

        //コントローラ制御
        case "Lock":
        case "lock":
            // The argument is false for "lock" and true for "unlock", as CoreModalControl.setLock
            // expects.
            CoreModalControl.Instance.setLock(false);
            return true;

        case "unLock":
        case "unlock":
            CoreModalControl.Instance.setLock(true, tag[1]);
            return true;

        default:
			// セッティングで個別で実装する機能
			OnExecCue( tag );

			// Incremented after OnExecCue; if that cue finishes at once and calls EndSynchronized,
			// the count dips below zero and then returns to zero.
			m_callCounter = m_callCounter + 1;
			return false;
        }
    }

	/// <summary>
	/// Starts the coroutine end.
	/// </summary>
	/// <returns>The coroutine end.</returns>
	/// <param name="e">E.</param>
    public Coroutine StartCoroutineEnd(IEnumerator e)
	{
		return StartCoroutine (e);
	}

	/// <summary>
	/// Starts the coroutine end coroutine.
	/// </summary>
	/// <returns>The coroutine end coroutine.</returns>
	/// <param name="e">E.</param>
    public IEnumerator StartCoroutineEndCoroutine(IEnumerator e)
	{
		// Runs e to completion, then releases one count, so a wrapped custom cue frees the queue
		// when it finishes.
		while ( e.MoveNext () ) {
			yield return e.Current;
		}

		EndSynchronized ();

	}

}
