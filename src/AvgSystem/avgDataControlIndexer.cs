/*
 * Builds a table of scenario entries from a comma-separated text asset, then resolves each entry's
 * next-file links to positions in that table. SetDecode reads a header line, turns every later
 * line into an IndexList, and only then runs searchIndex on each link. execInvoke calls a named
 * method on a new AvgEventUser.
 */
using System.Collections.Generic;
using System;

using UnityEngine.UI;
using UnityEngine;

namespace AvgSystem
{
	[Serializable]
	public class avgDataControlIndexer
	{
		public List<IndexList> indexList;

		public string name = string.Empty;
		public string commment = string.Empty;


		public avgDataControlIndexer()
		{
			indexList = new List<IndexList>();
			clearIndexer();
		}

		public void clearIndexer()
		{
			name = string.Empty;
			commment = string.Empty;
			indexList.Clear();
		}

		public void SetDecode(string fn, BinaryLoad.LoadType md)
		{
			indexList.Clear();
			var v = BinaryLoad.Load<TextAsset>(fn, md);
			char[] delimiterChars = { '\r', '\n' };
			string[] txtLine = v.text.Split(delimiterChars);

			bool f = false;

			for (int w = 0; w < txtLine.Length; w++)
			{
				var t = txtLine[w];
				// Blank lines and any line containing "//" anywhere are skipped; the first
				// remaining line is the header, every later one is a row.
				if (!string.IsNullOrEmpty(t) && t.IndexOf("//") == -1)
				{
					t = t.Replace("\"", string.Empty);
					// Fifteen slots, so fields past the end of a short line stay null; for the row
					// file,a;b,save,n1,n2 there are two tags, saveName "save", links n1 and n2,
					// and null invoke fields.
					var s = new string[15];
					string[] parts = t.Split(new Char[] { ',' });
					for (int n = 0; n < parts.Length; n++)
					{
						s[n] = parts[n];
					}

					if (!f)
					{
						name = s[0];
						commment = s[1];
						f = true;
					} else
					{
						var il = new IndexList();
						il.filename = s[0]; ;
						var tags = s[1].Split(new Char[] { ';' });
						for (int n = 0; n < tags.Length; n++)
						{
							il.tag[n] = tags[n];
						}
						il.saveName = s[2];
						for (int n = 0; n < tags.Length; n++)
						{
							il.filenameNext[n] = s[n + 3];
						}
						il.invokeText = s[9];
						il.invokeTextOpt = s[10];

						for (int n = 0; n < tags.Length; n++)
						{
							il.filenameNext[n] = s[n + 3];
						}
						indexList.Add(il);
					}
				}
			}
			// Runs after every row is added, so a link may point to a later row; unused link slots
			// hold empty strings and resolve to -1.
			for (int n = 0; n < indexList.Count; n++)
			{
				var kv = indexList[n];
				for (int w = 0; w < 5; w++)
				{
					kv.indexNext[w] = searchIndex(kv.filenameNext[w]);
				}
			}
		}

		public int searchIndex( string name )
		{
			if (name == string.Empty || name == null)
			{
				return -1;
			} else if (name.IndexOf("Code:") != -1)
			{
				// "Code:12" returns 12 directly, with no lookup in the table.
				return int.Parse(name.Split(new Char[] { ':' })[1]);
			} else
			{
				for (int n = 0; n < indexList.Count; n++)
				{
					// The first row whose filename contains the name as a substring wins, so a
					// short name can match a longer filename.
					if (indexList[n].filename.IndexOf(name) != -1)
					{
						return n;
					}
				}
				return -1;
			}
		}

		public void execInvoke(string name, string option)
		{
			var v = new AvgEventUser();
			// Finds a public method by name on AvgEventUser and passes option as its only
			// argument.
			v.GetType().GetMethod(name).Invoke( v, new object[] { option } );
		}

		[System.Serializable]
		public class IndexList
		{
			public string[] tag;						// ラベル以下の文字列
			public string filename;
			public string[] filenameNext;
			public int[] indexNext;
			public string saveName;
			public string invokeText;			// 実行するメソッド名
			public string invokeTextOpt;            // メソッドへのオプション・パラメーター
			public string[] selectText;
			public IndexList()
			{
				filenameNext = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
				filename = string.Empty;
				indexNext = new int[] { 0, 0, 0, 0, 0 };
				selectText = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
				tag = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
				saveName = string.Empty;
				invokeText = string.Empty;
				invokeTextOpt = string.Empty;
			}
		}
	}
}
