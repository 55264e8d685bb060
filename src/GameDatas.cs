/*
 * Keeps the game's persistent state behind one lazily created shared instance: system and option
 * settings in one file, and numbered user save slots as separate files in a per-product folder.
 * Settings pass through sflg to systemdata.dat. Play state (user data, root-manager position,
 * adventure data, view data and a summary attachment) is copied into flg before a slot is written
 * and read back out of it after a load. Slot summaries for the save/load screens are cached in a
 * 150-entry array. Static helpers load data tables and apply window size, frame rate and input
 * mode from the options.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem;
using System;
using RootManagers;
using System.IO;
using LitJson;
using Ionic.Zlib;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.EventSystems;
using AvgSystem;

public class GameDatas
{
	[SerializeField]
	int m_SaveDataAuto = 100;
	public static bool isLoaded = false;

	static GameDatas instance;
	public string systemVersion = "1.5.1"; //プログラムアップデートで更新する
	public string initSaveDataName = "startuser";
	/// <summary>
	/// Width/height pairs read two at a time by FullScreenCheck; option index k selects entries 2k
	/// and 2k+1, so k runs from 0 to 5.
	/// </summary>
	public static int[] ScreenSizeValue = new int[]{ 1280, 720, 1600, 900, 1920, 1080, 2560, 1440, 3200, 1800, 3840, 2160 }; 
	/// <summary>
	/// Indexed by the targetFrameRate option: 0 gives 30, 1 gives 60, 2 gives -1, which Unity
	/// treats as the platform default rate.
	/// </summary>
	public static int[] SetFps = new int[]{30, 60, -1}; 

	//Fileで保存、userdataだけはCloudできる（しない予定）、万一のcloud破損時保護
	public GameDatasData sflg; //systemData,optionDataだけ受け取る(保存のみ)
	public GameDatasData tflg; //optionData専用(TestBedのfullscreen対応用)
	public GameDatasData flg; //userData専用

	public string dirName;
	public string fileName;
	systemDataSet m_systemData;
	public systemDataSet systemData
	{
		get{ return m_systemData;}
	}
	OptionDataSet m_optoinData;
	public OptionDataSet optoinData
	{
		get{ return m_optoinData;}
	}

	//漏れ防止で二回代入している
	userDataSet m_userDataBackup;
	userDataSet m_userData;
	public userDataSet userData
	{
		get{ return this.m_userData;}
	}
	Dictionary<string, System.Object> m_extData;
	public Dictionary<string, System.Object> extData //追加データ、プロジェクト別付属
	{
		get{ return m_extData;}
	}

	SavedViewData m_viewData;
	public SavedViewData viewData
	{
		get{ return m_viewData;}
	}

	RootManagerSaveSet m_rootManagerSave;
	public RootManagerSaveSet rootManagerSave
	{
		get{ return this.m_rootManagerSave;}
	}
	userSavedataAttach m_savedataAttach;
	public userSavedataAttach savedataAttach
	{
		get{ return this.m_savedataAttach;}
	}
	SaveLoadAttach[] m_savedataList;
	public SaveLoadAttach[] savedataList
	{
		get{ return this.m_savedataList;}
	}

	avgDataControlUser m_avgDataUser;
	public avgDataControlUser avgDataUser
	{
		get{ return m_avgDataUser;}
	}


	//ゲーム起動一回を通して、プレイ時間をD/H/M/Sのフォーマットで計り、経過出力する。
	public DateTime startPlayTimes;

	public long gamePlayTimes; //アプリケーションプレイ時間
	public string gameVersion; //アプリケーションバージョン
	public string patchVersion; //ソフトウエア開発バージョン
	public static int debugLevel = 0; // 0:ノーマル 1:デバッグ 2:完全デバッグ

	/// <summary>
	/// Shares the instance field with GetInstance, so either accessor builds the object and runs
	/// GameDatasInit only once.
	/// </summary>
	public static GameDatas Instance
	{
		get{
			if (instance == null) {
				instance = new GameDatas();
				instance.GameDatasInit();
			}
			return instance;
		}
	}

	public GameDatas(){
		m_extData = new Dictionary<string,object>();
		m_viewData = new SavedViewData();

		// Saves live under the user's roaming application-data folder, split by company and
		// product, so different products never share slot files.
		dirName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)+"/"+Application.companyName+"/"+Application.productName+"/SaveDatas";
		fileName = dirName+"/systemdata.dat";
		if(!System.IO.Directory.Exists(dirName)){
			System.IO.Directory.CreateDirectory(dirName);
		}
		sflg = new GameDatasData();
		tflg = new GameDatasData();
		flg = new GameDatasData();
		startPlayTimes = System.DateTime.Now;

		// One summary entry per slot file, indices 0 to 149; any slot number used with
		// saveloadUserCheckAdd must stay inside this range or the array index throws.
		m_savedataList = new SaveLoadAttach[ 30 * 5 ];
	}

	/// <summary>
	/// Returns an empty string rather than null when the StreamingAssets file is absent, so callers
	/// can treat "no file" and "empty file" alike.
	/// </summary>
	public string LoadVersionFile( string file ){
		string fileName = Application.streamingAssetsPath + "/" + file;
		if( File.Exists( fileName ) ){
			return File.ReadAllText( fileName );
		}
		return string.Empty;
	}

	public bool isPatch(){
		return ! string.IsNullOrEmpty( this.patchVersion );
	}

	//戻る時のFullscreen / ScreenSize
	//Awakeで
	public void GameDatasInit(){
		// Outside play mode (editor scripts) nothing is loaded, so systemData and optoinData stay
		// null on this instance.
		if (!Application.isPlaying) {
			return;
		}

		// A missing file and a file that fails to load both end the same way: fresh defaults are
		// stored and written back, so later reads of systemData and optoinData find objects.
		if (File.Exists(fileName)) {
			try {
				//系統情報はそのまま
				sflg.loadData (fileName);

				m_systemData = sflg.GetData<systemDataSet> ();
				m_optoinData = sflg.GetData<OptionDataSet> ();
			} catch (Exception) {
				//例外が出るのは、初回起動かファイルを消去した場合と、ゲームのversion unmatch
				m_optoinData = new OptionDataSet ();
				sflg.SetData<OptionDataSet> (m_optoinData);

				m_systemData = new systemDataSet ();
				sflg.SetData<systemDataSet> (m_systemData);
				sflg.saveData (fileName);
			}
		} else {
			m_optoinData = new OptionDataSet ();
			sflg.SetData<OptionDataSet> (m_optoinData);

			m_systemData = new systemDataSet ();
			sflg.SetData<systemDataSet> (m_systemData);
			sflg.saveData (fileName);
		}

		//ユーザデータセット
		// flg is always set in the constructor, so this branch always runs. It reads from a
		// GameDatasData that holds nothing loaded yet, so the user data comes from whatever
		// GetData gives for an empty store.
		if (this.flg != null) {
			m_savedataAttach = this.flg.GetAttache<userSavedataAttach> ();
			m_rootManagerSave = this.flg.GetData<RootManagerSaveSet> ();
			m_avgDataUser = this.flg.GetData<avgDataControlUser> ();

			m_userData = flg.GetData<userDataSet> ();
			this.m_viewData = flg.GetData<SavedViewData> ();
			this.m_userData.OnCreateData ();
			this.m_userData.OnExternalLoad (this);
			this.m_userData.OnInitialization ();
			this.m_userData.OnPostInitialization ();
		}

		// Needs m_systemData to be set, which the branches above ensure whenever play mode is
		// active.
		this.saveSystemDatas ();
	}

	public static GameDatas GetInstance(){
		if (instance == null) {
			instance = new GameDatas();
			instance.GameDatasInit ();
		}
		return instance;
	}

	/// <summary>
	/// Returns null both when the type was never loaded and when the stored list has a different
	/// element type, because of the "as" cast.
	/// </summary>
	public List<T> GetExtDatas<T>()where T : class{
		string name = typeof( T ).Name;
		if (m_extData.ContainsKey (name)) {
			return m_extData[name] as List<T>;
		}

		return null;
	}

	/// <summary>
	/// Cached by type name: only the first call reads Data/&lt;TypeName&gt;.bytes, and later calls
	/// keep the first list even if the file changes.
	/// </summary>
	public void loadDataSet<T>()where T : class{
		string name = typeof( T ).Name;
		string pth = Application.streamingAssetsPath+"/data/"+name+".bytes";
		if (name != null) {
			if (!m_extData.ContainsKey (name)) {
				List<T> tt = BinaryLoad.LoadFromBinaryFile<List<T>> (pth);;
				m_extData [name] = tt;
			}
		}

	}

	/// <summary>
	/// Unlike loadDataSet, nothing is cached, so each call reads and deserializes the file again.
	/// </summary>
	public static List<T> loadDataSetDynamic<T>()where T : class{
		string name = typeof( T ).Name;
		return loadDataSetDynamic<T> (name);
	}
	public static List<T> loadDataSetDynamic<T>(string nm)where T : class{

		string pth = Application.streamingAssetsPath+"/data/"+nm+".bytes";
		if (nm != null) {
			List<T> tt = BinaryLoad.LoadFromBinaryFile<List<T>> (pth);;
			return tt;
		}

		return null;
	}

	/// <summary>
	/// Reads a Resources text asset named after the type, e.g. a class named Item loads
	/// Resources/Item, and returns null when no such asset exists.
	/// </summary>
	public List<T> loadJsonDataSets<T>()where T : class{
		string name = typeof( T ).Name;
		if (name != null) {
			var asset = (TextAsset)Resources.Load (name); //asset loader
			if (asset != null) {
				return LitJson.JsonMapper.ToObject<List<T>> (asset.text);
			}
		}

		return null;
	}

	public void SetUserData(userDataSet ud){
		this.m_userData = ud;
	}

	public void saveSystemDatas(){
		float t = Time.realtimeSinceStartup;
		// Refreshes system info first so the stored copy carries values taken at the moment of
		// writing.
		m_systemData.SetSystemInfo ();

		//最後にやらないと正確な時間にならない
		sflg.SetData<systemDataSet> (m_systemData); 
		sflg.SetData<OptionDataSet> (m_optoinData);

		sflg.saveData (fileName);
	}

	public void snapUserSavedatas(){
	}
	//InitialUserの新規保存
	public void saveInitUserDatas(){
		saveInitUserDatas (this.initSaveDataName);
	}

	//InitialUserの新規保存
	public void saveInitUserDatas(string s){
		// The true flag marks this summary as the initial-user save; saveUserDatas passes false.
		m_savedataAttach.setData (this, true);
		// Pins the start node to 1, matching loadUserStartDatas, which loads with n = 1 and forces
		// currentNode.id back to 1.
		m_rootManagerSave.currentNode.id = 1;
		flg.productName = Application.productName;
		flg.SetData<userDataSet> (this.m_userData);
		flg.SetData<RootManagerSaveSet> (m_rootManagerSave);
		flg.SetData<avgDataControlUser> (m_avgDataUser);
		flg.SetData<SavedViewData> (m_viewData);
		flg.SetAttache(m_savedataAttach);
		// The initial save goes to StreamingAssets, not the user folder, so it ships with the
		// build and is read by loadUserStartDatas.
		string fname = Application.streamingAssetsPath+"/"+s+".dat";
		flg.saveData(fname);
	}

	//n:0ー初期化 n:1ー初期化save
	//n=0:auto n=1-4:quick n=10-20:userdata[25]

	//wrapper//debug
	public void saveUserDatasCall(int n){
		// Uses a bundled image per slot, e.g. slot 3 reads the resource
		// "autosaveImage_3.jpg.bytes"; a missing resource leaves tsp null and the next call
		// throws.
		saveUserDatasCall (n, "autosaveImage_"+n.ToString()+".jpg.bytes");
	}

	public void saveUserDatasCall(int n, string file){
		TextAsset tsp = BinaryLoad.LoadResources<TextAsset> (file);
		saveUserDatas (n, tsp.bytes);
		// Refreshes the cached summary before system data is saved, so the save screen and
		// currentUserNo agree right after writing.
		saveloadUserCheckAdd (n);
		saveSystemDatas ();
	}

	public void saveUserDatas(int n, Texture2D sp){
		byte[] image = null;
		if (sp != null) {
			// A null texture yields a null image, which makes the byte overload keep whatever
			// image flg already holds.
			image = sp.EncodeToJPG ();
		}
		saveUserDatas ( n, image );
	}

	public void saveUserDatas(int n, byte[] sp){
		m_savedataAttach.setData (this, false);
		flg.productName = Application.productName;
		flg.SetData<userDataSet> (this.m_userData);
		flg.SetData<RootManagerSaveSet> (m_rootManagerSave);
		flg.SetData<avgDataControlUser> (m_avgDataUser);
		flg.SetData<SavedViewData> (m_viewData);
		flg.SetAttache(m_savedataAttach);
		if (sp != null) {
			flg.image = sp;
		}

		// Worked cases: n = 0 or n = 150 write userdata0.dat or userdata150.dat only; n = 3 also
		// sets currentUserNo and newUserNo to 3 and currentUserName to the userdata3.dat path.
		if (n > m_SaveDataAuto || n == 0) {
			string fname = dirName+"/userdata"+n.ToString()+".dat";
			flg.saveData(fname);
		} else {
			systemData.currentUserNo = n;
			systemData.currentUserName = dirName+"/userdata"+systemData.currentUserNo.ToString()+".dat";
			systemData.newUserNo = systemData.currentUserNo;
			flg.saveData(systemData.currentUserName); //n=0-4quick
		}
	}

	public Sprite loadSaveSnapImage(int n, int w, int h){
		// Reads a .jpg beside the slot files, not the image stored inside the .dat. LoadImage
		// resizes the texture to the decoded image, so w and h must fit within that image for the
		// sprite rect.
		string fname = dirName+"/userdata"+n.ToString()+".jpg";
		if (File.Exists (fname)) {
			byte[] sp = File.ReadAllBytes (fname);
			Texture2D ttp = new Texture2D (w, h);
			ttp.LoadImage (sp);
			Sprite s = UnityEngine.Sprite.Create (ttp, new Rect (0, 0, w, h), Vector2.zero);
			return s;
		}
		return null;
	}

	//n:0ー初期化 n:1ー初期化save
	//n=0:auto n=1-4:quick n=10-20:userdata[25]

	public void loadUserStartDatas(string s){
		string fname = Application.streamingAssetsPath+"/"+s+".dat";
		// Passing 1 makes LoadUserDatasExec set the current slot to 1 and force the root node id
		// to 1.
		LoadUserDatasExec (fname, 1);
	}

	public void loadUserDatas(int n, bool sp){
		string fname = "";
		if (sp) {
			fname = Application.streamingAssetsPath + "/" + "userdata" + n.ToString () + ".dat";
		} else {
			fname = dirName + "/userdata" + n.ToString () + ".dat";
		}
		// Passing -1 keeps the root node id stored in the file; -1 is still below the threshold,
		// so currentUserNo becomes -1.
		LoadUserDatasExec (fname, -1);
	}

	public void LoadUserDatasExec(string fn, int n){
		// BGM stops even when the file is absent; in that case no other state changes.
		SoundManager5.Instance.StopBgm ();

		if( File.Exists(fn) ){
			if (n < m_SaveDataAuto) {
				m_systemData.currentUserNo = n;
				m_systemData.currentUserName = fn;
			}

			flg.loadData (fn);

			this.m_rootManagerSave = flg.GetData<RootManagerSaveSet> ();
			if (n != -1) {
				this.m_rootManagerSave.currentNode.id = n;
			}
			m_avgDataUser = flg.GetData<avgDataControlUser> ();

			this.m_savedataAttach = flg.GetAttache<userSavedataAttach> ();
			// Restarts the session clock and carries the slot's stored play time forward, so
			// elapsed time accumulates across loads.
			startPlayTimes = System.DateTime.Now;
			gamePlayTimes = m_savedataAttach.playTime;
			m_viewData = flg.GetData<SavedViewData> ();
			m_userData = flg.GetData<userDataSet> ();
			AvgDataControl.ResetAutoSkip ();
			AvgDataControl.sceneRecollectionMode = false;

			//userDataSetに入っていないということはgameDataにあるということだ
			m_userData.OnExternalLoad (this);
			// Hooks run only after every field is replaced, so OnExternalLoad sees the loaded
			// root, adventure and view data through this instance.
			m_userData.OnPostInitialization ();
		}
	}

	//暫定
	public void SetFlgStor(){
		flg.SetData<userDataSet>( m_userData );
		flg.SetData<RootManagerSaveSet> (m_rootManagerSave);
		flg.SetData<avgDataControlUser> (m_avgDataUser);
		flg.SetData<SavedViewData> (m_viewData);
		// Pairs with loadUserDatasRestor; RecallProcess chooses that path when the "newsavedata"
		// marker is absent.
		flg.Stor ();
	}

	//暫定
	public void SetFlgStorP(){
		// Marker checked by RecallProcess to route restores to loadUserDatasRestorP, which reads
		// through GetCopy.
		flg.SetData("newsavedata", "new");
		flg.SetCopy<userDataSet>( m_userData );
		flg.SetCopy<RootManagerSaveSet> (m_rootManagerSave);
		flg.SetCopy<avgDataControlUser> (m_avgDataUser);
		flg.SetCopy<SavedViewData> (m_viewData);
		flg.Stor ();
	}

	//暫定
	public void loadUserDatasRestor(){
		// Reads back only what SetFlgStor placed in flg; savedataAttach and play time are left as
		// they are.
		flg.Restor ();

		m_userData = flg.GetData<userDataSet> ();
		m_rootManagerSave = flg.GetData<RootManagerSaveSet> ();
		m_avgDataUser = flg.GetData<avgDataControlUser> ();
		m_viewData = flg.GetData<SavedViewData> ();

		//SetSkipModesを動かせ
		AvgDataControl.SetSkipModes (AvgDataControl.skipModeStatus.stndby);
		AvgDataControl.sceneRecollectionMode = false;
		//userDataSetに入っていないということはgameDataにあるということだ
		m_userData.OnRestor ();

	}
	//暫定
	public void loadUserDatasRestorP(){
		flg.Restor ();

		m_userData = flg.GetCopy<userDataSet> ();
		m_rootManagerSave = flg.GetCopy<RootManagerSaveSet> ();
		m_avgDataUser = flg.GetCopy<avgDataControlUser> ();
		m_viewData = flg.GetCopy<SavedViewData> ();

		//SetSkipModesを動かせ
		AvgDataControl.SetSkipModes (AvgDataControl.skipModeStatus.stndby);
		AvgDataControl.sceneRecollectionMode = false;
		//userDataSetに入っていないということはgameDataにあるということだ
		m_userData.OnRestor ();

	}


	/// <summary>
	/// Same path choice as loadUserDatas but reads through GetJson, and does not stop BGM, reset
	/// play time or run the user-data hooks.
	/// </summary>
	public void loadUserDatasJson(int n, bool sp){
		string fn = "";
		if (sp) {
			fn = Application.streamingAssetsPath + "/" + "userdata" + n.ToString () + ".dat";
		} else {
			fn = dirName + "/userdata" + n.ToString () + ".dat";
		}
		if( File.Exists(fn) ){
			if (n < m_SaveDataAuto) {
				m_systemData.currentUserNo = n;
				m_systemData.currentUserName = fn;
			}

			flg.loadData (fn);
			m_userData = flg.GetJson<userDataSet> ();
			m_rootManagerSave = flg.GetJson<RootManagerSaveSet> ();
			m_avgDataUser = flg.GetJson<avgDataControlUser> ();
			m_viewData = flg.GetJson<SavedViewData> ();
			m_savedataAttach = flg.GetAttache<userSavedataAttach> ();
		}
	}

	/// <summary>
	/// Only the .dat file is removed; the cached summary in savedataList and any .jpg snapshot
	/// stay.
	/// </summary>
	public void deleteSaveUserDatas(int n){
		string fname = dirName+"/userdata"+n.ToString()+".dat";
		if (File.Exists(fname)) {
			File.Delete(fname);
		}
	}

	/// <summary>
	/// Slots whose file is missing or fails to load keep whatever entry they already had, because
	/// neither case clears the array element.
	/// </summary>
	public void saveloadUserCheckAll(){
		GameDatasData flgdata = new GameDatasData();
		for (int i = 0; i < m_savedataList.Length; i++) {
			string fn = dirName+"/userdata"+i.ToString()+".dat";
			if(File.Exists(fn)){
				try {
					flgdata.loadData (fn);
					// Debug builds list saves from any product; release builds list only files
					// whose productName matches this build.
					if (CheckSaveUnique (flgdata) || Debug.isDebugBuild) {
						m_savedataList [i] = new SaveLoadAttach (flgdata.GetAttache<userSavedataAttach> (), flgdata.image);
					}
				} catch (System.Exception ) {
				}
			}
		}
	}

	public void saveloadUserCheckAdd(int i){
		if (m_savedataList.Length != 0) {
			// Takes the summary and image from flg, so it must follow a saveUserDatas call for the
			// same slot.
			m_savedataList [i] = new SaveLoadAttach (flg.GetAttache<userSavedataAttach> (), flg.image);
		}
	}

	public SaveLoadAttach saveloadUserCheckSingle(int i){
		GameDatasData flgdata = new GameDatasData();
		SaveLoadAttach s = null;
		string fn = dirName+"/userdata"+i.ToString()+".dat";
		if(File.Exists(fn)){
			flgdata.loadData (fn);
			if (CheckSaveUnique (flgdata) || Debug.isDebugBuild) {
				s = new SaveLoadAttach (flgdata.GetAttache<userSavedataAttach> (), flgdata.image);
			}
		}
		return s;
	}

	//二ページ単位用、20セーブ単位(100クイック)
	public List<SaveLoadAttach> saveloadUserCheck(int ib, int ie){
		string fn = "";
		List<SaveLoadAttach> tmp = new List<SaveLoadAttach> ();
		GameDatasData flgdata = new GameDatasData();
		SaveLoadAttach sp = null;

		fn = dirName + "/userdata" + 0 + ".dat";
		if(File.Exists(fn)){
			flgdata.loadData (fn);
			if (CheckSaveUnique (flgdata) || Debug.isDebugBuild) {
				sp = new SaveLoadAttach (flgdata.GetAttache<userSavedataAttach> (), flgdata.image);
			}
		}
		tmp.Add (sp);

		for (int i = ib*ie; i < ib*ie+ie; i++) {
			sp = null;
			fn = dirName+"/userdata"+(i+1).ToString()+".dat";
			if(File.Exists(fn)){
				flgdata.loadData (fn);
				if (CheckSaveUnique (flgdata) || Debug.isDebugBuild) {
					sp = new SaveLoadAttach (flgdata.GetAttache<userSavedataAttach> (), flgdata.image);
				}
			}
			tmp.Add (sp);
		}
		return tmp;
	}

	public void loadProcess(int n){
		loadUserDatas (n, false);
		// The static flag survives the scene load below, so the started scene can tell a load from
		// a fresh start.
		isLoaded = true;
		CoreModalControl.Instance.resetModal ();
		SceneManager.LoadScene("RootManagerStart");
	}
	public void loadProcessStart(){
		loadUserStartDatas (this.initSaveDataName);
		isLoaded = true;
		CoreModalControl.Instance.resetModal ();
		SceneManager.LoadScene("RootManagerStart");
	}
	public void loadProcessStart(int n, string s){
		loadUserStartDatas (this.initSaveDataName);
		isLoaded = true;
		CoreModalControl.Instance.resetModal ();
		// Jumps directly to the given root node instead of reloading the start scene.
		RootManager.GoToRootNode (n, s);
	}

	public void RecallProcess(){
		// Chooses the restore path matching whichever store method last wrote flg.
		if (this.flg.GetString ("newsavedata") != null) {
			loadUserDatasRestorP ();
		} else {
			loadUserDatasRestor ();
		}
		isLoaded = true;
		CoreModalControl.Instance.resetModal ();
		SceneManager.LoadScene("RootManagerStart");
	}

	public void init(){

	}

	/// <summary>
	/// Deep copy by round-tripping through BinaryFormatter; every object in the graph must be
	/// marked serializable or Serialize throws.
	/// </summary>
	public static T CloneObject<T>(T source)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(stream, source);
			stream.Position = 0;
			return (T)formatter.Deserialize(stream);
		}
	}

	//全画面サイズコントロールチェック
	public static void FullScreenCheck(){
		// With no instance yet, index 0 is used, so the window falls back to 1280x720.
		int tt = 0;
		if (instance != null) {
			tt = instance.optoinData.defaultOption.windowSize;
			int targetRate = instance.optoinData.defaultOption.targetFrameRate;
			if (Application.targetFrameRate !=  SetFps[targetRate] ) {
				Application.targetFrameRate = SetFps [targetRate];
			}
			int cmode = instance.optoinData.defaultOption.controlerMode;
			if (CoreModalControl.Instance != null) {
				var systemControler = CoreModalControl.Instance.EventSystemTarget;
				if( systemControler!=null){
					StandaloneInputModule m = systemControler.GetComponent<StandaloneInputModule> ();
					if ( m != null) {
						// Controller mode 0 enables the standalone input module; any other mode
						// disables it.
						m.enabled = cmode == 0;
					}
				}
			}
		}
			
		int bw = ScreenSizeValue [tt * 2];
		int bh = ScreenSizeValue [tt * 2 + 1];

		// Resolution changes only on a mismatch and keeps the current fullscreen state, e.g.
		// windowSize 2 requests 1920x1080.
		if (Screen.width != bw || Screen.height != bh) {
			Screen.SetResolution (bw, bh, Screen.fullScreen);
		}
	}

	public static bool IsFullScreenCheckMinSize(){
		int bw = ScreenSizeValue [0];
		int bh = ScreenSizeValue [1];
		// True when the monitor is narrower than 1280 or shorter than 720, the smallest size in
		// ScreenSizeValue.
		if (Screen.currentResolution.width >= bw) {
			return Screen.currentResolution.height < bh;
		}
		return true;
	}



	public bool CheckSaveUnique(GameDatasData g){
		// Stamped on every save by saveInitUserDatas and saveUserDatas, so saves from another
		// product fail this check.
		return g.productName == Application.productName;
	}

	/// <summary>
	/// Holds a slot's summary and its image bytes for the save/load list.
	/// </summary>
	public class SaveLoadAttach{
		public userSavedataAttach datas;
		public byte[] image;
		public SaveLoadAttach(userSavedataAttach d, byte[] i){
			datas = d;
			image = i;
		}
	}

}
