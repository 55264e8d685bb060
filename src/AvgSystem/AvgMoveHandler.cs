/*
 * Applies scene records (avgViewImageData) to a GameObject's transform, sprite, UI Image, overlay
 * textures or child prefab instance, and animates them with DOTween. The update methods apply
 * either a record's end values directly or, when its first move entry qualifies, that move's start
 * values. setMoveTween or setCamMoveTween then dispatch on the move mode to a spring, shake or
 * punch effect, or to eased position and color tweens toward the record. The toNext flag links
 * these calls: a move marked moveNext blocks later setMoveTween calls and keeps stopTweenNext from
 * killing tweens until moveInit or stopTween clears it. Ease names from text become enum values
 * through typeString2Index, and those values index the typeStrings ease list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using AvgSystem;
using DG.Tweening;
using System.IO;


namespace AvgSystem
{
    /// <summary>
    /// viewer用のスプライトデータ処理
    /// </summary>
    public class AvgMoveHandler : ComponentsBase
    {

        /// <summary>
        /// Move modes stored as ints in moveMode: values 0–31 are eases that double as indices into
        /// typeStrings, while spring (22), shake (32) and punch (33) select the special effects in
        /// setMoveTween and setCamMoveTween.
        /// </summary>
        public enum typeString
        {
            easeInQuad,
            easeOutQuad,
            easeInOutQuad,
            easeInCubic,
            easeOutCubic,
            easeInOutCubic,
            easeInQuart,
            easeOutQuart,
            easeInOutQuart,
            easeInQuint,
            easeOutQuint,
            easeInOutQuint,
            easeInSine,
            easeOutSine,
            easeInOutSine,
            easeInExpo,
            easeOutExpo,
            easeInOutExpo,
            easeInCirc,
            easeOutCirc,
            easeInOutCirc,
            linear,
            spring,
            easeInBounce,
            easeOutBounce,
            easeInOutBounce,
            easeInBack,
            easeOutBack,
            easeInOutBack,
            easeInElastic,
            easeOutElastic,
            easeInOutElastic,
            shake,
            punch,
            // Fallback for a move name AvgTxtDecoder cannot parse; AvgXmlDecoder falls back to easeOutQuad too.
            default_blend = easeOutQuad

        };
        /// <summary>
        /// Values of moveLoop read by setPosTween: none plays once, loop restarts forever, pingPong
        /// runs back and forth forever.
        /// </summary>
        public enum loopString
        {
            none,
            loop,
            pingPong
        };

        private Light m_lights;
        /// <summary>
        /// Fetched with GetComponent on first access and cached; while the GameObject has no Light
        /// the field stays null, so each access searches again.
        /// </summary>
        public Light lights
        {
            get
            {
                m_lights = m_lights ?? gameObject.GetComponent<Light>();
                return m_lights;
            }
        }
        private Animation m_animations;
        /// <summary>
        /// Same lazy, cached lookup as lights, for the Animation component.
        /// </summary>
        public Animation animations
        {
            get
            {
                m_animations = m_animations ?? gameObject.GetComponent<Animation>();
                return m_animations;
            }
        }
        private SpriteBillboard m_spriteBillboard;
        public SpriteBillboard spriteBillboard
        {
            get
            {
                m_spriteBillboard = m_spriteBillboard ?? gameObject.GetComponent<SpriteBillboard>();
                return m_spriteBillboard;
            }
        }

        /// <summary>
        /// Optional second renderer that mirrors every color this handler sets and whose tweens
        /// stopTween also kills.
        /// </summary>
        [SerializeField]
        private SpriteRenderer m_spriteChild = null;

        public SpriteRenderer spriteChild
        {
            get
            {
                return m_spriteChild;
            }
            set
            {
                m_spriteChild = value;
            }
        }

        /// <summary>
        /// Makes path's spriteRenderer this handler's mirrored child, so colors set here are copied
        /// onto the other handler's sprite.
        /// </summary>
        public void SetSpriteParent(AvgMoveHandler path)
        {
            m_spriteChild = path.spriteRenderer;

        }

        /// <summary>
        /// Last overlay path loaded into slot 0 (_AddTex1) and slot 1 (_AddTex2), so
        /// setData2AddImage reloads a texture only when the path changes; an index outside 0–1
        /// throws.
        /// </summary>
        private string[] m_addImage = new string[2];

        static private MaterialPropertyBlock materialProperty;

        /// <summary>
        /// Position in this list must equal the typeString value, e.g. index 21 is Linear and 31
        /// InOutElastic. It has 32 entries, so shake (32) and punch (33) have none; setPosTween
        /// returns before indexing for spring, shake and punch.
        /// </summary>
        private List<Ease> typeStrings = new List<Ease> {
            Ease.InQuad,
            Ease.OutQuad,
            Ease.InOutQuad,
            Ease.InCubic,
            Ease.OutCubic,
            Ease.InOutCubic,
            Ease.InQuart,
            Ease.OutQuart,
            Ease.InOutQuart,
            Ease.InQuint,
            Ease.OutQuint,
            Ease.InOutQuint,
            Ease.InSine,
            Ease.OutSine,
            Ease.InOutSine,
            Ease.InExpo,
            Ease.OutExpo,
            Ease.InOutExpo,
            Ease.InCirc,
            Ease.OutCirc,
            Ease.InOutCirc,
            Ease.Linear,
            Ease.OutBounce,
            Ease.InBounce,
            Ease.OutBounce,
            Ease.InOutBounce,
            Ease.InBack,
            Ease.OutBack,
            Ease.InOutBack,
            Ease.InElastic,
            Ease.OutElastic,
            Ease.InOutElastic,

        };


        /// <summary>
        /// テキストで来るイージングを番号に変換
        /// </summary>
        static public int typeString2Index(string p)
        {
            // Case-sensitive exact match on the enum names: "linear" returns 21, "default_blend"
            // returns 1, and unknown text, null or another casing returns -1.
            string[] names = System.Enum.GetNames(typeof(typeString));

            for (int i = 0; i < names.Length; i++)
            {
                if (names[i].Equals(p))
                {
                    // The value, not the position: the default_blend alias sits among the names.
                    return (int)System.Enum.Parse(typeof(typeString), names[i]);
                }
            }
            return -1;
        }

        /// <summary>
        /// Set from moveNext when setMoveTween starts a move; while true, setMoveTween ignores new
        /// calls and stopTweenNext leaves running tweens alone.
        /// </summary>
        public bool toNext = false;



        /// <summary>
        /// Record of the move started by setMoveTween or setCamMoveTween; both stop methods clear
        /// it.
        /// </summary>
        private avgViewImageData m_tweenImage;

        // Use this for initialization
        void Awake()
        {


        }

        // Use this for initialization
        void Start()
        {


        }

        // Update is called once per frame
        void Update()
        {

        }


        /// <summary>
        /// viewer用のスプライト設定（Avofs形式)
        /// </summary>
        public void updateSpriteData(avgViewImageData dt, float pw, float ph, BinaryLoad.LoadType md, bool ed)
        {

            // With ed set, dt's own transform and color are applied as final values; a null dt
            // then changes nothing.
            if (ed)
            {
                if (dt != null)
                {

                    BinaryLoad.updatePng2Sprite(spriteRenderer, dt.image, pw, ph, md);
                    spriteRenderer.enabled = dt.enable;
                    spriteRenderer.sortingOrder = dt.abs;

                    setData2Transform(dt);
                    setData2Color(dt);
                    setData2AddImage(0, "_AddTex1", dt.addimage[0], md);
                    setData2AddImage(1, "_AddTex2", dt.addimage[1], md);


                }
            }
            else
            {
                // Without ed, transform and color come from getMoveData, i.e. the move's start
                // values when one qualifies, so a following setMoveTween can animate toward dt;
                // the sprite, visibility, sorting order and overlays still come from dt.
                if (dt != null)
                {

                    BinaryLoad.updatePng2Sprite(spriteRenderer, dt.image, pw, ph, md);
                    spriteRenderer.enabled = dt.enable;
                    spriteRenderer.sortingOrder = dt.abs;

                    avgViewImageData d = getMoveData(dt);

                    setData2Transform(d);
                    setData2Color(d);
                    setData2AddImage(0, "_AddTex1", dt.addimage[0], md);
                    setData2AddImage(1, "_AddTex2", dt.addimage[1], md);

                }
                else
                {
                    // Only this branch hides the sprite for a null record.
                    spriteRenderer.enabled = false;
                }
            }

        }

        /// <summary>
        /// 合成画像
        /// </summary>
        public void setData2AddImage(int n, string sp, string image, BinaryLoad.LoadType md)
        {
            // Renderer.material gives this renderer its own material instance, so textures set
            // here do not reach other renderers sharing the material.
            Material mat = spriteRenderer.material;

            int n1 = Shader.PropertyToID(sp);

            // An empty or null path clears both the texture and the cached path, so setting the
            // same path again later reloads it.
            if (string.IsNullOrEmpty(image))
            {

                m_addImage[n] = string.Empty;
                mat.SetTexture(n1, null);
                return;

            }

            if (image != m_addImage[n])
            {
                m_addImage[n] = image;
                Texture2D t = BinaryLoad.LoadTexture(m_addImage[n], md);
                mat.SetTexture(n1, t);
            }

        }

        /// <summary>
        /// Transform-only counterpart of updateSpriteData for an object without a sprite; applies
        /// the move's start values when one qualifies, and ignores null.
        /// </summary>
        public void updateCam2Transform(avgViewImageData dt)
        {

            if (dt != null)
            {
                avgViewImageData d = getMoveData(dt);

                setData2Transform(d);
            }

        }
        /// <summary>
        /// viewer用のスプライト設定（Avofs形式)
        /// </summary>
        public void updatePng2ImageData(avgViewImageData dt, float pw, float ph, BinaryLoad.LoadType md)
        {
            if (dt != null)
            {
                // Expects a UI Image on this GameObject; dt's end transform is applied directly,
                // with no move data involved.
                Image image = gameObject.GetComponent<Image>();

                BinaryLoad.updatePng2Image(image, dt.image, pw, ph, md);
                image.enabled = dt.enable;


                setData2Transform(dt);

            }
        }


        /// <summary>
        /// viewer用のスプライト設定（Avofs形式)
        /// </summary>
        GameObject clone = null;
        /// <summary>
        /// Keeps at most one instance of the prefab at dt.image + ".prefab" as a child in clone,
        /// reusing it while the path names the same prefab, and destroying it when the path is
        /// empty. The record's transform is applied to this GameObject, not to the instance.
        /// </summary>
        public void updatePrefab2Data(avgViewImageData dt, BinaryLoad.LoadType md)
        {
            if (dt == null)
            {
                return;
            }


            GameObject go = null;


            if (clone == null)
            {
                if (!string.IsNullOrEmpty(dt.image))
                {
                    go = BinaryLoad.Load<GameObject>(dt.image + ".prefab", md);
                    if (go != null)
                    {
                        clone = GameObject.Instantiate(go, transform.position, Quaternion.identity);
                        // Setting transform.parent keeps the world position the instance was
                        // created at.
                        clone.transform.parent = gameObject.transform;
                    }
                }

            }
            else
            {
                if (string.IsNullOrEmpty(dt.image))
                {
                    GameObject.DestroyImmediate(clone);
                    clone = null;
                }
                else if (Path.GetFileNameWithoutExtension(dt.image) + "(Clone)" != clone.name)
                {
                    // Instantiate names copies "<prefab>(Clone)", so a path like "fx/smoke"
                    // matches a clone named "smoke(Clone)"; any other name means a different
                    // prefab. If the new load returns null, clone refers to a destroyed object
                    // that Unity's equality reports as null, so the next call takes the first
                    // branch.
                    GameObject.DestroyImmediate(clone);
                    go = BinaryLoad.Load<GameObject>(dt.image + ".prefab", md);
                    if (go != null)
                    {
                        clone = GameObject.Instantiate(go, transform.position, Quaternion.identity);
                        clone.transform.parent = gameObject.transform;
                    }
                }
            }

            setData2Transform(dt);

        }



        /// <summary>
        /// True only when the first move has a positive moveTime and is neither shake nor punch;
        /// spring counts, and an empty list returns false. Example: moveTime 0 returns false, so
        /// getMoveData hands back d itself.
        /// </summary>
        public bool IsMoveData(avgViewImageData d)
        {
            bool f = false;
            if (d.moveData.Count > 0)
            {
                if (d.moveData[0].moveTime > 0 && (d.moveData[0].moveMode != (int)AvgMoveHandler.typeString.shake && d.moveData[0].moveMode != (int)AvgMoveHandler.typeString.punch))
                {
                    f = true;
                }

            }
            return f;

        }

        /// <summary>
        /// moveData[0] carries the values a tween starts from (setColorTween starts from its
        /// color), d the values it ends at.
        /// </summary>
        public avgViewImageData getMoveData(avgViewImageData d)
        {
            if (IsMoveData(d))
            {
                return d.moveData[0].getAvgViewImageData();
            }
            return d;
        }

        /// <summary>
        /// 元画像で現座標からに移動するためのスケーリング
        /// </summary>
        public Vector3 GetScaleScreen(Vector3 v)
        {
            // Takes the world-space width and height between viewport corners (0,0) and (1,1) at
            // depth v.z and divides by the size in v. Example: a 19.2-unit-wide view and v.x of
            // 9.6 give an x scale of 2; a zero v.x or v.y gives an infinite scale.
            Vector3 topLeft = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, v.z));
            Vector3 topRight = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, v.z));
            float screenWidth = topRight.x - topLeft.x;
            float screenHeight = topRight.y - topLeft.y;
            return new Vector3(screenWidth / v.x, screenHeight / v.y, 1.0f);
        }

        /// <summary>
        /// トランスフォーム設定
        /// （Avofs形式)
        /// </summary>
        public void setData2Transform(avgViewImageData p)
        {

            // Position, scale and Euler rotation are all set in local space, relative to the
            // parent.
            Vector3 pos = p.transform.position.toVector3();
            transform.localPosition = pos;
            pos = p.transform.scale.toVector3();
            transform.localScale = pos;
            transform.localEulerAngles = p.transform.rotation.toVector3();


        }

        /// <summary>
        /// カラー設定
        /// （Avofs形式)
        /// </summary>
        public void setData2Color(avgViewImageData p)
        {

            // m_spriteChild takes the final renderer color, so both always match after this call.
            spriteRenderer.color = p.color.toColor();

            if (m_spriteChild != null)
            {
                m_spriteChild.color = spriteRenderer.color;
            }


        }


        /// <summary>
        /// Same mirroring as setData2Color, for a raw Color.
        /// </summary>
        void OnColorUpdated(Color color)
        {
            spriteRenderer.color = color;
            if (m_spriteChild != null)
            {
                m_spriteChild.color = spriteRenderer.color;
            }


        }



        /// <summary>
        /// tweenの強制終了前準備（他tween)
        /// </summary>
        public void moveInit()
        {
            // Clears toNext so the next setMoveTween is accepted and stopTweenNext may kill tweens
            // again.
            toNext = false;
        }


        /// <summary>
        /// tweenの強制終了(連続アニメ時）
        /// </summary>
        public void stopTweenNext()
        {
            // Tweens of a move marked moveNext keep running; m_tweenImage is dropped either way
            // and toNext is left as it is.
            if (!this.toNext)
            {
                stopTween();
            }
            m_tweenImage = null;
        }

        /// <summary>
        /// tweenの強制終了。
        /// </summary>
        public void stopTween()
        {
            // DOKill stops tweens targeting these objects where they are, including the endless
            // shake path and the punch effects.
            transform.DOKill();
            spriteRenderer.DOKill();

            if (m_spriteChild != null)
            {
                m_spriteChild.DOKill();
            }


            toNext = false;
            m_tweenImage = null;
        }

        /// <summary>
        /// Tween開始
        /// </summary>
        public void setMoveTween(avgViewImageData f)
        {
            // Only the first move entry is used; an empty moveData list throws below.
            if (this.toNext || f == null)
            {
                return;
            }

            m_tweenImage = f;
            avgViewImageMoveData moveData = m_tweenImage.moveData[0];

            // Taken before dispatch, so a moveNext move blocks later setMoveTween calls whatever
            // its mode.
            toNext = m_tweenImage.moveData[0].moveNext;

            switch ((typeString)moveData.moveMode)
            {
                // Spring shakes position, rotation and scale using moveData.transform as strengths
                // rather than targets, with vibrato 10 and randomness 90; color is not tweened for
                // spring, shake or punch.
                case typeString.spring:

                    transform.DOKill();
                    transform.DOShakePosition(moveData.moveTime, moveData.transform.position.toVector3(), 10, 90, false, true).SetDelay(moveData.moveDelay);
                    transform.DOShakeRotation(moveData.moveTime, moveData.transform.rotation.toVector3(), 10, 90).SetDelay(moveData.moveDelay);
                    transform.DOShakeScale(moveData.moveTime, moveData.transform.scale.toVector3(), 10, 90).SetDelay(moveData.moveDelay);
                    break;

                case typeString.shake:

                    transform.DOKill();
                    Vector3 v2 = moveData.transform.position.toVector3();
                    Vector3 v1 = transform.position;

                    // Builds 300 random offsets within plus or minus moveData position x and y
                    // around the current world position; z stays fixed.
                    List<Vector3> wayPoints = new List<Vector3>();
                    float no = 0.05f;
                    float rx = 0;
                    float ry = 0;
                    for (int i = 0; i < 300; i++)
                    {
                        float rand = UnityEngine.Random.Range(-v2.x, v2.x);
                        float rand2 = UnityEngine.Random.Range(-v2.y, v2.y);

                        // An offset landing within 0.05 of the previous one is flipped and
                        // enlarged by 1.5 so each step visibly moves. Example: previous rx 0.1 and
                        // rand 0.12 fall inside 0.05–0.15, giving rx = -0.18.
                        rx = ((rx - no <= rand) && (rand <= rx + no)) ? rand * 1.5f * -1 : rand;
                        ry = ((ry - no <= rand2) && (rand2 <= ry + no)) ? rand2 * 1.5f * -1 : rand2;


                        wayPoints.Add(new Vector3(v1.x + rx, v1.y + ry, v1.z));

                    }

                    // The path spans 10 × moveTime and, with infinite Yoyo loops and no delay,
                    // runs until a DOKill on the transform.
                    float xTime = 10f * moveData.moveTime;

                    transform.DOPath(wayPoints.ToArray(), xTime, DG.Tweening.PathType.Linear, PathMode.Full3D, 10).SetLoops(-1, LoopType.Yoyo);
                    break;
                case typeString.punch:

                    transform.DOKill();
                    // Punches use moveData.transform as the punch vectors, with a 36000-second
                    // duration, vibrato 10 and elasticity 1, each after moveDelay.
                    transform.DOPunchPosition(moveData.transform.position.toVector3(), 36000f, 10, 1, false).SetDelay(moveData.moveDelay);
                    transform.DOPunchRotation(moveData.transform.rotation.toVector3(), 36000f, 10, 1.0f).SetDelay(moveData.moveDelay);
                    transform.DOPunchScale(moveData.transform.scale.toVector3(), 36000f, 10, 1.0f).SetDelay(moveData.moveDelay);

                    break;
                default:

                    // Eased moves tween the transform toward the record's values and the color
                    // from the move's color to the record's.
                    setPosTween(m_tweenImage);
                    setColorTween(m_tweenImage);

                    break;
            }

        }
        /// <summary>
        /// Camera variant of setMoveTween: it neither checks nor sets toNext, never tweens scale,
        /// shakes on all three axes and runs no color tween.
        /// </summary>
        public void setCamMoveTween(avgViewImageData f)
        {
            if (f == null)
            {
                return;
            }

            m_tweenImage = f;
            avgViewImageMoveData moveData = m_tweenImage.moveData[0];

            switch ((typeString)moveData.moveMode)
            {
                case typeString.spring:

                    transform.DOKill();
                    transform.DOShakePosition(moveData.moveTime, moveData.transform.position.toVector3(), 10, 90, false, true).SetDelay(moveData.moveDelay);
                    transform.DOShakeRotation(moveData.moveTime, moveData.transform.rotation.toVector3(), 10, 90).SetDelay(moveData.moveDelay);
                    break;

                case typeString.shake:

                    transform.DOKill();
                    Vector3 v2 = moveData.transform.position.toVector3();
                    Vector3 v1 = transform.position;

                    List<Vector3> wayPoints = new List<Vector3>();
                    float no = 0.05f;
                    float rx = 0;
                    float ry = 0;
                    // Same flip-near-previous rule as x and y, applied to the depth axis.
                    float rz = 0;
                    for (int i = 0; i < 300; i++)
                    {
                        float rand = UnityEngine.Random.Range(-v2.x, v2.x);
                        float rand2 = UnityEngine.Random.Range(-v2.y, v2.y);
                        float rand3 = UnityEngine.Random.Range(-v2.z, v2.z);

                        rx = ((rx - no <= rand) && (rand <= rx + no)) ? rand * 1.5f * -1 : rand;
                        ry = ((ry - no <= rand2) && (rand2 <= ry + no)) ? rand2 * 1.5f * -1 : rand2;
                        rz = ((rz - no <= rand3) && (rand3 <= rz + no)) ? rand3 * 1.5f * -1 : rand3;



                        wayPoints.Add(new Vector3(v1.x + rx, v1.y + ry, v1.z + rz));

                    }

                    float xTime = 10f * moveData.moveTime;

                    transform.DOPath(wayPoints.ToArray(), xTime, DG.Tweening.PathType.Linear, PathMode.Full3D, 10).SetLoops(-1, LoopType.Yoyo);
                    break;
                case typeString.punch:

                    transform.DOKill();
                    transform.DOPunchPosition(moveData.transform.position.toVector3(), 36000f, 10, 1, false).SetDelay(moveData.moveDelay);
                    transform.DOPunchRotation(moveData.transform.rotation.toVector3(), 36000f, 10, 1.0f).SetDelay(moveData.moveDelay);

                    break;
                default:

                    setPosTween(m_tweenImage);
                    break;
            }

        }


        /// <summary>
        /// Transfrom系のTween開始
        /// </summary>
        public void setPosTween(avgViewImageData f)
        {
            if (f == null)
            {
                return;
            }

            avgViewImageMoveData moveData = f.moveData[0];

            // Effect modes are handled by setMoveTween, and their values must not index
            // typeStrings.
            switch ((typeString)moveData.moveMode)
            {
                case typeString.spring:
                case typeString.shake:
                case typeString.punch:
                    return;

            }

            // All transform tweens are killed first, so a moveLoop outside loopString leaves the
            // transform still with no tween.
            transform.DOKill();

            switch ((loopString)moveData.moveLoop)
            {
                case loopString.none:

                    // Position tweens in local space through DOLocalMove, while rotation tweens
                    // through DORotate; each axis gets the same time, delay and ease.
                    transform.DOLocalMove(f.transform.position.toVector3(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(typeStrings[moveData.moveMode]).SetLoops(0);
                    transform.DORotate(f.transform.rotation.toVector3(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(typeStrings[moveData.moveMode]).SetLoops(0);
                    transform.DOScale(f.transform.scale.toVector3(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(typeStrings[moveData.moveMode]).SetLoops(0);
                    break;

                case loopString.loop:

                    transform.DOLocalMove(f.transform.position.toVector3(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(typeStrings[moveData.moveMode]).SetLoops(-1, LoopType.Restart);
                    transform.DORotate(f.transform.rotation.toVector3(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(typeStrings[moveData.moveMode]).SetLoops(-1, LoopType.Restart);
                    transform.DOScale(f.transform.scale.toVector3(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(typeStrings[moveData.moveMode]).SetLoops(-1, LoopType.Restart);
                    break;

                case loopString.pingPong:

                    transform.DOLocalMove(f.transform.position.toVector3(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(typeStrings[moveData.moveMode]).SetLoops(-1, LoopType.Yoyo);
                    transform.DORotate(f.transform.rotation.toVector3(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(typeStrings[moveData.moveMode]).SetLoops(-1, LoopType.Yoyo);
                    transform.DOScale(f.transform.scale.toVector3(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(typeStrings[moveData.moveMode]).SetLoops(-1, LoopType.Yoyo);
                    break;
            }
        }

        /// <summary>
        /// カラー処理系のTween開始
        /// </summary>
        public void setColorTween(avgViewImageData f)
        {

            if (f != null)
            {

                avgViewImageMoveData moveData = f.moveData[0];

                spriteRenderer.DOKill();
                // The color snaps to the move's start color at once and holds it through
                // moveDelay, then fades linearly whatever ease moveMode names; it never loops.
                spriteRenderer.color = moveData.color.toColor();
                spriteRenderer.DOColor(f.color.toColor(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(Ease.Linear);
                if (m_spriteChild != null)
                {
                    m_spriteChild.color = moveData.color.toColor();
                    m_spriteChild.DOColor(f.color.toColor(), moveData.moveTime).SetDelay(moveData.moveDelay).SetEase(Ease.Linear);
                }



            }
        }







    }


}
