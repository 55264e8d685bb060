using System;
using System.Collections.Generic;
using UnityEngine;


namespace DataSet
{

	/// <summary>
	/// 戦局データ
	/// 
	/// ユニット毎に戦闘時のデータを保持
	/// </summary>
	/// <remarks>
	/// 基礎データとの差分のみをいれる。
	/// 
	/// ユニットの情報取得時には、基礎データとの加算を行う形にする。
	/// 
	/// HDDataBattle(基礎データ) + DivisionDataBattle(今回の情報) = HDDataBattle
	/// 
	/// 戦闘中に増減される値が対象
	/// </remarks>
	[System.Serializable]
	public class DivisionDataBattle : System.ICloneable
	{
		/// <summary> 選択対象 0:SRC 1:DST 2:どちらでも良い(戦略兵器) </summary>
		[NonSerialized]
		private int _selectTarget = 0;
		
		/// <summary> 選択対象　バックアップ </summary>
		[NonSerialized]
		private int _targetBackUp = 0;
	
		/// <summary> 戦術/戦闘特性による対象変更スキル 0:DST,1:ALL_UNIT,2:SRC </summary>
		[NonSerialized]
		private int _changeTargetSkill = 0;

		/// <summary> 戦術によるアビリティ変更フラグ OFF / ON </summary>
		[NonSerialized]
		private bool _tacticsFlg = false;
		
		/// <summary> 戦術によるアビリティ(配列ポインタ保持) </summary>
		[NonSerialized]
		private List<AbilityTrick> _trickAbility = null;

		/// <summary> おまかせ戦術 </summary>
		[NonSerialized]
		private TrickDivisionControl _trick = null;
		
		/// <summary> [A]戦術/戦闘支援/戦術支援/編成_戦術ステータス </summary>
		[NonSerialized]
		private List<int> _tacticsStatus = null;

		/// <summary> 加算値 </summary>
		[NonSerialized]
		private List<int> _tacticsStatusPlus = null;

		/// <summary> 減算値 </summary>
		[NonSerialized]
		private List<int> _tacticsStatusMinus = null;

		/// <summary> 戦術による結界 </summary>
		[NonSerialized]
		private string _tacticsBarrier = string.Empty;

		/// <summary> 戦術による壁 </summary>
		[NonSerialized]
		private string _tacticsWall = string.Empty;
		
		/// <summary> 戦術_[B-3,6]増減量減少(メカニック) </summary>
		[NonSerialized]
		private int _cure = 0;

		/// <summary> 戦術_[B-12]戦闘継続(リミッター) </summary>
		[NonSerialized]
		private int _tacticsForce = 0;
		
		/// <summary> 出撃前補給ユニット数 </summary>
		[NonSerialized]
		private int _CalcD001 = 0;

		/// <summary> 出撃前補給数 </summary>
		[NonSerialized]
		private int _CalcD002 = 0;

		/// <summary> 出撃前補給機数 </summary>
		[NonSerialized]
		private int _CalcD003 = 0;

		/// <summary> 出撃前補給ERU量 </summary>
		[NonSerialized]
		private int _CalcD004 = 0;

		/// <summary>戦線ボーナス ERU量(30％以上0 80％以上1 90％以上2 95％以上3) </summary>
		[NonSerialized]
		private int _CalcE004= 0;

		/// <summary> 基幹攻略ボーナス 行動1回増加 </summary>
		[NonSerialized]
		private int _CalcG001 = 0;
		/// <summary> 行動1回増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcG001Unit = null;

		/// <summary> 基幹攻略ボーナス 移動力増加 </summary>
		[NonSerialized]
		private int _CalcG002 = 0;
		/// <summary> 移動力増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcG002Unit = null;

		/// <summary> 基幹攻略ボーナス 攻撃力増加 </summary>
		[NonSerialized]
		private int _CalcG003 = 0;
		/// <summary> 攻撃力増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcG003Unit = null;

		/// <summary> 基幹攻略ボーナス 防御力増加 </summary>
		[NonSerialized]
		private int _CalcG004 = 0;
		/// <summary> 防御力増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcG004Unit = null;

		/// <summary> 基幹攻略ボーナス 命中増加 </summary>
		[NonSerialized]
		private int _CalcG005 = 0;
		/// <summary> 命中増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcG005Unit = null;

		/// <summary> 操作システム令述 攻撃力増加 </summary>
		[NonSerialized]
		private int _CalcJ001 = 0;
		/// <summary> 攻撃力増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcJ001Unit = null;

		/// <summary> 操作システム令述 防御力増加 </summary>
		[NonSerialized]
		private int _CalcJ002 = 0;
		/// <summary> 防御力増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcJ002Unit = null;

		/// <summary> 操作システム令述 命中力増加 </summary>
		[NonSerialized]
		private int _CalcJ003 = 0;
		/// <summary> 命中力増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcJ003Unit = null;

		/// <summary> 操作システム令述 撃墜率増加 </summary>
		[NonSerialized]
		private int _CalcJ004 = 0;
		/// <summary> 撃墜率増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcJ004Unit = null;

		/// <summary> 操作システム令述 回避力増加 </summary>
		[NonSerialized]
		private int _CalcJ005 = 0;
		/// <summary> 回避力増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcJ005Unit = null;

		/// <summary> 操作システム令述 先制率増加 </summary>
		[NonSerialized]
		private int _CalcJ006 = 0;
		/// <summary> 先制率増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcJ006Unit = null;

		/// <summary> 操作システム令述 被撃墜率増加 </summary>
		[NonSerialized]
		private int _CalcJ007 = 0;
		/// <summary> 被撃墜率増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcJ007Unit = null;

		/// <summary> 操作システム令述 被先制率増加 </summary>
		[NonSerialized]
		private int _CalcJ019 = 0;
		/// <summary> 被先制率増加のユニット </summary>
		[NonSerialized]
		private List<int> _CalcJ019Unit = null;
		
		/// <summary> 操作システム令述 クリティカル発生率 </summary>
		[NonSerialized]
		private int _CalcJ020 = 0;
		
		/// <summary> 操作システム令述 クリティカル発生率のユニット </summary>
		[NonSerialized]
		private List<int> _CalcJ020Unit = null;

		/// <summary> ○○介入戦 </summary>
		[NonSerialized]
		private List<int> _CalcK = null;
		
		/// <summary> 戦果ボーナス 撃墜数UPフラグ </summary>
		[NonSerialized]
		private int _CalcO001 = 0;

		/// <summary> 戦果ボーナス 獲得ERU量UPフラグ </summary>
		[NonSerialized]
		private int _CalcO002 = 0;

		/// <summary> 妨害 術カウンタ-ダウン </summary>
		[NonSerialized]
		private int _CalcP001 = 0;

		/// <summary> 妨害 術妨害対象スキルID </summary>
		[NonSerialized]
		private int _CalcP002 = 0;

		/// <summary> 妨害 パイロットバックスFMC歴数÷2[切り捨て] </summary>
		[NonSerialized]
		private int _CalcP010 = 0;

		/// <summary> 基地支援効率化 補給率 </summary>
		[NonSerialized]
		private int _CalcQ001 = 0;

		/// <summary> 基地支援効率化 修理率 </summary>
		[NonSerialized]
		private int _CalcQ002 = 0;

		/// <summary> 損害率軽減 SETTING_INFO.TACTICS003_RATE/100 = 0.05 </summary>
		[NonSerialized]
		private int _CalcR003 = 0;

		/// <summary> 損害率軽減取得 </summary>
		[NonSerialized]
		private List<int> _CalcR004 = null;

		/// <summary> 損害率軽減取得数 </summary>
		[NonSerialized]
		private int _CalcR005 = 0;

		/// <summary> [パイロットデータ]命中率(上乗せボーナス) </summary>
		[NonSerialized]
		private int _CalcT001 = 0;

		/// <summary> [パイロットデータ]機動力ランク </summary>
		[NonSerialized]
		private int _CalcT002 = 0;

		/// <summary> [パイロットデータ]エース修正 </summary>
		[NonSerialized]
		private int _CalcT003 = 0;

		/// <summary> [パイロットデータ]撃墜上限値増減 </summary>
		[NonSerialized]
		private int _CalcT004 = 0;

		/// <summary> [パイロットデータ]撃墜値増減 </summary>
		[NonSerialized]
		private int _CalcT005 = 0;

		/// <summary> [パイロットデータ]貢献値増減 </summary>
		[NonSerialized]
		private int _CalcT006 = 0;

		/// <summary> [パイロットデータ]適応戦果倍率 </summary>
		[NonSerialized]
		private int _CalcT007 = 0;

		/// <summary> [パイロットデータ]征空[D-6]命中率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT008 = 0;

		/// <summary> [パイロットデータ]征空[D-6]先制率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT009 = 0;
		/// <summary> [パイロットデータ]征空[D-6]被先制倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT010 = 0;
		/// <summary> [パイロットデータ]征空[D-7]命中率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT011 = 0;
		/// <summary> [パイロットデータ]征空[D-7]先制率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT012 = 0;
		/// <summary> [パイロットデータ]征空[D-7]被先制倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT013 = 0;

		/// <summary> [パイロットデータ]征陸[D-6]命中率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT014 = 0;

		/// <summary> [パイロットデータ]征陸[D-6]先制率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT015 = 0;
		/// <summary> [パイロットデータ]征陸[D-6]被先制倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT016 = 0;
		/// <summary> [パイロットデータ]征陸[D-7]命中率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT017 = 0;
		/// <summary> [パイロットデータ]征陸[D-7]先制率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT018 = 0;
		/// <summary> [パイロットデータ]征陸[D-7]被先制倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT019 = 0;

		/// <summary> [パイロットデータ]征海[D-6]命中率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT020 = 0;

		/// <summary> [パイロットデータ]征海[D-6]先制率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT021 = 0;
		/// <summary> [パイロットデータ]征海[D-6]被先制倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT022 = 0;
		/// <summary> [パイロットデータ]征海[D-7]命中率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT023 = 0;
		/// <summary> [パイロットデータ]征海[D-7]先制率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT024 = 0;
		/// <summary> [パイロットデータ]征海[D-7]被先制倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT025 = 0;

		/// <summary> [パイロットデータ]征宙[D-6]命中率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT026 = 0;

		/// <summary> [パイロットデータ]征宙[D-6]先制率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT027 = 0;
		/// <summary> [パイロットデータ]征宙[D-6]被先制倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT028 = 0;
		/// <summary> [パイロットデータ]征宙[D-7]命中率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT029 = 0;
		/// <summary> [パイロットデータ]征宙[D-7]先制率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT030 = 0;
		/// <summary> [パイロットデータ]征宙[D-7]被先制倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT031 = 0;

		/// <summary> [パイロットデータ]征地[D-6]命中率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT032 = 0;

		/// <summary> [パイロットデータ]征地[D-6]先制率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT033 = 0;
		/// <summary> [パイロットデータ]征地[D-6]被先制倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT034 = 0;
		/// <summary> [パイロットデータ]征地[D-7]命中率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT035 = 0;
		/// <summary> [パイロットデータ]征地[D-7]先制率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT036 = 0;
		/// <summary> [パイロットデータ]征地[D-7]被先制倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT037 = 0;

		/// <summary> [パイロットデータ]征海[D-6]命中率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT038 = 0;

		/// <summary> [パイロットデータ]征海[D-6]先制率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT039 = 0;
		/// <summary> [パイロットデータ]征海[D-6]被先制倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT040 = 0;
		/// <summary> [パイロットデータ]征海[D-7]命中率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT041 = 0;
		/// <summary> [パイロットデータ]征海[D-7]先制率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT042 = 0;
		/// <summary> [パイロットデータ]征海[D-7]被先制倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT043 = 0;

		/// <summary> [パイロットデータ]征宙[D-6]命中率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT044 = 0;

		/// <summary> [パイロットデータ]征宙[D-6]先制率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT045 = 0;
		/// <summary> [パイロットデータ]征宙[D-6]被先制倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT046 = 0;
		/// <summary> [パイロットデータ]征宙[D-7]命中率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT047 = 0;
		/// <summary> [パイロットデータ]征宙[D-7]先制率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT048 = 0;
		/// <summary> [パイロットデータ]征宙[D-7]被先制倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT049 = 0;

		/// <summary> [パイロットデータ]征天[D-6]命中率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT050 = 0;

		/// <summary> [パイロットデータ]征天[D-6]先制率倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT051 = 0;
		/// <summary> [パイロットデータ]征天[D-6]被先制倍率(パイロットレベル) </summary>
		[NonSerialized]
		private int _CalcT052 = 0;
		/// <summary> [パイロットデータ]征天[D-7]命中率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT053 = 0;
		/// <summary> [パイロットデータ]征天[D-7]先制率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT054 = 0;
		/// <summary> [パイロットデータ]征天[D-7]被先制倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT055 = 0;

		/// <summary> [パイロットデータ]命中率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT056 = 0;

		/// <summary> [パイロットデータ]回避率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT057 = 0;

		/// <summary> [パイロットデータ]先制率倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT058 = 0;
		/// <summary> [パイロットデータ]被先制倍率(ボーナス値合計) </summary>
		[NonSerialized]
		private int _CalcT059 = 0;
		
		#region プロパティ

		/// <summary>
		/// プロパティ _selectTarget
		/// 選択対象
		/// </summary>
		public int selectTarget{
			get{ return this._selectTarget; }
			set{ this._selectTarget = value; }
		}

		/// <summary>
		/// プロパティ _targetBackUp
		/// 選択対象バックアップ
		/// </summary>
		public int targetBackUp{
			get{ return this._targetBackUp; }
			set{ this._targetBackUp = value; }
		}
		
		/// <summary>
		/// プロパティ _changeTargetSkill
		/// 戦術/戦闘特性による対象変更スキル
		/// </summary>
		public int changeTargetSkill{
			get{ return this._changeTargetSkill; }
			set{ this._changeTargetSkill = value; }
		}

		/// <summary>
		/// プロパティ _tacticsFlg
		/// 戦術による戦闘準備フェイズアビリティ変更フラグ
		/// </summary>
		public bool tacticsFlg{
			get{ return this._tacticsFlg; }
			set{ this._tacticsFlg = value; }
		}
		
		/// <summary>
		/// プロパティ _trickAbility
		/// 戦術によるアビリティ(配列ポインタ保持)
		/// </summary>
		public List<AbilityTrick> trickAbility{
			get{ return this._trickAbility; }
			set{ this._trickAbility = value; }
		}

		/// <summary>
		/// プロパティ _trick
		/// おまかせ戦術
		/// </summary>
		public TrickDivisionControl trick{
			get{ return this._trick; }
			set{ this._trick = value; }
		}
		
		/// <summary>
		/// プロパティ _tacticsStatus
		/// [A]戦術/戦闘支援/戦術支援/編成_戦術ステータス
		/// </summary>
		public List<int> tacticsStatus{
			// The getter stores the default list back into the field, so later index writes land
			// on one persistent list. By default this is 4 entries of 100.
			get{ return this._tacticsStatus = (this._tacticsStatus != null) ? this._tacticsStatus : HDDataSetDef.SetInitialize( 4, 100 ); }
			set{ this._tacticsStatus = value; }
		}

		/// <summary>
		/// プロパティ _tacticsStatusPlus
		/// 加算値
		/// </summary>
		public List<int> tacticsStatusPlus{
			get{ return this._tacticsStatusPlus = (this._tacticsStatusPlus != null) ? this._tacticsStatusPlus : HDDataSetDef.SetInitialize( 4, 0 ); }
			set{ this._tacticsStatusPlus = value; }
		}

		/// <summary>
		/// プロパティ _tacticsStatusMinus
		/// 減算値
		/// </summary>
		public List<int> tacticsStatusMinus{
			get{ return this._tacticsStatusMinus = (this._tacticsStatusMinus != null) ? this._tacticsStatusMinus : HDDataSetDef.SetInitialize( 4, 0 ); }
			set{ this._tacticsStatusMinus = value; }
		}

		/// <summary>
		/// プロパティ _tacticsBarrier
		/// 戦術による結界
		/// </summary>
		public string tacticsBarrier{
			get; set;
		}

		/// <summary>
		/// プロパティ _tacticsWall
		/// 戦術による壁
		/// </summary>
		public string tacticsWall{
			get; set;
		}

		/// <summary>
		/// プロパティ _cure
		/// 回復率
		/// </summary>
		public int cure{
			get{ return this._cure; }
			set{ this._cure = value; }
		}

		/// <summary>
		/// プロパティ _tacticsForce
		/// 戦闘強化
		/// </summary>
		public int tacticsForce{
			get{ return this._tacticsForce; }
			set{ this._tacticsForce = value; }
		}
		
		/// <summary>
		/// プロパティ _CalcD001
		/// 出撃前補給ユニット数
		/// </summary>
		public int CalcD001 {
			get{ return this._CalcD001; }
			set{ this._CalcD001 = value; }
		}

		/// <summary>
		/// プロパティ _CalcD002
		/// 出撃前補給数
		/// </summary>
		public int CalcD002 {
			get{ return this._CalcD002; }
			set{ this._CalcD002 = value; }
		}

		/// <summary>
		/// プロパティ _CalcD003
		/// 出撃前補給機数
		/// </summary>
		public int CalcD003 {
			get{ return this._CalcD003; }
			set{ this._CalcD003 = value; }
		}

		/// <summary>
		/// プロパティ _CalcD004
		/// 出撃前補給ERU量
		/// </summary>
		public int CalcD004 {
			get{ return this._CalcD004; }
			set{ this._CalcD004 = value; }
		}

		/// <summary>
		/// プロパティ _CalcE004
		/// 戦線ボーナス ERU量(30％以上0 80％以上1 90％以上2 95％以上3)
		/// </summary>
		public int CalcE004 {
			get{ return this._CalcE004; }
			set{ this._CalcE004 = value; }
		}

		/// <summary>
		/// プロパティ _CalcG001
		/// 基幹攻略ボーナス 行動1回増加
		/// </summary>
		public int CalcG001 {
			get{ return this._CalcG001; }
			set{ this._CalcG001 = value; }
		}

		/// <summary>
		/// プロパティ _CalcG001Unit
		/// 行動1回増加のユニット
		/// </summary>
		public List<int> CalcG001Unit {
			get{ return this._CalcG001Unit; }
			set{ this._CalcG001Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcG002
		/// 基幹攻略ボーナス 移動力増加
		/// </summary>
		public int CalcG002 {
			get{ return this._CalcG002; }
			set{ this._CalcG002 = value; }
		}

		/// <summary>
		/// プロパティ _CalcG002Unit
		/// 移動力増加のユニット
		/// </summary>
		public List<int> CalcG002Unit {
			get{ return this._CalcG002Unit; }
			set{ this._CalcG002Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcG003
		/// 基幹攻略ボーナス 攻撃力増加
		/// </summary>
		public int CalcG003 {
			get{ return this._CalcG003; }
			set{ this._CalcG003 = value; }
		}

		/// <summary>
		/// プロパティ _CalcG003Unit
		/// 攻撃力増加のユニット
		/// </summary>
		public List<int> CalcG003Unit {
			get{ return this._CalcG003Unit; }
			set{ this._CalcG003Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcG004
		/// 基幹攻略ボーナス 防御力増加
		/// </summary>
		public int CalcG004 {
			get{ return this._CalcG004; }
			set{ this._CalcG004 = value; }
		}

		/// <summary>
		/// プロパティ _CalcG004Unit
		/// 防御力増加のユニット
		/// </summary>
		public List<int> CalcG004Unit {
			get{ return this._CalcG004Unit; }
			set{ this._CalcG004Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcG005
		/// 基幹攻略ボーナス 命中増加
		/// </summary>
		public int CalcG005 {
			get{ return this._CalcG005; }
			set{ this._CalcG005 = value; }
		}

		/// <summary>
		/// プロパティ _CalcG005Unit
		/// 命中増加のユニット
		/// </summary>
		public List<int> CalcG005Unit {
			get{ return this._CalcG005Unit; }
			set{ this._CalcG005Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ001
		/// 操作システム令述 攻撃力増加
		/// </summary>
		public int CalcJ001 {
			get{ return this._CalcJ001; }
			set{ this._CalcJ001 = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ001Unit
		/// 攻撃力増加のユニット
		/// </summary>
		public List<int> CalcJ001Unit {
			get{ return this._CalcJ001Unit; }
			set{ this._CalcJ001Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ002
		/// 操作システム令述 防御力増加
		/// </summary>
		public int CalcJ002 {
			get{ return this._CalcJ002; }
			set{ this._CalcJ002 = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ002Unit
		/// 防御力増加のユニット
		/// </summary>
		public List<int> CalcJ002Unit {
			get{ return this._CalcJ002Unit; }
			set{ this._CalcJ002Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ003
		/// 操作システム令述 命中力増加
		/// </summary>
		public int CalcJ003 {
			get{ return this._CalcJ003; }
			set{ this._CalcJ003 = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ003Unit
		/// 命中力増加のユニット
		/// </summary>
		public List<int> CalcJ003Unit {
			get{ return this._CalcJ003Unit; }
			set{ this._CalcJ003Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ004
		/// 操作システム令述 撃墜率増加
		/// </summary>
		public int CalcJ004 {
			get{ return this._CalcJ004; }
			set{ this._CalcJ004 = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ004Unit
		/// 撃墜率増加のユニット
		/// </summary>
		public List<int> CalcJ004Unit {
			get{ return this._CalcJ004Unit; }
			set{ this._CalcJ004Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ005
		/// 操作システム令述 回避力増加
		/// </summary>
		public int CalcJ005 {
			get{ return this._CalcJ005; }
			set{ this._CalcJ005 = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ005Unit
		/// 回避力増加のユニット
		/// </summary>
		public List<int> CalcJ005Unit {
			get{ return this._CalcJ005Unit; }
			set{ this._CalcJ005Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ006
		/// 操作システム令述 先制率増加
		/// </summary>
		public int CalcJ006 {
			get{ return this._CalcJ006; }
			set{ this._CalcJ006 = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ006Unit
		/// 先制率増加のユニット
		/// </summary>
		public List<int> CalcJ006Unit {
			get{ return this._CalcJ006Unit; }
			set{ this._CalcJ006Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ007
		/// 操作システム令述 被撃墜率増加
		/// </summary>
		public int CalcJ007 {
			get{ return this._CalcJ007; }
			set{ this._CalcJ007 = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ007Unit
		/// 被撃墜率増加のユニット
		/// </summary>
		public List<int> CalcJ007Unit {
			get{ return this._CalcJ007Unit; }
			set{ this._CalcJ007Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ019
		/// 操作システム令述 被先制率増加
		/// </summary>
		public int CalcJ019 {
			get{ return this._CalcJ019; }
			set{ this._CalcJ019 = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ019Unit
		/// 被先制率増加のユニット
		/// </summary>
		public List<int> CalcJ019Unit {
			get{ return this._CalcJ019Unit; }
			set{ this._CalcJ019Unit = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ020
		/// 操作システム令述 クリティカル発生率
		/// </summary>
		public int CalcJ020 {
			get{ return this._CalcJ020; }
			set{ this._CalcJ020 = value; }
		}

		/// <summary>
		/// プロパティ _CalcJ020Unit
		/// 操作システム令述 クリティカル発生率のユニット
		/// </summary>
		public List<int> CalcJ020Unit {
			get{ return this._CalcJ020Unit; }
			set{ this._CalcJ020Unit = value; }
		}
		
		/// <summary>
		/// プロパティ _CalcK
		/// プロパティ ○○介入戦
		/// (適応戦果倍率)
		/// </summary>
		public List<int> CalcK{
			// The lazy default is 21 zeros, but InitTacticsData sets 21 entries of 100. Which
			// default a caller sees depends on whether InitTacticsData ran first.
			get{ return this._CalcK = (this._CalcK != null) ? this._CalcK : HDDataSetDef.SetInitialize( 21, 0 ); }
			set{ this._CalcK = value; }
		}

		/// <summary>
		/// プロパティ _CalcO001
		/// 戦果ボーナス 出撃前補給ユニットで +1 (撃墜判定専用)
		/// </summary>
		public int CalcO001 {
			get{ return this._CalcO001; }
			set{ this._CalcO001 = value; }
		}

		/// <summary>
		/// プロパティ _CalcO002
		/// 戦果ボーナス 出撃前補給ユニット数で +n (EN算出専用)
		/// </summary>
		public int CalcO002 {
			get{ return this._CalcO002; }
			set{ this._CalcO002 = value; }
		}

		/// <summary>
		/// プロパティ _CalcP001
		/// 妨害 術カウンタ-ダウン
		/// </summary>
		public int CalcP001 {
			get{ return this._CalcP001; }
			set{ this._CalcP001 = value; }
		}

		/// <summary>
		/// プロパティ _CalcP002
		/// 妨害 術妨害対象スキルID
		/// </summary>
		public int CalcP002 {
			get{ return this._CalcP002; }
			set{ this._CalcP002 = value; }
		}

		/// <summary>
		/// プロパティ _CalcP010
		/// 妨害 パイロットバックスFMC歴数÷2[切り捨て]
		/// </summary>
		public int CalcP010 {
			get{ return this._CalcP010; }
			set{ this._CalcP010 = value; }
		}

		/// <summary>
		/// プロパティ _CalcQ001
		/// 基地支援効率化 補給率
		/// </summary>
		public int CalcQ001 {
			get{ return this._CalcQ001; }
			set{ this._CalcQ001 = value; }
		}

		/// <summary>
		/// プロパティ _CalcQ002
		/// 基地支援効率化 修理率
		/// </summary>
		public int CalcQ002 {
			get{ return this._CalcQ002; }
			set{ this._CalcQ002 = value; }
		}

		/// <summary>
		/// プロパティ _CalcR003
		/// 損害率軽減 SETTING_INFO.TACTICS003_RATE/100 = 0.05
		/// </summary>
		public int CalcR003 {
			get{ return this._CalcR003; }
			set{ this._CalcR003 = value; }
		}

		/// <summary>
		/// プロパティ _CalcR004
		/// 損害率軽減 適用状態
		/// </summary>
		public List<int> CalcR004 {
			// The lazy default is 14 zeros. Init's reset loop goes through this getter, so the
			// list exists before that loop runs.
			get{ return this._CalcR004 = (this._CalcR004 != null) ? this._CalcR004 : HDDataSetDef.SetInitialize( 14, 0 ); }
			set{ this._CalcR004 = value; }
		}

		/// <summary>
		/// プロパティ _CalcR005
		/// 損害率軽減の加算回数
		/// </summary>
		public int CalcR005 {
			// The read clamps the value to [MINR005, MAXR005] and writes the clamped value back.
			// The setter stores any value unclamped until the next read.
			get{ return this._CalcR005 = Math.Min(HDDataSetDef.MAXR005, Math.Max(HDDataSetDef.MINR005, this._CalcR005)); }
			set{ this._CalcR005 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT001
		/// パイロットデータ[下乗せボーナス]命中力
		/// </summary>
		public int CalcT001 {
			get{ return this._CalcT001; }
			set{ this._CalcT001 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT002
		/// パイロットデータ[下乗せボーナス]機動力ランク
		/// </summary>
		public int CalcT002 {
			get{ return this._CalcT002; }
			set{ this._CalcT002 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT003
		/// パイロットデータ[下乗せボーナス]エース修正
		/// </summary>
		public int CalcT003 {
			get{ return this._CalcT003; }
			set{ this._CalcT003 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT004
		/// パイロットデータ[下乗せボーナス]撃墜上限値増減
		/// </summary>
		public int CalcT004 {
			get{ return this._CalcT004; }
			set{ this._CalcT004 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT005
		/// パイロットデータ[下乗せボーナス]撃墜値増減
		/// </summary>
		public int CalcT005 {
			get{ return this._CalcT005; }
			set{ this._CalcT005 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT006
		/// パイロットデータ[下乗せボーナス]貢献値増減
		/// </summary>
		public int CalcT006 {
			get{ return this._CalcT006; }
			set{ this._CalcT006 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT007
		/// パイロットデータ[下乗せボーナス]適応戦果倍率
		/// </summary>
		public int CalcT007 {
			get{ return this._CalcT007; }
			set{ this._CalcT007 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT008
		/// パイロットデータ[下乗せボーナス]征空[D-6]命中率倍率(パイロットレベル)
		/// </summary>
		public int CalcT008 {
			get{ return this._CalcT008; }
			set{ this._CalcT008 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT009
		/// パイロットデータ[下乗せボーナス]征空[D-6]先制率倍率(パイロットレベル)
		/// </summary>
		public int CalcT009 {
			get{ return this._CalcT009; }
			set{ this._CalcT009 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT010
		/// パイロットデータ[下乗せボーナス]征空[D-6]被先制倍率(パイロットレベル)
		/// </summary>
		public int CalcT010 {
			get{ return this._CalcT010; }
			set{ this._CalcT010 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT011
		/// パイロットデータ[下乗せボーナス]征空[D-7]命中率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT011 {
			get{ return this._CalcT011; }
			set{ this._CalcT011 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT012
		/// パイロットデータ[下乗せボーナス]征空[D-7]先制率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT012 {
			get{ return this._CalcT012; }
			set{ this._CalcT012 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT013
		/// パイロットデータ[下乗せボーナス]征空[D-7]被先制倍率(ボーナス値合計)
		/// </summary>
		public int CalcT013 {
			get{ return this._CalcT013; }
			set{ this._CalcT013 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT014
		/// パイロットデータ[下乗せボーナス]征陸[D-6]命中率倍率(パイロットレベル)
		/// </summary>
		public int CalcT014 {
			get{ return this._CalcT014; }
			set{ this._CalcT014 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT015
		/// パイロットデータ[下乗せボーナス]征陸[D-6]先制率倍率(パイロットレベル)
		/// </summary>
		public int CalcT015 {
			get{ return this._CalcT015; }
			set{ this._CalcT015 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT016
		/// パイロットデータ[下乗せボーナス]征陸[D-6]被先制倍率(パイロットレベル)
		/// </summary>
		public int CalcT016 {
			get{ return this._CalcT016; }
			set{ this._CalcT016 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT017
		/// パイロットデータ[下乗せボーナス]征陸[D-7]命中率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT017 {
			get{ return this._CalcT017; }
			set{ this._CalcT017 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT018
		/// パイロットデータ[下乗せボーナス]征陸[D-7]先制率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT018 {
			get{ return this._CalcT018; }
			set{ this._CalcT018 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT019
		/// パイロットデータ[下乗せボーナス]征陸[D-7]被先制倍率(ボーナス値合計)
		/// </summary>
		public int CalcT019 {
			get{ return this._CalcT019; }
			set{ this._CalcT019 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT020
		/// パイロットデータ[下乗せボーナス]征海[D-6]命中率倍率(パイロットレベル)
		/// </summary>
		public int CalcT020 {
			get{ return this._CalcT020; }
			set{ this._CalcT020 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT021
		/// パイロットデータ[下乗せボーナス]征海[D-6]先制率倍率(パイロットレベル)
		/// </summary>
		public int CalcT021 {
			get{ return this._CalcT021; }
			set{ this._CalcT021 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT022
		/// パイロットデータ[下乗せボーナス]征海[D-6]被先制倍率(パイロットレベル)
		/// </summary>
		public int CalcT022 {
			get{ return this._CalcT022; }
			set{ this._CalcT022 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT023
		/// パイロットデータ[下乗せボーナス]征海[D-7]命中率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT023 {
			get{ return this._CalcT023; }
			set{ this._CalcT023 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT024
		/// パイロットデータ[下乗せボーナス]征海[D-7]先制率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT024 {
			get{ return this._CalcT024; }
			set{ this._CalcT024 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT025
		/// パイロットデータ[下乗せボーナス]征海[D-7]被先制倍率(ボーナス値合計)
		/// </summary>
		public int CalcT025 {
			get{ return this._CalcT025; }
			set{ this._CalcT025 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT026
		/// パイロットデータ[下乗せボーナス]征宙[D-6]命中率倍率(パイロットレベル)
		/// </summary>
		public int CalcT026 {
			get{ return this._CalcT026; }
			set{ this._CalcT026 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT027
		/// パイロットデータ[下乗せボーナス]征宙[D-6]先制率倍率(パイロットレベル)
		/// </summary>
		public int CalcT027 {
			get{ return this._CalcT027; }
			set{ this._CalcT027 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT028
		/// パイロットデータ[下乗せボーナス]征宙[D-6]被先制倍率(パイロットレベル)
		/// </summary>
		public int CalcT028 {
			get{ return this._CalcT028; }
			set{ this._CalcT028 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT029
		/// パイロットデータ[下乗せボーナス]征宙[D-7]命中率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT029 {
			get{ return this._CalcT029; }
			set{ this._CalcT029 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT030
		/// パイロットデータ[下乗せボーナス]征宙[D-7]先制率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT030 {
			get{ return this._CalcT030; }
			set{ this._CalcT030 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT031
		/// パイロットデータ[下乗せボーナス]征宙[D-7]被先制倍率(ボーナス値合計)
		/// </summary>
		public int CalcT031 {
			get{ return this._CalcT031; }
			set{ this._CalcT031 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT032
		/// パイロットデータ[下乗せボーナス]征地[D-6]命中率倍率(パイロットレベル)
		/// </summary>
		public int CalcT032 {
			get{ return this._CalcT032; }
			set{ this._CalcT032 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT033
		/// パイロットデータ[下乗せボーナス]征地[D-6]先制率倍率(パイロットレベル)
		/// </summary>
		public int CalcT033 {
			get{ return this._CalcT033; }
			set{ this._CalcT033 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT034
		/// パイロットデータ[下乗せボーナス]征地[D-6]被先制倍率(パイロットレベル)
		/// </summary>
		public int CalcT034 {
			get{ return this._CalcT034; }
			set{ this._CalcT034 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT035
		/// パイロットデータ[下乗せボーナス]征地[D-7]命中率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT035 {
			get{ return this._CalcT035; }
			set{ this._CalcT035 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT036
		/// パイロットデータ[下乗せボーナス]征地[D-7]先制率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT036 {
			get{ return this._CalcT036; }
			set{ this._CalcT036 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT037
		/// パイロットデータ[下乗せボーナス]征地[D-7]被先制倍率(ボーナス値合計)
		/// </summary>
		public int CalcT037 {
			get{ return this._CalcT037; }
			set{ this._CalcT037 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT038
		/// パイロットデータ[下乗せボーナス]征海[D-6]命中率倍率(パイロットレベル)
		/// </summary>
		public int CalcT038 {
			get{ return this._CalcT038; }
			set{ this._CalcT038 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT039
		/// パイロットデータ[下乗せボーナス]征海[D-6]先制率倍率(パイロットレベル)
		/// </summary>
		public int CalcT039 {
			get{ return this._CalcT039; }
			set{ this._CalcT039 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT040
		/// パイロットデータ[下乗せボーナス]征海[D-6]被先制倍率(パイロットレベル)
		/// </summary>
		public int CalcT040 {
			get{ return this._CalcT040; }
			set{ this._CalcT040 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT041
		/// パイロットデータ[下乗せボーナス]征海[D-7]命中率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT041 {
			get{ return this._CalcT041; }
			set{ this._CalcT041 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT042
		/// パイロットデータ[下乗せボーナス]征海[D-7]先制率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT042 {
			get{ return this._CalcT042; }
			set{ this._CalcT042 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT043
		/// パイロットデータ[下乗せボーナス]征海[D-7]被先制倍率(ボーナス値合計)
		/// </summary>
		public int CalcT043 {
			get{ return this._CalcT043; }
			set{ this._CalcT043 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT044
		/// パイロットデータ[下乗せボーナス]征宙[D-6]命中率倍率(パイロットレベル)
		/// </summary>
		public int CalcT044 {
			get{ return this._CalcT044; }
			set{ this._CalcT044 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT045
		/// パイロットデータ[下乗せボーナス]征宙[D-6]先制率倍率(パイロットレベル)
		/// </summary>
		public int CalcT045 {
			get{ return this._CalcT045; }
			set{ this._CalcT045 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT046
		/// パイロットデータ[下乗せボーナス]征宙[D-6]被先制倍率(パイロットレベル)
		/// </summary>
		public int CalcT046 {
			get{ return this._CalcT046; }
			set{ this._CalcT046 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT047
		/// パイロットデータ[下乗せボーナス]征宙[D-7]命中率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT047 {
			get{ return this._CalcT047; }
			set{ this._CalcT047 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT048
		/// パイロットデータ[下乗せボーナス]征宙[D-7]先制率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT048 {
			get{ return this._CalcT048; }
			set{ this._CalcT048 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT049
		/// パイロットデータ[下乗せボーナス]征宙[D-7]被先制倍率(ボーナス値合計)
		/// </summary>
		public int CalcT049 {
			get{ return this._CalcT049; }
			set{ this._CalcT049 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT050
		/// パイロットデータ[下乗せボーナス]征天[D-6]命中率倍率(パイロットレベル)
		/// </summary>
		public int CalcT050 {
			get{ return this._CalcT050; }
			set{ this._CalcT050 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT051
		/// パイロットデータ[下乗せボーナス]征天[D-6]先制率倍率(パイロットレベル)
		/// </summary>
		public int CalcT051 {
			get{ return this._CalcT051; }
			set{ this._CalcT051 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT052
		/// パイロットデータ[下乗せボーナス]征天[D-6]被先制倍率(パイロットレベル)
		/// </summary>
		public int CalcT052 {
			get{ return this._CalcT052; }
			set{ this._CalcT052 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT053
		/// パイロットデータ[下乗せボーナス]征天[D-7]命中率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT053 {
			get{ return this._CalcT053; }
			set{ this._CalcT053 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT054
		/// パイロットデータ[下乗せボーナス]征天[D-7]先制率倍率(ボーナス値合計)
		/// </summary>
		public int CalcT054 {
			get{ return this._CalcT054; }
			set{ this._CalcT054 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT055
		/// パイロットデータ[下乗せボーナス]征天[D-7]被先制倍率(ボーナス値合計)
		/// </summary>
		public int CalcT055 {
			get{ return this._CalcT055; }
			set{ this._CalcT055 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT056
		/// パイロットデータ[下乗せボーナス]命中率(ボーナス値合計)
		/// </summary>
		public int CalcT056 {
			get{ return this._CalcT056; }
			set{ this._CalcT056 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT057
		/// パイロットデータ[下乗せボーナス]回避率(ボーナス値合計)
		/// </summary>
		public int CalcT057 {
			get{ return this._CalcT057; }
			set{ this._CalcT057 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT058
		/// パイロットデータ[下乗せボーナス]先制率(ボーナス値合計)
		/// </summary>
		public int CalcT058 {
			get{ return this._CalcT058; }
			set{ this._CalcT058 = value; }
		}

		/// <summary>
		/// プロパティ _CalcT059
		/// パイロットデータ[下乗せボーナス]被先制率(ボーナス値合計)
		/// </summary>
		public int CalcT059 {
			get{ return this._CalcT059; }
			set{ this._CalcT059 = value; }
		}
		#endregion
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DivisionDataBattle() { this.Init(); }

		/// <summary>
		/// 初期化：USE_CALC_T
		/// 戦闘シミュレータで使用する固定値
		/// </summary>
		public void InitT(){
			// This chained assignment sets every T value from T001 to T059 to 0.
			this.CalcT001 = this.CalcT002 = this.CalcT003 = this.CalcT004 = this.CalcT005 =
			this.CalcT006 = this.CalcT007 =
			
			this.CalcT008 = this.CalcT009 = this.CalcT010 = this.CalcT011 = this.CalcT012 = this.CalcT013 =
			this.CalcT014 = this.CalcT015 = this.CalcT016 = this.CalcT017 = this.CalcT018 = this.CalcT019 =
			this.CalcT020 = this.CalcT021 = this.CalcT022 = this.CalcT023 = this.CalcT024 = this.CalcT025 =
			this.CalcT026 = this.CalcT027 = this.CalcT028 = this.CalcT029 = this.CalcT030 = this.CalcT031 =
			this.CalcT032 = this.CalcT033 = this.CalcT034 = this.CalcT035 = this.CalcT036 = this.CalcT037 =
			this.CalcT038 = this.CalcT039 = this.CalcT040 = this.CalcT041 = this.CalcT042 = this.CalcT043 =
			this.CalcT044 = this.CalcT045 = this.CalcT046 = this.CalcT047 = this.CalcT048 = this.CalcT049 =
			this.CalcT050 = this.CalcT051 = this.CalcT052 = this.CalcT053 = this.CalcT054 = this.CalcT055 =
			
			this.CalcT056 = this.CalcT057 = this.CalcT058 = this.CalcT059 = 0;
		}

		/// <summary>
		/// 初期化 G001-G005
		/// [G]基幹攻略ボーナス判定
		/// 自身のパイロットIDが対象パイロットIDにある場合ボーナスがかかることを利用
		/// </summary>
		public void InitG001005(){
			// The counters and the holder lists are reset together, because the Set method assumes
			// each counter equals the length of its list.
			this.CalcG005 = this.CalcG004 = this.CalcG003 = this.CalcG002 = this.CalcG001 = 0;
			this.CalcG001Unit = new List<int>();
			this.CalcG002Unit = new List<int>();
			this.CalcG003Unit = new List<int>();
			this.CalcG004Unit = new List<int>();
			this.CalcG005Unit = new List<int>();
		}

		/// <summary>
		/// インデックス番号を追加
		/// </summary>
		public void SetG001005( List<int> dat, int index )
		{
			// dat must hold at least 5 entries, in the order G001 to G005. Zero or negative
			// entries add nothing.
			if( dat[0] > 0 ){
				this.CalcG001 += dat[0];
				// The index is added once per point of bonus, so the count of an index in the list
				// equals that unit's share. For example, dat[0]=2 with index 3 adds 2 to CalcG001
				// and appends [3,3].
				for( int i = 0; i < dat[0]; i++ ){
					this.CalcG001Unit.Add(index);
				}
			}
			if( dat[1] > 0 ){
				this.CalcG002 += dat[1];
				for( int i = 0; i < dat[1]; i++ ){
					this.CalcG002Unit.Add(index);
				}
			}
			if( dat[2] > 0 ){
				this.CalcG003 += dat[2];
				for( int i = 0; i < dat[2]; i++ ){
					this.CalcG003Unit.Add(index);
				}
			}
			if( dat[3] > 0 ){
				this.CalcG004 += dat[3];
				for( int i = 0; i < dat[3]; i++ ){
					this.CalcG004Unit.Add(index);
				}
			}
			if( dat[4] > 0 ){
				this.CalcG005 += dat[4];
				for( int i = 0; i < dat[4]; i++ ){
					this.CalcG005Unit.Add(index);
				}
			}
		}

		/// <summary>
		/// indexListにG取得ユニットが存在するか
		/// </summary>
		public bool CheckIndexG001005( List<int> indexList )
		{
			bool flg = false;

			// The method returns true as soon as any given index appears in any of the five G
			// lists. An empty indexList returns false. The unit lists must not be null, so
			// InitG001005 has to run first.
			for( int i = 0; i < indexList.Count; i++ ){
				if( this.CalcG001Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
				if( this.CalcG002Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
				if( this.CalcG003Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
				if( this.CalcG004Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
				if( this.CalcG005Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
			}
			return flg;
		}

		/// <summary>
		/// 初期化 J001-J007 J019,20
		/// [J]操作システム介入戦
		/// 自身のパイロットIDが対象パイロットIDにある場合ボーナスがかかることを利用
		/// </summary>
		public void InitJ001007(){
			// J001-J007 are reset first and J019 and J020 after them. All nine unit lists are
			// replaced with new, empty lists.
			this.CalcJ007 = this.CalcJ006 = this.CalcJ005 = this.CalcJ004 = this.CalcJ003 = this.CalcJ002 = this.CalcJ001= 0;

			this.CalcJ001Unit = new List<int>();
			this.CalcJ002Unit = new List<int>();
			this.CalcJ003Unit = new List<int>();
			this.CalcJ004Unit = new List<int>();
			this.CalcJ005Unit = new List<int>();
			this.CalcJ006Unit = new List<int>();
			this.CalcJ007Unit = new List<int>();

			this.CalcJ020 = this.CalcJ019 = 0;
			this.CalcJ019Unit = new List<int>();
			this.CalcJ020Unit = new List<int>();
		}

		/// <summary>
		/// インデックス番号を追加
		/// </summary>
		public void SetJ001007( List<int> dat, int index )
		{
			// dat must hold at least 7 entries, in the order J001 to J007. J019 and J020 are not
			// set here.
			if( dat[0] > 0 ){
				this.CalcJ001 += dat[0];
				// As with the G bonuses, each point appends the index once. This lets the unit
				// lists be matched against a set of unit indexes.
				for( int i = 0; i < dat[0]; i++ ){
					this.CalcJ001Unit.Add(index);
				}
			}
			if( dat[1] > 0 ){
				this.CalcJ002 += dat[1];
				for( int i = 0; i < dat[1]; i++ ){
					this.CalcJ002Unit.Add(index);
				}
			}
			if( dat[2] > 0 ){
				this.CalcJ003 += dat[2];
				for( int i = 0; i < dat[2]; i++ ){
					this.CalcJ003Unit.Add(index);
				}
			}
			if( dat[3] > 0 ){
				this.CalcJ004 += dat[3];
				for( int i = 0; i < dat[3]; i++ ){
					this.CalcJ004Unit.Add(index);
				}
			}
			if( dat[4] > 0 ){
				this.CalcJ005 += dat[4];
				for( int i = 0; i < dat[4]; i++ ){
					this.CalcJ005Unit.Add(index);
				}
			}
			if( dat[5] > 0 ){
				this.CalcJ006 += dat[5];
				for( int i = 0; i < dat[5]; i++ ){
					this.CalcJ006Unit.Add(index);
				}
			}
			if( dat[6] > 0 ){
				this.CalcJ007 += dat[6];
				for( int i = 0; i < dat[6]; i++ ){
					this.CalcJ007Unit.Add(index);
				}
			}
		}

		/// <summary>
		/// indexListにJ取得ユニットが存在するか
		/// </summary>
		public bool CheckIndexJ001007( List<int> indexList )
		{
			bool flg = false;

			// This uses the same rule as the G check, across J001-J007 only. J019 and J020 holders
			// are never matched.
			for( int i = 0; i < indexList.Count; i++ ){
				if( this.CalcJ001Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
				if( this.CalcJ002Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
				if( this.CalcJ003Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
				if( this.CalcJ004Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
				if( this.CalcJ005Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
				if( this.CalcJ006Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
				if( this.CalcJ007Unit.FindIndex( a => a == indexList[i] ) > -1 ){
					flg = true;
					break;
				}
			}
			return flg;
		}

		/// <summary>
		/// 初期化：戦術による増減軽減
		/// </summary>
		public void TacticsStatusCalc(){
			for( int i = 0; i < 4; i++ ){
				// This overwrites every status with plus minus minus. For example, plus 20 and
				// minus 5 gives 15. Both lists must have at least 4 entries.
				this.tacticsStatus[i] = this.tacticsStatusPlus[i] - this.tacticsStatusMinus[i];
			}
		}

		/// <summary>
		/// 初期化：戦術による増減軽減
		/// </summary>
		public void TacticsStatusInit(){
			for( int i = 0; i < 4; i++ ){
				// Only entries that are exactly 0 fall back to 100. For example, plus 10 and minus
				// 10 becomes 100, while a negative result such as -5 stays as it is.
				if( this.tacticsStatus[i] == 0 ){
					this.tacticsStatus[i] = 100;
				}
			}
		}

		// 戦術系コマンド実行時フラグを下ろす
		public void ClearTacticsFlg()
		{
			// Only the flag is cleared. The ability list and the trick object stay as they are.
			this.tacticsFlg = false;
		}
		
		/// <summary>
		/// 初期化 戦術データ
		/// </summary>
		public void InitTacticsData(){
			// [A]戦術/戦闘支援/戦術支援/編成_戦術ステータス
			this.CalcK			= HDDataSetDef.SetInitialize( 21, 100 );
			// 100 is the neutral status value and plus and minus start at 0. This matches
			// TacticsStatusInit, which treats 0 as unset and restores 100.
			this.tacticsStatus	= HDDataSetDef.SetInitialize( 4, 100 );
			this.tacticsStatusPlus	= HDDataSetDef.SetInitialize( 4, 0 );
			this.tacticsStatusMinus	= HDDataSetDef.SetInitialize( 4, 0 );
			// cure starts at 100 here, while the field initializer gives 0.
			this.cure			= 100;
		}

		public void InitTacticsForce(){
			this.tacticsForce = 0;
		}

		/// <summary>
		/// 初期化GJ
		/// </summary>
		public void InitGJ(){
			// G must be reset before J only by convention. The two groups share no state.
			this.InitG001005();
			this.InitJ001007();
		}

		/// <summary>
		/// 初期化O 戦果ボーナス
		/// </summary>
		public void InitO(){
			// Only the battle-result bonus flags are cleared here. The supply counts D001-D004 are
			// cleared in Init.
			this.CalcO002 = this.CalcO001 = 0;
		}
		
		/// <summary>
		/// おまかせ戦術NEW
		/// </summary>
		public void InitTrick()
		{	// おまかせ戦術生成
			// New instances replace the old ones. Any outside holder of the previous trick or
			// ability list keeps the old objects.
			this.trick = new TrickDivisionControl();

			// 戦術によるアビリティ(配列ポインタ保持)
			this.trickAbility = new List<AbilityTrick>();
		}

		/// <summary>
		/// 初期化：戦術による結界・壁等
		/// </summary>
		public void InitTacticsField(){
			// These are auto-properties with their own storage. Clone copies them through
			// MemberwiseClone.
			this.tacticsBarrier = string.Empty;
			this.tacticsWall 	= string.Empty;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Init(){

			// 出撃前補給ユニット数
			this.CalcD004 = this.CalcD003 = this.CalcD002 = this.CalcD001  = 0;

			// 基幹攻略ボーナス
			this.InitG001005();
			// 操作システム介入戦
			this.InitJ001007();
			// 戦果ボーナス
			this.InitO();

			// 基地支援効率化 補給率・修理率
			this.CalcQ002 = this.CalcQ001  = 0;
			
			// 損害率軽減 SETTING_INFO.TACTICS003_RATE/100 = 0.05
			this.CalcR003 = 0;
			// This clears the entries in place rather than replacing the list, so the length set
			// by the lazy getter is kept.
			for( int i = 0; i < this.CalcR004.Count; i++ ){
				this.CalcR004[i] = 0;
			}

			// おまかせ戦術
			this.InitTrick();
		}

		/// <summary>
		/// 複製
		/// MemberwiseClone を使うと、値および操作への参照の両方が複製される。
		/// new List で改めて作成しているのは、ディープコピーを行っている為。
		/// 全てのクラスを模倣するのは面倒なので、配列のみ対応した。
		/// </summary>
		/// <remarks>
		/// ignore
		/// </remarks>
		public object Clone()
		{
			// MemberwiseClone copies the ints, the bools and the property-backed strings by value,
			// but every list and the trick object would still be shared. Each one is rebuilt below
			// so that changes to the copy never reach the original.
			DivisionDataBattle target = (DivisionDataBattle)this.MemberwiseClone();

			// 戦術によるアビリティ
			target._trickAbility = new List<AbilityTrick>();
			// This needs _trickAbility to be non-null. The constructor's Init call sets it through
			// InitTrick. Each AbilityTrick is copied, so the copy holds no element of this list.
			foreach( AbilityTrick a in this._trickAbility ){
				target._trickAbility.Add( new AbilityTrick( a ) );
			}
			// おまかせ戦術
			target._trick = (TrickDivisionControl)this.trick.Clone();
			// [A]戦術/戦闘支援/戦術支援/編成_戦術ステータス
			target._tacticsStatus = (this._tacticsStatus != null) ? new List<int>( this._tacticsStatus ) : null;
			// These copies read the fields directly, not the lazily filling properties. A field
			// that is still null stays null in the copy, so its getter fills it later.
			target._tacticsStatusPlus = (this._tacticsStatusPlus != null) ? new List<int>( this._tacticsStatusPlus ) : null;
			target._tacticsStatusMinus = (this._tacticsStatusMinus != null) ? new List<int>( this._tacticsStatusMinus ) : null;
			
			// [G]基幹攻略ボーナス
			target._CalcG001Unit = new List<int>( this._CalcG001Unit );
			target._CalcG002Unit = new List<int>( this._CalcG002Unit );
			target._CalcG003Unit = new List<int>( this._CalcG003Unit );
			target._CalcG004Unit = new List<int>( this._CalcG004Unit );
			target._CalcG005Unit = new List<int>( this._CalcG005Unit );

			// [J]操作システム介入戦
			target._CalcJ001Unit = new List<int>( this._CalcJ001Unit );
			target._CalcJ002Unit = new List<int>( this._CalcJ002Unit );
			target._CalcJ003Unit = new List<int>( this._CalcJ003Unit );
			target._CalcJ004Unit = new List<int>( this._CalcJ004Unit );
			target._CalcJ005Unit = new List<int>( this._CalcJ005Unit );
			target._CalcJ006Unit = new List<int>( this._CalcJ006Unit );
			target._CalcJ007Unit = new List<int>( this._CalcJ007Unit );

			// J019 and J020 are copied here as well, even though SetJ001007 never fills them.
			// InitJ001007 resets them together with J001-J007.
			target._CalcJ019Unit = new List<int>( this._CalcJ019Unit );
			target._CalcJ020Unit = new List<int>( this._CalcJ020Unit );

			// ○○介入戦
			target._CalcK = (this._CalcK != null) ? new List<int>( this._CalcK ) : null;

			// 損害率軽減 SETTING_INFO.TACTICS003_RATE/100 = 0.05
			target._CalcR004 = new List<int>( this._CalcR004 );

			// 自クラスで文字列以外のポインタ参照が無くなったので返却する。
			return target;
		}
	}
}
