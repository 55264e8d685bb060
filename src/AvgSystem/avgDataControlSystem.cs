using System.Collections.Generic;
using System;
using System.Runtime.Serialization;

using UnityEngine.UI;
using UnityEngine;

using System.Linq;
using System.IO;

namespace AvgSystem
{
	[Serializable]
	public class avgDataControlSystem
	{
		/**
		 *　ログに残す
		 */
		public Dictionary<string, string> bgmLog;
		public Dictionary<string, string> imageLog;
		public Dictionary<string, ScenarioLogDataSet> lineLog;
		public Dictionary<string, string> scenarioLog;
		/**
		 * シナリオログ設定
		 */

		[Serializable]
		public class ScenarioLogDataSet
		{
			public Dictionary<int, int> txtLog;

			public ScenarioLogDataSet()
			{
				txtLog = new Dictionary<int, int>();
			}
		}

		public avgDataControlSystem()
		{
			bgmLog = new Dictionary<string, string>();
			imageLog = new Dictionary<string, string>();
			lineLog = new Dictionary<string, ScenarioLogDataSet>();
			scenarioLog = new Dictionary<string, string>();

		}

		[OnDeserializing]
		internal void OnDeserializingMethod(StreamingContext context)
		{

		}

		/// <summary>
		/// 既読管理を行う
		/// </summary>
		/// <returns><c>true</c>, if read log was set, <c>false</c> otherwise.</returns>
		/// <param name="fn">Fileneam with path</param>
		/// <param name="idx">idx index</param>
		public bool SetReadLog(string fn, int idx)
		{
			// Returns true only when this line was already read; the first call records it and
			// returns false.
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			if (!lineLog.ContainsKey(fn))
			{
				lineLog[fn] = new ScenarioLogDataSet();
			}
			if (!lineLog[fn].txtLog.ContainsKey(idx))
			{
				lineLog[fn].txtLog[idx] = idx;
				return false;
			}
			return true;
		}

		/// <summary>
		/// 既読チェック
		/// </summary>
		/// <returns><c>true</c>, if read log was got, <c>false</c> otherwise.</returns>
		/// <param name="fn">Filename with path</param>
		/// <param name="idx">Index.</param>
		public bool GetReadLog(string fn, int idx)
		{
			// log return false
			if (lineLog.Count == 0)
			{
				return false;
			}
			// none file then return false
			if (!lineLog.ContainsKey(fn))
			{
				return false;
			}
			return lineLog[fn].txtLog.ContainsKey(idx);
		}

		/// <summary>
		/// 既読データをクリアする
		/// </summary>
		public void ClearReadLog()
		{
			lineLog.Clear();
		}

		/// <summary>
		/// 既読フラグの数を返す
		/// </summary>
		/// <returns>The read log count.</returns>
		public int GetReadLogCount()
		{
			int v = 0;
			foreach (var s in lineLog.Values)
			{
				v += s.txtLog.Count;
			}
			return v;
		}

		/// <summary>
		/// シーンログに登録する
		/// </summary>
		/// <returns><c>true</c>, if scene log was set, <c>false</c> otherwise.</returns>
		/// <param name="fn">Fileneam with path</param>
		public bool SetSceneLog(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			if (!scenarioLog.ContainsKey(fn))
			{
				scenarioLog[fn] = fn;
				return false;
			}
			return true;
		}
		/// <summary>
		/// check file in scenario log.
		/// </summary>
		/// <returns><c>true</c>, if scene log check. <c>false</c> otherwise.</returns>
		/// <param name="fn">Fn.</param>
		public bool GetSceneLogCheck(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			return scenarioLog.ContainsKey(fn);
		}

		/// <summary>
		/// check this file scene of log
		/// </summary>
		/// <returns><c>true</c>, if scene log check. <c>false</c> otherwise.</returns>
		/// <param name="fn">Fn.</param>
		public bool CheckSceneLog(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			return scenarioLog.ContainsKey(fn);
		}

		/// <summary>
		/// check scene log
		/// </summary>
		/// <returns><c>true</c>, if scene log2 was checked, <c>false</c> otherwise.</returns>
		/// <param name="fn">Fn.</param>
		public bool CheckSceneLog2(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			return scenarioLog.Keys
						.Where(a => a.IndexOf(fn) != -1)
						.Count() > 0;
		}
		/// <summary>
		/// remove scene log
		/// </summary>
		/// <returns>void</returns>
		/// <param name="fn">Fileneam with path</param>
		public void RemoveSceneLog(string fn)
		{
			if (!string.IsNullOrEmpty(fn))
			{
				scenarioLog.Remove(fn);
			}
		}

		/// <summary>
		/// イメージログセットする
		/// </summary>
		/// <returns><c>true</c>, if the image was already logged, <c>false</c> otherwise.</returns>
		/// <param name="fn">Filename with path</param>
		public bool SetImageLog(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			fn = Path.GetFileNameWithoutExtension(fn);
			if (!imageLog.ContainsKey(fn))
			{
				imageLog[fn] = fn;
				return false;
			}
			return true;
		}

		/// <summary>
		/// イメージログチェックする
		/// </summary>
		/// <returns><c>true</c>, if image log was checked, <c>false</c> otherwise.</returns>
		/// <param name="fn">Filename with path</param>
		public bool CheckImageLog(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			fn = Path.GetFileNameWithoutExtension(fn);
			return imageLog.ContainsKey(fn);
		}
		/// <returns><c>true</c>, if image log2 was checked, <c>false</c> otherwise.</returns>
		/// <param name="fn">Fn.</param>
		public bool CheckImageLog2(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			fn = Path.GetFileNameWithoutExtension(fn);
			return imageLog.Where(a => a.Key.IndexOf(fn) != -1)
				.Any();
		}
		public bool CheckImageLog3(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			fn = Path.GetFileNameWithoutExtension(fn);
			return imageLog.Where(a => a.Key == fn)
				.Any();
		}
		public List<string> GetImageLog2(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return null;
			}
			fn = Path.GetFileNameWithoutExtension(fn);
			var list = imageLog.Where(a => a.Key.IndexOf(fn) != -1);
			var r = new List<string>();
			foreach (var l in list)
			{
				r.Add(l.Key);
			}
			return r;
		}

		public int GetImageLogCount(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return 0;
			}
			fn = Path.GetFileNameWithoutExtension(fn);
			return imageLog.Where(a => a.Key == fn).Count();
		}

		/// <summary>
		/// Counts how many of the given names are logged; duplicates in the array each count again.
		/// </summary>
		public int GetImageLogCount2(string[] fn)
		{
			var r = 0;
			if (fn.Length == 0)
			{
				return r;
			}

			foreach( var fs in fn )
			{
				var f = Path.GetFileNameWithoutExtension(fs);
				if (imageLog.Where(a => a.Key == f).Any())
				{
					r++;
				}
			}
			return r;
		}

		/// <summary>
		/// イメージログフラグを消す
		/// </summary>
		/// <returns>void</returns>
		/// <param name="fn">Filename with path</param>
		public void RemoveImageLog(string fn)
		{
			if (!string.IsNullOrEmpty(fn))
			{
				fn = Path.GetFileNameWithoutExtension(fn);
				imageLog.Remove(fn);
			}
		}

		/// <summary>
		/// BGMフラグをセットする
		/// </summary>
		/// <returns><c>true</c>, if the BGM was already logged, <c>false</c> otherwise.</returns>
		/// <param name="fn">Filename with path</param>
		public bool SetBgmLog(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			// "stop" means stop playback, not a track, so it is never logged.
			if (fn == "stop")
			{
				return false;
			}
			fn = Path.GetFileNameWithoutExtension(fn);
			if (!bgmLog.ContainsKey(fn))
			{
				bgmLog[fn] = fn;
				return false;
			}
			return true;
		}

		/// <summary>
		/// BGMのチェックを行う
		/// </summary>
		/// <returns><c>true</c>, if the BGM is logged, <c>false</c> otherwise.</returns>
		/// <param name="fn">Filename with path</param>
		public bool CheckBgmLog(string fn)
		{
			if (string.IsNullOrEmpty(fn))
			{
				return false;
			}
			fn = Path.GetFileNameWithoutExtension(fn);
			return bgmLog.ContainsKey(fn);
		}

		/// <summary>
		/// BGMフラグを消す
		/// </summary>
		/// <returns>void</returns>
		/// <param name="fn">Filename with path</param>
		public void RemoveBgmLog(string fn)
		{
			// No empty check here, unlike the other removers.
			fn = Path.GetFileNameWithoutExtension(fn);
			bgmLog.Remove(fn);
		}

		/// <summary>
		/// Tests the whole tag string, not each part, against the option tags. With the H option,
		/// the sceneSkipTag match with sceneSkipT set blocks the skip; S ignores it. Option value 1
		/// always skips, above 1 skips only scenes already in the scene log.
		/// </summary>
		public bool sceneSkipCheck(string tg, AvgOptionDataSet op)
		{
			var r = false;
			tg = tg.TrimEnd(new char[] { ';' });
			var tgs = tg.Split(new char[] { ';' });
			var f = false;
			foreach (var tg1 in tgs)
			{
				if (tg.IndexOf(op.sceneSkipTag) != -1)
				{
					if (op.sceneSkipT)
					{
						f = true;
					}
				}
			}
			foreach (var tg2 in tgs)
			{
				if (tg.IndexOf(op.sceneSkipSaveS) != -1)
				{
					if (op.sceneSkipS > 0)
					{
						if (op.sceneSkipS > 1)
						{
							if (CheckSceneLog(tg2))
							{
								r = true;
							}
						} else
						{
							r = true;
						}
					}
				} else if (tg.IndexOf(op.sceneSkipSaveH) != -1)
				{
					if (op.sceneSkipH > 0)
					{
						if (op.sceneSkipH > 1)
						{
							if (CheckSceneLog(tg2))
							{
								if (!f)
								{
									r = true;
								}
							}
						} else
						{
							if (!f)
							{
								r = true;
							}
						}
					}
				}
			}
			return r;
		}

		/// <summary>
		/// 場面回収モードの登録処理
		/// </summary>
		/// <returns><c>true</c>, if scene skip save was set, <c>false</c> otherwise.</returns>
		/// <param name="tgs">Tgs.</param>
		/// <param name="op">Op.</param>
		public bool sceneSkipSave(string tgs, AvgOptionDataSet op)
		{
			var r = false;
			var tgp = tgs.Split(new char[] { ';' });
			foreach (var tg in tgp)
			{
				if (!string.IsNullOrEmpty(tg))
				{
					if (tg.IndexOf(op.sceneSkipSaveS) != -1)
					{
						r = SetSceneLog(tg);
						GameDatas.Instance.avgDataUser.SetSceneLog(tg);
					} else if (tg.IndexOf(op.sceneSkipSaveH) != -1)
					{
						r = SetSceneLog(tg);
						GameDatas.Instance.avgDataUser.SetSceneLog(tg);
					}
				}
			}
			return r;
		}
	}
}
