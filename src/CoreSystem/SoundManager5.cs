/*
 * Central audio player kept as one persistent instance. Awake builds audioDatas wrappers, each
 * bound to its own AudioSource and mixer group: background music, voice, looped ambience, a test
 * channel and two fixed pools of short-sound slots. Public Play and Stop methods route requests to
 * those wrappers. audioDatas.Play stops the slot, loads the clip through BinaryLoad by name,
 * records the file name and starts playback; the manager compares that recorded name to skip
 * replaying the same track. A music change can wait in m_playDeley until a DOTween fade-out
 * finishes, and each BGM start is logged to GameDatas when it exists. Awake must run before any
 * other member, because the mixer groups and pools are created there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using DG.Tweening;
using System.IO;

namespace CoreSystem
{
    public class SoundManager5 : MonoBehaviour
    {

        //Audio Mixer
        public AudioMixer audioMixer;
        //Fx AudioSource
        public List<audioDatas> audios;
        /// <summary>
        /// Pool of FxCountMax slots routed to the Fx group, used by PlaySound and StopSound; audios
        /// holds the System-group slots used by PlaySystem, StopSystem and StopFadeSound.
        /// </summary>
        public List<audioDatas> audiox;
        //Voice Audio Source
        public audioDatas voice;
        //Atoms Sound Source
        public audioDatas atoms;

        /// <summary>
        /// Music channel; Awake reuses bgmAudio when one is assigned and otherwise adds a new
        /// AudioSource.
        /// </summary>
        public audioDatas bgm;
        /// <summary>
        /// Channel for PlayTest, switched between the first and second mixer group whose path
        /// matches "test".
        /// </summary>
        public audioDatas test;

        private int m_FxCount = 0;
        private int m_SystemCount = 0;

        //AudioMixerGroup
        private AudioMixerGroup MstMixer;
        private AudioMixerGroup BgmMixer;
        private AudioMixerGroup SystemMixer;
        private AudioMixerGroup[] VoiceMixer;
        private AudioMixerGroup FxMixer;
        private AudioMixerGroup TestMixer;
        private AudioMixerGroup TestChildMixer;

        //Bgm AudioSouece
        public AudioSource bgmAudio;

        //フェードの秒数
        public float fadeTime = 1.0f;
        /// <summary>
        /// Pool sizes are read in Awake to fill the lists, and later loops index audiox and audios
        /// up to these counts, so they must not grow after Awake.
        /// </summary>
        public int FxCountMax = 5;
        public int SystemCountMax = 3;

        /// <summary>
        /// Load mode for every BGM play; modes is the default for voice, ambience, sound and system
        /// requests that pass no mode.
        /// </summary>
        public BinaryLoad.LoadType bgmmodes = BinaryLoad.LoadType.Auto;
        public BinaryLoad.LoadType modes = BinaryLoad.LoadType.Auto;
        private string compName = "SoundObject";

        /// <summary>
        /// Track queued by StopPlayBgm to start once the fade-out completes; cleared after it
        /// starts or when StopBgm runs.
        /// </summary>
        private string m_playDeley = string.Empty;

        //SavaInstance用
        public static SoundManager5 Instance;

        /// <summary>
        /// A second instance destroys its own GameObject and returns before touching the mixer, so
        /// only the first instance builds pools; the survivor persists across scene loads.
        /// </summary>
        public void Awake()
        {
            if (Instance != null && Instance != this)
            {
                Destroy(gameObject);
                return;
            }
            Instance = this;

            DontDestroyOnLoad(gameObject);

            audios = new List<audioDatas>();
            audiox = new List<audioDatas>();

            //AudioMixerGroup
            MstMixer = audioMixer.FindMatchingGroups("Master")[0];
            // Each lookup takes the first group whose path matches the name and fails when none
            // matches, so the mixer needs Master, Bgm, System, Fx, Voice and test groups, and at
            // least two matches for test. VoiceMixer keeps every match so PlayVoice can pick one
            // by index.
            BgmMixer = audioMixer.FindMatchingGroups("Bgm")[0];
            SystemMixer = audioMixer.FindMatchingGroups("System")[0];
            FxMixer = audioMixer.FindMatchingGroups("Fx")[0];
            VoiceMixer = audioMixer.FindMatchingGroups("Voice");
            TestMixer = audioMixer.FindMatchingGroups("test")[0];
            TestChildMixer = audioMixer.FindMatchingGroups("test")[1];

            // Each channel is created only when unset, and each new wrapper without a given source
            // adds its own AudioSource to this GameObject.
            if (bgm == null){
                bgm = new audioDatas(this.gameObject, "bgm", 1.0f, bgmAudio, BgmMixer, this);
            }
            if (voice == null)
            {
                voice = new audioDatas(this.gameObject, "voice", 1.0f, null, VoiceMixer[0], this);
            }
            if (atoms == null)
            {
                atoms = new audioDatas(this.gameObject, "atoms", 1.0f, null, FxMixer, this);
            }
            if (test == null)
            {
                test = new audioDatas(this.gameObject, "test", 1.0f, null, TestMixer, this);
            }

            // System slots are named "audios0", "audios1" and so on; StopSystem(string) matches
            // these names.
            audios.Clear();
            for (int n = 0; n < SystemCountMax; n++){
                audios.Add(new audioDatas(this.gameObject, "audios" + n.ToString(), 1.0f, null, SystemMixer, this));
            }
            audiox.Clear();
            for (int n = 0; n < FxCountMax; n++){
                audiox.Add(new audioDatas(this.gameObject, "audiox" + n.ToString(), 1.0f, null, FxMixer, this));
            }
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
        /// Reads two exposed mixer parameters in decibels and reports muted when their sum is below
        /// -50: Master -30 and Fx -25 give -55, so it returns true.
        /// </summary>
        public bool isMasterMute()
        {
            float mst = 0.0f;
            float fx = 0.0f;
            MstMixer.audioMixer.GetFloat("MasterVolume", out mst);
            MstMixer.audioMixer.GetFloat("FxVolume", out fx);
            return ((fx+mst<-50.0f) ? true : false);
        }



        /// <summary>
        /// Same test with BgmVolume: Master 0 and Bgm -60 sum to -60 and count as muted.
        /// </summary>
        public bool isMovieMute()
        {
            float mst = 0.0f;
            float bgm = 0.0f;
            MstMixer.audioMixer.GetFloat("MasterVolume", out mst);
            MstMixer.audioMixer.GetFloat("BgmVolume", out bgm);
            return ((bgm + mst < -50.0f) ? true : false);
        }

        /// <summary>
        /// agrp true routes the test channel to the second "test" match, false to the first; the
        /// clip plays once with no delay.
        /// </summary>
        public void PlayTest( AudioClip fn, bool agrp)
        {
            test.Source.outputAudioMixerGroup = agrp ? TestChildMixer : TestMixer;
            test.Play(fn,0.0f,false,false, BinaryLoad.LoadType.Auto);
        }

        public void StopTest()
        {
            test.Stop ();
        }

        //Audio停止　ボイスとシステム音を止める
        public void StopAllwoBgm()
        {
            // Stops voice and the System pool only; ambience, the Fx pool and music keep playing.
            voice.Stop();
            foreach (audioDatas sd in audios){
                sd.Stop();
            }
        }

        //Audio停止All
        public void StopAll()
        {
            // Each Stop kills the source's tweens, so a StopPlayBgm fade in progress loses its
            // completion callback here and its queued track is not started.
            bgm.Stop();
            voice.Stop();
            atoms.Stop();
            foreach (audioDatas sd in audios){
                sd.Stop();
            }
            foreach (audioDatas sd in audiox){
                sd.Stop();
            }
        }

        //Audio停止All
        public void StopSoundAll()
        {
            // Same as StopAll except music, which keeps playing.
            voice.Stop();
            atoms.Stop();
            foreach (audioDatas sd in audios){
                sd.Stop();
			}
			foreach (audioDatas sd in audiox){
                sd.Stop();
            }
        }

        public void StopBgmFadeCut( float t )
        {
            // Skips when the music is silent or already fading, so a running fade is neither
            // restarted nor cut short.
            if (bgm.Source.isPlaying && !DOTween.IsTweening(bgm.Source)){
                SetFadeOutPlayBgm(t);
            }
        }

        public void NewPlayBgm(string fn)
        {
            // A request for the track already recorded does nothing, so repeated calls do not
            // restart the music.
            if (bgm.file != fn)
            {
                bgm.Play(fn, 0.0f, true, false, bgmmodes);
                if (GameDatas.Instance != null)
                {
                    GameDatas.Instance.systemData.avgDataControl.SetBgmLog(fn);
                }
            }
        }

        public void StopPlayBgm(string fn)
        {
            // Same-track requests are ignored. A playing, unfaded track fades to zero over 0.5 s
            // and StopPlayDelayBgm then starts fn; otherwise the switch is immediate. DOKill drops
            // any running fade without its completion callback, so an earlier queued switch does
            // not also fire.
            if (bgm.file != fn)
            {
                m_playDeley = fn;
                if (bgm.Source.isPlaying && !DOTween.IsTweening(bgm.Source)){
                    bgm.Source.DOFade(0, 0.5f).SetEase(Ease.InCubic).OnComplete(StopPlayDelayBgm);
                }else {
                    bgm.Source.DOKill();
                    StopPlayDelayBgm();
                }
            }
        }

        private void StopPlayDelayBgm()
        {
            // Stop resets the volume to 1 after the fade left it at 0, so the next track starts
            // audible.
            bgm.Stop();
            if (!string.IsNullOrEmpty(m_playDeley))
            {
                bgm.Play(m_playDeley, 0.0f, true, false, bgmmodes);
                if (GameDatas.Instance != null)
                {
                    GameDatas.Instance.systemData.avgDataControl.SetBgmLog(m_playDeley);
                }
            }
            m_playDeley = string.Empty;
        }

        //スキップ用　フェードを処理せず後に再生（強制）
        public void StopPlayBgmSkip(string fn)
        {
            if (bgm.file != fn)
            {
                // Queues fn and switches at once; Stop inside StopPlayDelayBgm kills any running
                // fade.
                m_playDeley = fn;
                StopPlayDelayBgm();
            }
        }


        //bgmオーディオをフェードアウトさせる
        public  void SetFadeOutPlayBgm( float n)
        {
            // The completion stop resets Volume to 1; a later Stop or Play on this channel kills
            // the tween first, cancelling that stop.
            bgm.Source.DOFade(0, n).SetEase(Ease.InCubic).OnComplete(() => bgm.Stop());
        }

        //bgmオーディオを再生する(BinaryLoad.LoadType.Auto)
        public  void PlayBgm(string fn)
        {
            // Unlike NewPlayBgm, this always restarts, even for the track already playing.
            bgm.Play(fn, 0.0f, true, false, bgmmodes);
            if (GameDatas.Instance != null)
            {
                GameDatas.Instance.systemData.avgDataControl.SetBgmLog(fn);
            }
        }

        public void PlayBgm(string fn, float tm)
        {
            // tm is a fraction of the clip length: 0.5 on a 120 s clip starts at 60 s. The clip
            // must load, because its length is read.
            bgm.Play(fn, 0.0f, true, false, bgmmodes, tm);
            if (GameDatas.Instance != null)
            {
                GameDatas.Instance.systemData.avgDataControl.SetBgmLog(fn);
            }
        }

        public void PlayPauseBgm( float tm)
        {
            // Seeks to the fraction tm and resumes; the clip must still be assigned, as after
            // PauseBgm, because Stop clears it.
            bgm.PlayPause(tm);
        }

        public void PlayBgm( AudioClip fn)
        {
            bgm.Play(fn, 0.0f, true, false, bgmmodes);
            if (GameDatas.Instance != null)
            {
                // The clip's own name is what gets logged and recorded as the file.
                GameDatas.Instance.systemData.avgDataControl.SetBgmLog(fn.name);
            }
        }


        //bgmオーディオを停止する
        public void StopBgm()
        {
            // Clearing the queue here, together with the tween kill inside Stop, cancels any
            // switch StopPlayBgm left pending.
            m_playDeley = string.Empty;
            bgm.Stop();
        }

        //bgmオーディオを一時停止する
        public void PauseBgm()
        {
            bgm.Pause();
        }

        //voiceオーディオを再生する
        public void PlayVoice(string fn, bool lp, bool ck, BinaryLoad.LoadType md)
        {
            if (!string.IsNullOrEmpty(fn))
            {
                // With ck false the same file restarts; with ck true a repeat of the recorded file
                // is ignored.
                if (voice.file != fn || !ck)
                {
                    // fn must include a directory. One of exactly five characters uses
                    // VoiceMixer[0]; a longer one is read as five characters followed by a group
                    // index, so a five-character prefix followed by 3 selects VoiceMixer[3]. A
                    // suffix that is not a number, or an index past the matched groups, throws.
                    string cy = Path.GetDirectoryName(fn);
                    if (cy.Length == 5)
                    {
                        voice.Source.outputAudioMixerGroup = VoiceMixer[0];
                    }
                    else
                    {
                        int cyn = int.Parse(cy.Substring(5));
                        voice.Source.outputAudioMixerGroup = VoiceMixer[cyn];
                    }

                    // lp is also passed as nx, so looping voices are marked next and survive
                    // StopVoiceCheck.
                    voice.Play(fn, 0.0f, lp, lp, md);
                }
            }
        }
        //voiceオーディオを再生する
        public void PlayVoice(string fn, bool lp, bool ck)
        {
            PlayVoice(fn, lp, ck, modes);
        }

        //voiceオーディオを停止する
        public void StopVoice()
        {
            if (voice != null)
            {
                voice.Stop();
                voice.DestroyClip();
            }
        }

        //voiceオーディオにNextがなく、bが真なら停止する。
        public void StopVoiceCheck(bool b)
        {
            // next is set only by Play's nx argument, which PlayVoice fills with its loop flag, so
            // this stops one-shot voices when b is true.
            if (!voice.next && b)
            {
                voice.Stop();
                voice.DestroyClip();
            }
        }


        //ボイス再生をストアする
        public void StorVoice()
        {
            // Saves file, loop, next, mode and volume but not the play position, so RestorVoice
            // restarts from the beginning.
            voice.PlayStor();
        }

        public void RestorVoice()
        {
            voice.PlayRestor();
        }

        /// <summary>
        /// Seconds into the current voice clip.
        /// </summary>
        public float GetVoiceTime()
        {
            return voice.Source.time;
        }

        public bool IsVoicePlay()
        {
            // A looping voice counts as not playing, so callers waiting for speech to end are not
            // held by loops.
            if (!voice.Source.isPlaying || voice.Source.loop)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //環境オーディオを再生する
        public void PlayAtoms(string fn)
        {
            // Ambience always loops and sets next; a file already recorded is not restarted.
            if (atoms.file != fn)
            {
                atoms.Play(fn, 0.0f, true, true, this.modes);
            }
        }

        //環境オーディオを停止する
        public void StopAtoms()
        {
            atoms.Stop();
        }


        //Soundオーディオを再生する
        public void PlaySound(string n, string fn, float dl = 0.0f)
        {
            PlaySound(n, fn, dl, this.modes);
        }
        /// <summary>
        /// Picks the first idle Fx slot; when all are busy it takes over slot 0 and cuts whatever
        /// plays there. The sound plays once after dl seconds.
        /// </summary>
        public void PlaySound(string n, string fn, float dl,BinaryLoad.LoadType md)
        {
            audioDatas src = null;
            for(int i = 0; i < FxCountMax; i++)
            {
                if(!audiox[i].Source.isPlaying){
                    src = audiox[i];
                    break;
                }
            }
            if (src == null)
            {
                src = audiox[0];
            }

            src.Play(fn, dl, false, false, md);
        }


        //Soundオーディオを停止する
        public void StopSound()
        {
            for (int n = 0; n < FxCountMax; n++)
            {
                audiox[n].Stop();
            }
        }
        /// <summary>
        /// Matches the slot names given in Awake ("audiox0" and up), not file names.
        /// </summary>
        public void StopSound(string n)
        {
            for (int i = 0; i < FxCountMax; i++)
            {
                if (audiox[i].name == n)
                {
                    audiox[i].Stop();
                }
            }
        }


        //Systemオーディオを再生する
        public void PlaySystem(string n, string fn, float dl, BinaryLoad.LoadType md)
        {
            // Same slot choice as PlaySound, over the System pool.
            audioDatas src = null;
            for (int i = 0; i < SystemCountMax; i++)
            {
                if (!audios[i].Source.isPlaying)
                {
                    src = audios[i];
                    break;
                }
            }
            if (src == null)
            {
                src = audios[0];
            }

            src.Play(fn, dl, false, false, md);
        }

        //Systemオーディオを再生する
        public void PlaySystem(string n, AudioClip cp, float dl, BinaryLoad.LoadType md)
        {
            audioDatas src = null;
            for (int i = 0; i < SystemCountMax; i++)
            {
                if (!audios[i].Source.isPlaying)
                {
                    src = audios[i];
                    break;
                }
            }
            if (src == null)
            {
                src = audios[0];
            }

            src.Play(cp, dl, false, false, md);
        }


        //Systemオーディオを再生する
        public void PlaySystem(string n, string fn, float dl)
        {
            PlaySystem(n, fn, dl, this.modes);
        }
        public void PlaySystem(string n, AudioClip cp, float dl = 0.0f)
        {
            PlaySystem(n, cp, dl, this.modes);
        }

        //Systemオーディオを再生する
        public void PlaySystem(string fn)
        {
            PlaySystem("sys", fn, 0.0f, this.modes);
        }
        public void PlaySystem(AudioClip cp)
        {
            // Only this overload checks the UI sound setting; the other PlaySystem overloads play
            // regardless.
            if (!UIMod.Settings.Instance.Common.UISounds)
                return;
            PlaySystem("sys", cp, 0.0f, this.modes);
        }


        //Systemオーディオを停止する
        public void StopSystem()
        {
            for (int n = 0; n < SystemCountMax; n++)
            {
                audios[n].Stop();
            }
        }
        /// <summary>
        /// The names compared here are the slot names "audios0" and up.
        /// </summary>
        public void StopSystem(string n)
        {
            for (int i = 0; i < SystemCountMax; i++)
            {
                if (audios[i].name == n)
                {
                    audios[i].Stop();
                }
            }
        }

        //n番目のSoundを徐々にフェードアウトさせて止める。
        public void StopFadeSound(int n)
        {
            // Indexes the System pool, so n must be below SystemCountMax. Clearing file at once
            // makes the slot read as empty while the fade runs.
            AudioSource asou = audios[n].Source;
            if (asou.isPlaying)
            {
                audios[n].file = string.Empty;
                StartCoroutine(_StopFade(n));
            }
        }

        /// <summary>
        /// Scales the starting volume linearly to zero over fadeTime, one step per frame: with
        /// volume 0.8 and fadeTime 1, the volume is 0.6 at 0.25 s. After stopping, the original
        /// volume is put back so the slot's next sound is not silent.
        /// </summary>
        IEnumerator _StopFade(int n)
        {
            AudioSource asou = audios[n].Source;
            float vol = asou.volume;

            float time = 0f;
            while (time <= fadeTime)
            {
                asou.volume = vol * Mathf.Lerp(1.0f, 0.0f, time / fadeTime);
                time += Time.deltaTime;
                yield return 0;
            }

            asou.Stop();
            asou.volume = vol;

        }






        /// <summary>
        /// Wraps one AudioSource with the bookkeeping the manager relies on. name identifies the
        /// slot and picks the loader's file extension, file holds the last requested track for
        /// same-track checks, and next, loop and mode record how the track was started.
        /// </summary>
        public class audioDatas {

            //　名前
            public string name = string.Empty;

            //　ファイル名
            public string file = string.Empty;

            //　オーディオソース
            public AudioSource Source;

            //　次の再生を遅延させる
            public bool next;

            //　ループ再生
            public bool loop;

            //　再生方式
            public BinaryLoad.LoadType mode;

            //タイプの最大ボリューム
            public float masterVolume = 1.0f;

            public float Volume
            {
                get
                {
                    return Source.volume;
                }
                set
                {
                    Source.volume = value;
                }
            }

            //ストア用
            string m_fileBackup = string.Empty;
            /// <summary>
            /// Snapshot written by PlayStor and read by PlayRestor.
            /// </summary>
            bool m_nextBackup;
            bool m_nextLoop;
            bool m_loopBackup;
            BinaryLoad.LoadType m_modeBackup;
            float m_VolumeBackup = 1.0f;

            private SoundManager5 parent;
            /// <summary>
            /// Uses aus when one is given, otherwise adds a new AudioSource to ob; playOnAwake is
            /// turned off so the source stays silent until Play.
            /// </summary>
            public audioDatas(GameObject ob, string nm,float ms, AudioSource aus, AudioMixerGroup agrp, SoundManager5 pa)
            {
                parent = pa;
                name = nm;
                if (aus != null){
                    Source = aus;
                }else{
                    Source = ob.AddComponent<AudioSource>();
                }
                Source.outputAudioMixerGroup = agrp;
                Source.playOnAwake = false;
                next = false;
                setVolume(ms);
            }
            public void DestroyClip()
            {
            }

            //タイプの最大ボリューム
            public void setVolume(float ms)
            {
                // ms is recorded in masterVolume, while the source volume itself is reset to 1.
                masterVolume = ms;
                Volume = 1.0f;
            }

            // Plays at once and looped in the BGM load mode, as PlayBgm does.
            public void Play(string fn) { Play(fn, 0.0f, true, false, parent.bgmmodes); }

            //ロールバック対策　ボイス再生
            public void  Play(string fn, float dl, bool lp, bool nx,  BinaryLoad.LoadType md)
            {
                //停止する。
                Stop();
                // Stopping first clears file and kills tweens, so an empty name or "stop" leaves
                // the slot silent with no recorded file. If the loader finds nothing, the clip is
                // null but file still records fn, so same-track checks will not retry it.
                DestroyClip();

                //停止指示を含む
                if (!string.IsNullOrEmpty(fn) && fn != "stop")
                {
                    //　再生ファイル名保存
                    file = fn;
                    //　再生タイプ保存
                    mode = md;
                    //　ループ保存
                    loop = lp;

                    //　Sourceに関連付け
                    Source.clip = PlayLoader(file, mode);
                    //　ループ再生か否か
                    Source.loop = loop;

                    //ボリューム
                    Volume = 1.0f;

                    //　dl秒後に再生
                    Source.PlayDelayed(dl);

                    // next is set only on a start request; the stop path leaves it false.
                    next = nx;
                }
            }

            //ロールバック対策　ボイス再生
            public void Play(string fn, float dl, bool lp, bool nx, BinaryLoad.LoadType md, float tm)
            {
                //停止する。
                Stop();
                // Same as the five-argument Play, then seeks to the fraction tm of the clip length
                // before starting; the clip must load, because its length is read.
                DestroyClip();

                //停止指示を含む
                if (!string.IsNullOrEmpty(fn) && fn != "stop")
                {
                    //　再生ファイル名保存
                    file = fn;
                    //　再生タイプ保存
                    mode = md;
                    //　ループ保存
                    loop = lp;

                    //　Sourceに関連付け
                    Source.clip = PlayLoader(file, mode);
                    //　ループ再生か否か
                    Source.loop = loop;

                    //ボリューム
                    Volume = 1.0f;

                    //再生時間
                    Source.time = Source.clip.length * tm;

                    //　dl秒後に再生
                    Source.PlayDelayed(dl);

                    next = nx;
                }
            }

            //再生時間を決めて再生
            public void PlayPause(float tm)
            {
                // tm 0.25 on an 80 s clip seeks to 20 s, and Play resumes from there.
                Source.time = Source.clip.length * tm;
                Source.Play();
            }

            //ロールバック対策　ボイス再生(Audio直指定)
            public void Play(AudioClip fn, float dl, bool lp, bool nx, BinaryLoad.LoadType md)
            {
                //停止する。
                Stop();


                //　再生ファイル名保存
                file = fn.name;
                //　再生タイプ保存
                mode = md;
                //　ループ保存
                loop = lp;

                //　Sourceに関連付け
                Source.clip = fn;
                //　ループ再生か否か
                Source.loop = loop;

                //ボリューム
                Volume = 1.0f;

                //　dl秒後に再生
                Source.PlayDelayed(dl);

                // The given clip is used directly, so md is only recorded; file takes the clip's
                // name for same-track checks.
                next = nx;
            }

            //再生
            public void Play()
            {
                Source.Play();
            }

            //同一再生チェック用
            public void PlayCheck(string fn, float dl, bool lp, bool nx, BinaryLoad.LoadType md)
            {
                // Only a file different from the recorded one triggers Play.
                if (file != fn)
                {
                    Play(fn, dl, lp, nx, md);
                }
            }

            //同一再生チェック用(Audio直指定)
            public void PlayCheck(AudioClip fn, float dl, bool lp, bool nx, BinaryLoad.LoadType md)
            {
                // Compares with the clip's name, the value Play(AudioClip) records.
                if (file != fn.name)
                {
                    Play(fn, dl, lp, nx, md);
                }
            }


            //再生位置を保存
            public void PlayStor()
            {
                // The volume is read from Source, so a fade level in effect at this moment is what
                // gets restored.
                m_fileBackup = file;

                m_nextBackup = next;
                m_loopBackup = loop;
                m_modeBackup = mode;
                m_VolumeBackup = Source.volume;

            }

            //再生位置を残して再開
            public void PlayRestor()
            {
                // Only looping tracks with a stored file come back; a one-shot backup is ignored.
                // The clip is reloaded and starts from the beginning at the saved volume.
                if (!string.IsNullOrEmpty(m_fileBackup) && m_loopBackup)
                {

                    //停止する。
                    Stop();

                    //　再生ファイル名保存
                    file = m_fileBackup;

                    //　Sourceに関連付け
                    Source.clip = PlayLoader(m_fileBackup, m_modeBackup);
                    //　ループ再生か否か
                    Source.loop = m_loopBackup;

                    //ボリューム
                    Source.volume = m_VolumeBackup;
                    //再生
                    Source.Play();
                    next = m_nextBackup;
                }
            }


            //再生位置比率を取得
            public float PlayPar()
            {
                // Fraction of the clip played: 30 s into a 120 s clip gives 0.25. Needs an
                // assigned clip with nonzero length.
                return (Source.time / Source.clip.length);
            }

            public void Stop()
            {
                // Killing tweens first keeps a running fade from lowering the volume or running
                // its completion after the slot is reused.
                Source.DOKill();

                // Clearing the clip leaves PlayPause and PlayPar without a clip until the next
                // Play.
                if (Source.isPlaying || Source.clip != null)
                {
                    Source.Stop();
                    Source.clip = null;
                }
                // Resetting file lets a later same-track check play the track again.
                file = string.Empty;
                Volume = 1.0f;
                next = false;
			}

            //ボイス一時停止
            public void Pause()
            {
                // Pausing keeps the clip and position, unlike Stop.
                if (Source.isPlaying)
                {
                    Source.Pause();
                }
            }

            //状態のリセット
            public void Reset()
            {
                // Also clears name, which the loader and StopSound and StopSystem depend on.
                name = string.Empty;
                file = string.Empty;
                Volume = 1.0f;
                next = false;
			}

            private AudioClip PlayLoader(string fn, BinaryLoad.LoadType md)
            {
                // A slot named "stop" never loads a clip.
                if (name == "stop"){
                    return null;
                }

                AudioClip ac = null;

                // The music slot loads only .wav; every other slot tries .ogg first and falls back
                // to .wav, so "dir/x" on a voice slot tries "dir/x.ogg" and then "dir/x.wav".
                if (name == "bgm"){
                    ac = BinaryLoad.AudioLoad(fn + ".wav");
                }else{
                    ac = BinaryLoad.AudioLoad(fn + ".ogg");
                    if (ac == null){
                        ac = BinaryLoad.AudioLoad(fn + ".wav"); 
                    }
                }
                return ac;
            }
        }


    }
}
