/*
 * Drives the map screen's camera, fade overlay and base buttons. OnExecCue turns string cues into
 * coroutines that fade the _Front image, animate Camera.main's field of view or the LookTarget
 * transform, and call EndSynchronized once a wait scaled by Settings AnimationSpeed ends. The view
 * position is saved to _userData.gameData on close and read back on open. SetMainMapBase has to
 * run before any buttons exist: it copies the view limits, builds one button per map pointer,
 * wires their directional navigation and sets isStandBy, which Awake clears. OnUpdatePositionInput
 * then places, sizes and hides the buttons on screen each time it is called.
 */
using UnityEngine;
using CoreSystem;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using UIMod;
public class MapView : ViewBase
{
    private Vector3 cameraPosition = Vector3.zero;
    [SerializeField] private Image _Front;
    #region #地図生成物

    public List<GameObject> BaseButtons = new List<GameObject>();

    #endregion
    public static Texture2D shot = null;

    /// <summary>
    /// The setter puts the main camera 100 units back along z from the value and turns it to face
    /// the value; the getter returns only the stored value, not where the camera is now.
    /// </summary>
    public Vector3 viewCamera
    {
        get
        {
            return m_viewCamera;
        }
        set
        {
            m_viewCamera = value;
            Camera.main.transform.position = new Vector3(m_viewCamera.x, m_viewCamera.y, m_viewCamera.z - 100.0f);
            Camera.main.transform.LookAt(m_viewCamera);
        }
    }
    private Vector3 m_viewCamera = Vector3.zero;
    [SerializeField] private MainMapBase m_MainMapBase = null;

    public MainMapBase mainMapBase
    {
        get
        {
            return m_MainMapBase;
        }
    }

    private Vector4 screenLimit;

    //----------------------ビュー視点処理
    [SerializeField]
    public UnityEvent viewcallback;
    [SerializeField]
    [CheckPrefab("BaseButtonPrefab")]
    private GameObject m_BaseButtonPrefab = null;

    [SerializeField]
    private Vector3 viewLimitMin;
    [SerializeField]
    private Vector3 viewLimitMax;
    private MapViewData savedData = null;

    public Transform LookTarget;


    [SerializeField]
    private Transform m_TargetMark = null;
    //---------------------------

    [SerializeField, CheckPrefab("./Directional Light")]
    private GameObject _SunLight;
    [SerializeField]
    private float _SunLightDay = 90;
    [SerializeField]
    private float _SunLightNight = 25;

    // 作成物を見つけるのに使うので、全データに設定してあげる
    public override void ResetControlComponents() {
        SetControlComponents();
    }

    public override void SetControlComponents() {}
    private void Awake()
	{
        // Cleared here and set true only at the end of SetMainMapBase, once the buttons and
        // navigation exist.
        isStandBy = false;

    }

    private void Start()
	{
        // Day and night differ only in the sun's pitch (_SunLightDay or _SunLightNight); intensity
        // is 1 in both branches.
        if(_userData.gameData.Day) {
            _SunLight.transform.localEulerAngles = new Vector3(_SunLightDay, 0, 0);
            _SunLight.GetComponent<Light>().intensity = 1;
        } else {
            _SunLight.transform.localEulerAngles = new Vector3(_SunLightNight, 0, 0);
            _SunLight.GetComponent<Light>().intensity = 1;
        }
    }


    private void Update()
	{        
    }

    public void StorViewPosision() {
        _userData.gameData.SetMapViewPosision(LookTarget.transform.localPosition);
    }

    //MapMode.Startで呼ばれるコルーチン
    private IEnumerator ShowMotion(int id)
    {
        isShow = true;
        _Front.color = Color.black;
        // An id of -1 restores the saved view. Any other id centres on that pointer's x and z,
        // keeping the saved height but no lower than 100, so a saved y of 60 becomes 100; 100 is
        // also the lowest height SetViewPosiotion allows.
        if(id != -1) {
            var p = mainMapBase.GetPointer(id);
            var y = _userData.gameData.GetMapViewPosision().y;
            y = (y < 100)? 100: y;
            LookTarget.position = new Vector3(p.position.x, y, p.position.z);
        } else {
            LookTarget.position = _userData.gameData.GetMapViewPosision();
        }
        // Starts very wide and tweens to 70 over one AnimationSpeed unit while the black overlay
        // fades in half that time; EndSynchronized waits for the full tween.
        Camera.main.fieldOfView = 150;
        Camera.main.DOFieldOfView(70, 1 * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutQuint);
        _Front.DOFade(0, 0.5f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        yield return new WaitForSeconds(1 * Settings.Instance.Common.AnimationSpeed);
        EndSynchronized();
        

    }
    //MapMode.Startで呼ばれるコルーチン
    private IEnumerator ShowBattleMotion()
    {
        isShow = true;
        _Front.color = Color.black;
        LookTarget.position = _userData.gameData.GetMapViewPosision();
        // Shorter variant for battle returns: narrower start and half the durations, always at the
        // saved position.
        Camera.main.fieldOfView = 100;
        Camera.main.DOFieldOfView(70, 0.5f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutQuint);
        _Front.DOFade(0, 0.3f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.5f * Settings.Instance.Common.AnimationSpeed);
        EndSynchronized();
        
    }

    // メニュー画面はいじらない
    private IEnumerator ShowStaticMotion()
    {
        isShow = true;
        _Front.color = Color.black;
        // Snaps the field of view straight to 70 with no tween, so only the fade animates.
        mainMapBase.GetPointerStart();
        LookTarget.position = _userData.gameData.GetMapViewPosision();
        Camera.main.fieldOfView = 70;

        _Front.DOFade(0, 0.5f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.5f * Settings.Instance.Common.AnimationSpeed);
        EndSynchronized();
        
    }
    //MapMode.End
    private IEnumerator CloseMotion()
    {
        isShow = false;
        // The position is saved before fading to black so the next open restores the same view.
        _userData.gameData.SetMapViewPosision(LookTarget.transform.localPosition);
        _Front.DOFade(1, 0.2f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f * Settings.Instance.Common.AnimationSpeed);
        EndSynchronized();
        
    }

    //MapMode.End
    private IEnumerator CloseBattleMotion()
    {
        isShow = false;
        _userData.gameData.SetMapViewPosision(LookTarget.transform.localPosition);
        // The fade starts after a 0.3 delay and lasts 0.7, so it ends together with the one-unit
        // field-of-view widening to 140 and the wait.
        _Front.DOFade(1, 0.7f * Settings.Instance.Common.AnimationSpeed).SetDelay(0.3f* Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        Camera.main.fieldOfView = 70;
        Camera.main.DOFieldOfView(140, 1 * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.InQuad);
        yield return new WaitForSeconds(1 * Settings.Instance.Common.AnimationSpeed);
        EndSynchronized();
        
    }

    //--------------------ビュー視点モーション
    private IEnumerator ShowLoopMotion()
    {
        isShow = true;
        _userData.gameData.SetMapViewPosision(LookTarget.transform.localPosition);
        // Moves the camera straight to a fixed local pose above the map, pitched down 50 degrees,
        // with no tween.
        Camera.main.transform.localPosition = new Vector3(0, 500, 0);
        Camera.main.transform.localEulerAngles = new Vector3(50, 0, 0);

        yield return new WaitForSeconds(1 * Settings.Instance.Common.AnimationSpeed);
        EndSynchronized();

    }

    private IEnumerator CloseLoopMotion()
    {
        isShow = false;
        _userData.gameData.SetMapViewPosision(LookTarget.transform.localPosition);
        Camera.main.transform.localPosition = new Vector3(0, -300, 0);
        Camera.main.transform.localEulerAngles = new Vector3(-50, 0, 0);
        yield return new WaitForSeconds(0.5f * Settings.Instance.Common.AnimationSpeed);

        // Waiting for end of frame lets ReadPixels in snapScreen read a fully rendered frame.
        yield return new WaitForEndOfFrame();
        snapScreen();
        EndSynchronized(); 
    }

    private IEnumerator FocusMotion(float x, float y, float z, float r)
    {
        // The axes are swapped: the cue's second number goes to world z and the third to height.
        // "focus,10,20,150,60" moves LookTarget to (10,150,20) with a pitch of 60.
        LookTarget.DOLocalMove(new Vector3(x, z, y), 0.5f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutCubic);
        LookTarget.DOLocalRotate(new Vector3(r, 0, 0), 0.5f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutCubic);
        yield return new WaitForSeconds(0.5f * Settings.Instance.Common.AnimationSpeed);
        // focus, zoomout and zoomin all fire viewcallback after their tween time and before
        // EndSynchronized.
        if(viewcallback != null) {
            viewcallback.Invoke();
        }
        EndSynchronized();
    }
    private IEnumerator ZoomOutMotion()
    {
        // Raises LookTarget to the top height limit, keeping x and z, and tilts it to 65 degrees.
        LookTarget.DOLocalMoveY(viewLimitMax.y, 1 * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutCubic);
        LookTarget.DOLocalRotate(new Vector3(65, 0, 0), 1 * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutCubic);
        yield return new WaitForSeconds(1 * Settings.Instance.Common.AnimationSpeed);
        if(viewcallback != null) {
            viewcallback.Invoke();
        }
        EndSynchronized();
    }

    private IEnumerator ZoomInMotion(float x, float y)
    {
        // Map x and y become world x and z at height 100, the lowest height SetViewPosiotion
        // permits.
        LookTarget.DOLocalMove(new Vector3(x, 100, y), 1 * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutCubic);
        LookTarget.DOLocalRotate(new Vector3(65, 0, 0), 1 * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutCubic);
        yield return new WaitForSeconds(1 * Settings.Instance.Common.AnimationSpeed);
        if(viewcallback != null) {
            viewcallback.Invoke();
        }
        EndSynchronized();
    }

    //----------------------------



    //キューを解析して演出する
    public override void OnExecCue(string[] tag)
    {
        // tag[0] picks the motion; unknown tags do nothing. Arguments go through int.Parse or
        // float.Parse, which throw on missing or malformed text and read numbers using the current
        // culture.
        switch (tag[0])
        {
            case "open":
                StartCoroutine(ShowMotion( int.Parse(tag[1])) );
                break;
            case "openmenu":
                StartCoroutine(ShowStaticMotion());
                break;
            case "openbattle":
                StartCoroutine(ShowBattleMotion());
                break;
            case "close":
                StartCoroutine(CloseMotion());
                break;
             case "closebattle":
                StartCoroutine(CloseBattleMotion());
                break;

            //--------------ビュー視点モーション
            case "openloop":
                StartCoroutine(ShowLoopMotion());
                break;
            case "closeloop":
                StartCoroutine(CloseLoopMotion());
                break;
            case "focus":
                // Expects four numbers after "focus": x, y, height and pitch.
                StartCoroutine(FocusMotion(float.Parse(tag[1]),float.Parse(tag[2]), float.Parse(tag[3]), float.Parse(tag[4])));
                break;
            case "zoomout":
                StartCoroutine(ZoomOutMotion());
                break;
            case "zoomin":
                StartCoroutine(ZoomInMotion(float.Parse(tag[1]), float.Parse(tag[2])));
                break;
            //---------------
        }

    }
    //最初に呼ばれる、ビュー（遷移）に特によびだされた場合呼び出される
    public override void SetInitialize(object obj) { }

    //メインループで呼び出される
    public override void DrawUpdate() {
        
    }


    public Vector3 GetViewPosiotion()
    {
        // Reports the camera's local position, not LookTarget's.
        return Camera.main.transform.localPosition;
    }

    public bool IsCameraZoomedIn()
    {
        // The 110 threshold is on the camera's world height.
        return Camera.main.transform.position.y < 110;
    }

    //ビュー視点のいち操作時に呼ばれ、移動制限をかける
    public void SetViewPosiotion(UnityEngine.Vector3 p)
    {
        Vector3 nv = LookTarget.position;
        // Horizontal movement scales with height: n = y / viewLimitMin.y + 1. With viewLimitMin.y
        // 100 and a height of 300, n is 4, so a delta x of 2 moves 8. Vertical movement is not
        // scaled.
        float n = nv.y / viewLimitMin.y + 1.0f;
        p = new Vector3(p.x *n, p.y, p.z *n);
        nv += p;
        nv.x = Mathf.Clamp(nv.x, viewLimitMin.x, viewLimitMax.x);
        // Height is clamped between a fixed 100 and viewLimitMax.y; viewLimitMin.y is only used
        // for the speed scaling above.
        nv.y = Mathf.Clamp(nv.y, 100, viewLimitMax.y);
        nv.z = Mathf.Clamp(nv.z, viewLimitMin.z, viewLimitMax.z);
        LookTarget.position = nv;
    }

    //カメラの位置を表す数値を作る
    public Vector3 SetCameraPosition(UnityEngine.Vector3 v ,float p)
    {
        // p of 0 gives a z offset of 100, p of 1 gives 0 and p of 0.5 gives 50; Mathf.Lerp clamps
        // p to 0..1.
        var n = Mathf.Lerp(100, 0,p);
        return new Vector3(v.x, v.y, v.z - n);
    }

    //カメラの向きを決める
    public Vector3 SetAnglePar(float p)
    {
        // Pitch runs from 50 to 55 degrees as p goes from 0 to 1, clamped.
        return new Vector3(Mathf.Lerp(50, 55, p), 0, 0);
    }

    public void SetTargetMark(Vector3 v)
    {
        m_TargetMark.position = v;
    }

    //画像サイズを設定して保存する
    void snapScreen()
    {
        // The previous static texture is destroyed before being replaced so old screenshots do not
        // pile up in memory.
        if (shot != null)
        {
            Destroy(shot);
            shot = null;
        }
        shot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        // Apply(true, true) uploads the pixels and makes the texture no longer readable from
        // script.
        shot.Apply(true, true);
    }

    //外部から自身のボタンにアクセスする
    public GameObject GetButtonPointer(int n)
    {
        // Buttons are named by their base id string; returns null when no button has that name.
        return BaseButtons.Find(a => { return a.name == n.ToString(); });
    }

    public void AddBases()
    {
        List<Transform> p = new List<Transform>(m_MainMapBase.Pointers);
        // Sorts by z in descending order, truncated to thousandths (z 1.2345 compares as 1234).
        // Buttons for smaller z are added later as later siblings, so they draw over those further
        // up in z.
        p.Sort((a, b) => { return (int)(b.position.z * 1000) - (int)(a.position.z * 1000); });
        // Buttons go under the "Pointers" child, and their selection events are forwarded to its
        // coreSelectedEventExpander.
        var pfa = transform.Find("Pointers");
        foreach (var cn in p)
        {
            MapBaseHandler h = cn.GetComponent<MapBaseHandler>();

            GameObject go = Instantiate(m_BaseButtonPrefab);
            go.transform.SetParent(pfa);
            // The id string name is the key that GetButtonPointer, UpdateBases and
            // ObjectPositionCheck search by.
            go.name = h.data.id.ToString();
            go.SetActive(true);

            SetUpdateBases(go, h);

            // ポインター設定 setup pointer
            go.GetComponent<coreButtonExpander>().buttonIndex = h.data.id;
            go.GetComponent<coreSelectedEventReciever>().SetReciever(pfa.GetComponent<coreSelectedEventExpander>());

            BaseButtons.Add(go);
        }
        // Navigation is built only after all buttons exist, because it looks up neighbours by
        // name.
        ObjectPositionCheck();
    }
	public bool IsTriInner(float x,float y,float n)
	{
        // True when |y| < |x|·n, a wedge around the x axis. With n of 1 it is a 45-degree cone:
        // (3,2) is inside and (2,3) is not.
        float l = Mathf.Abs(x) * n;
        return (-l < y && y < l);
	}

    public float GetDistance(Vector2 p)
	{
        // Squared length times 0.1; it is only compared, so the scaling does not change which base
        // is nearest.
        return (p.x * p.x + p.y * p.y) * 0.1f;
	}

    public void CheckTriInners(bool b,float x,float y,float ds,Selectable ta,int i, Selectable[] tar,float[]dis,bool p1)
	{
        // Each direction i owns two slots. Slot 2i keeps the nearest linked base inside the cone
        // (p1 true), and slot 2i+1 keeps the nearest base of any kind on that side. b limits both
        // to the matching side.
        i *= 2;
        if (b)
        {
            if (p1 && IsTriInner(x, y,1.0f) && ds < dis[i])
            {
                dis[i] = ds;
                tar[i] = ta;
            }
            if (!p1 && ds < dis[i + 1])
            {
                dis[i + 1] = ds;
                tar[i + 1] = ta;
            }
        }
    }

    public Selectable GetTriInners(int i,Selectable[] tar)
	{
        i *= 2;
        // Prefers the linked in-cone candidate, falls back to the nearest base on that side, and
        // returns null when neither exists.
        return (tar[i] != null) ? tar[i]: tar[i + 1];
    }

    public List< MapBaseHandler> GetTransformToMapBaseHandler(Transform[] tr)
    {
        List<MapBaseHandler> mb = new List<MapBaseHandler>();
        foreach (var n in tr)
        {
            var a =  n.GetComponent<MapBaseHandler>();
            if (a != null)
            {
                mb.Add(a);
            }
        }
        return mb;
    }

    // 表示されているボタン位置の操作
    public void ObjectPositionCheck()
    {
        // 元となる配列格納データ
        var poss = GetTransformToMapBaseHandler(m_MainMapBase.Pointers);

        foreach (var ffff in poss)
        {
            // Eight slots are four directions times two candidates; distances start at 1e8 so any
            // real base replaces them.
            float[] maxInnLi = new float[8];
            Selectable[] master = new Selectable[8];
            for (int i = 0; i < 8; i++) maxInnLi[i] = 100000000;

            Vector2 pos = new Vector2(ffff.transform.position.x, ffff.transform.position.z);
            // First pass covers only bases linked from this one in fieldMap. The second pass
            // covers every other base as a fallback.
            foreach (var target in _userData.fieldMap.GetMapHandleTartget(ffff.id))
            {
                // 被接続ポイントの位置を作る
                MapBaseHandler tgt = poss.Find(a => { return a.id == target; });
                if (tgt != null)
                {

                    Transform tag = tgt.transform;
                    //位置差からボタンを決める
                    Vector2 p = new Vector2(tag.transform.position.x, tag.transform.position.z) - pos;
                    float n = GetDistance(p);
                    GameObject taobj = BaseButtons.Find(a =>
                    {
                        return a.name == tgt.id.ToString();
                    });
                    Selectable ta = (taobj != null) ? taobj.GetComponent<Selectable>() : null;
                    CheckTriInners((0 < p.x), p.x, p.y, n, ta, 0, master, maxInnLi, true);
                    CheckTriInners((0 > p.x), p.x, p.y, n, ta, 1, master, maxInnLi, true);
                    // For up and down the arguments are swapped, so the cone test checks |p.x| <
                    // |p.y|.
                    CheckTriInners((0 < p.y), p.y, p.x, n, ta, 2, master, maxInnLi, true);
                    CheckTriInners((0 > p.y), p.y, p.x, n, ta, 3, master, maxInnLi, true);
                }
            }

            foreach (var cn in poss)
            {
                //同じなら抜かす
                if (ffff == cn) continue;

                //自分の位置と他のベースの位置の差分から半径をつくる
                Vector2 p = new Vector2(cn.transform.position.x, cn.transform.position.z) - pos;
                float n = GetDistance(p);
                GameObject taobj = BaseButtons.Find(a =>
                {
                    return a.name == cn.data.id.ToString();
                });
                Selectable ta = (taobj != null) ? taobj.GetComponent<Selectable>() : null;
                CheckTriInners((0 < p.x), p.x, p.y, n, ta, 0, master, maxInnLi, false);
                CheckTriInners((0 > p.x), p.x, p.y, n, ta, 1, master, maxInnLi, false);
                CheckTriInners((0 < p.y), p.y, p.x, n, ta, 2, master, maxInnLi, false);
                CheckTriInners((0 > p.y), p.y, p.x, n, ta, 3, master, maxInnLi, false);
            }
            GameObject tgobj = BaseButtons.Find(a =>
            {
                return a.name == ffff.data.id.ToString();
            });

            //位置情報から操作選択を作る
            Navigation nv = tgobj.GetComponent<Selectable>().navigation;
            nv.selectOnRight = GetTriInners(0, master);
            nv.selectOnLeft = GetTriInners(1, master);
            nv.selectOnUp = GetTriInners(2, master);
            nv.selectOnDown = GetTriInners(3, master);
            tgobj.GetComponent<Selectable>().navigation = nv;

        }
    }

    public void SetUpdateBases(GameObject obj, MapBaseHandler m)
    {
        // Hands the map and this base's data to the button's input handler, both at creation and
        // in UpdateBases.
        obj.GetComponent<MapBaseInputHander>().Set(m_MainMapBase, m.data);
    }

    public void UpdateBases()
    {
        var p = new List<Transform>(m_MainMapBase.Pointers);
        // enumeretorは動かせないので、コピーを作る
        foreach (var cn in p)
        {
            MapBaseHandler h = cn.GetComponent<MapBaseHandler>();
            // Pointers without a matching button are skipped.
            GameObject obj = BaseButtons.Find(a => { return a.name == h.data.id.ToString(); });
            if (obj != null)
                SetUpdateBases(obj, h);
        }
    }

    public void SetViewLimit(Vector3 min,Vector3 max)
    {
        viewLimitMin = min;
        viewLimitMax = max;
    }

    public void SetMainMapBase(MainMapBase m)
    {
        m_MainMapBase = m;
        // Order matters: limits first, then buttons and navigation; outside attack maps the player
        // is turned to a base before line colours are set, and standby comes last.
        SetViewLimit(m.viewLimitMin, m.viewLimitMax);
        AddBases();
        if (!_userData.fieldMap.IsAttackMap)
        {
            _userData.fieldMap.TurninPlayerToBase();
        }
        m.SetLinesColor(_userData.fieldMap.playerConnectsMap);

        isStandBy = true;
    }

    public void OnUpdatePositionInput()
    {
        foreach( var obj in BaseButtons)
        {
            Vector3 p = m_MainMapBase.GetScreenPosition(obj.GetComponent<coreButtonExpander>().buttonIndex);

            // Converts coordinates on a 1280×720 reference to the real screen size, so x 640 on a
            // 1920-wide screen becomes 960.
            p.x = Screen.width * (p.x / 1280.0f);
            p.y = Screen.height * (p.y / 720.0f);

            // Scale is 1 at z 75 or nearer and falls to a floor of 0.2 by z 300; z 187.5 gives
            // 0.5, so the button is 75×100.
            var s = Mathf.Clamp(Mathf.InverseLerp(300, 75, p.z), 0.2f, 1.0f);

            obj.transform.position = p;
            obj.GetComponent<RectTransform>().sizeDelta = new Vector3(150 * s, 200 * s);

            var img = obj.transform.Find("Image").GetComponent<CanvasGroup>();

            // A button left exactly at the screen origin is hidden.
            obj.SetActive(obj.transform.position.x != 0 || obj.transform.position.y != 0);
        }
    }
}
