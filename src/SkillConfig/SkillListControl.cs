/*
 * Builds a catalog of skill classes by scanning every loaded assembly for types carrying
 * SkillClassSetupAttribute, keeping each type alongside one prototype instance at the same index.
 * Lookups match a full type name against the types, or an id or name against the prototypes. They
 * return a new instance of the first match, or null. Some overloads also pass constructor
 * arguments or call setBase on the result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using UnityEngine;
using DataSet;

namespace SkillConfig
{
	[Serializable]
	public class SkillListControl
	{
		/// <summary>
		/// Parallel to sbdatas: datas[i] is the type and sbdatas[i] its prototype; neither is
		/// serialized.
		/// </summary>
		[NonSerialized]
		private List<System.Type> datas;
		[NonSerialized]
		private List<SkillBase> sbdatas;

		public int listCount { get { return datas.Count; } }

		public SkillListControl()
		{
			this.datas = new List<System.Type>();
			this.sbdatas = new List<SkillBase>();
			SetClassData();
		}

		public void SetClassData()
		{
				foreach (Assembly currentAssembli in AppDomain.CurrentDomain.GetAssemblies())
				{

					foreach (System.Type functionType in currentAssembli.GetTypes())
					{
						// The true argument also counts the attribute when it is inherited from a
						// base class.
						if (functionType.GetCustomAttributes(typeof(SkillClassSetupAttribute), true).Length > 0)
						{
							AddClassType(functionType);
						}
					}
				}
		}

		public void AddClassType(System.Type t)
		{
			this.datas.Add(t);
			// Each registered type needs a parameterless constructor and must derive from
			// SkillBase, or this creation or cast throws.
			this.sbdatas.Add((SkillBase)Activator.CreateInstance(t));
		}

		public SkillBase getClassFindType(string s)
		{
			foreach (System.Type t in this.datas)
			{
				if (t.FullName == s) { return (SkillBase)Activator.CreateInstance(t); }
			}
			return null;
		}

		public SkillBase getClassFindType(string s, object[] d)
		{
			foreach (System.Type t in this.datas)
			{
				// CreateInstance picks the constructor whose parameters fit d.
				if (t.FullName == s) { return (SkillBase)Activator.CreateInstance(t, d); }
			}
			return null;
		}

		public SkillBase getClassFindId(string s)
		{
			for (int i = 0; i < this.sbdatas.Count; i++)
			{
				// The prototype is only read for its id; the caller gets a new instance.
				if (sbdatas[i].id == s) { return (SkillBase)Activator.CreateInstance(this.datas[i]); }
			}
			return null;
		}

		public SkillBase getClassFindId(string s, object[] d)
		{
			for (int i = 0; i < this.sbdatas.Count; i++)
			{
				if (sbdatas[i].id == s) { return (SkillBase)Activator.CreateInstance(this.datas[i], d); }
			}
			return null;
		}

		public SkillBase getClassFindId(string s, object fromData, object toData, object firstdata, object[] dataPts,
			int skillCount)
		{
			SkillBase sb = this.getClassFindId(s);
			if (sb != null) { sb.setBase(fromData, toData, firstdata, dataPts, skillCount); }
			return sb;
		}

		public SkillBase getClassFindId(string s, object fromData, object toData, object firstdata, object[] dataPts,
			int skillCount, int power)
		{
			SkillBase sb = this.getClassFindId(s);
			if (sb != null) { sb.setBase(fromData, toData, firstdata, dataPts, skillCount, power); }
			return sb;
		}

		public SkillBase getClassFindName(string s)
		{
			for (int i = 0; i < this.sbdatas.Count; i++)
			{
				if (sbdatas[i].name == s) { return (SkillBase)Activator.CreateInstance(this.datas[i]); }
			}
			return null;
		}

		public SkillBase getClassFindName(string s, object fromData, object toData, object firstdata, object[] dataPts,
			int skillCount)
		{
			SkillBase sb = this.getClassFindName(s);
			if (sb != null) { sb.setBase(fromData, toData, firstdata, dataPts, skillCount); }
			return sb;
		}

		public SkillBase getClassFindName(string s, object fromData, object toData, object firstdata, object[] dataPts,
			int skillCount, int power)
		{
			SkillBase sb = this.getClassFindName(s);
			if (sb != null) { sb.setBase(fromData, toData, firstdata, dataPts, skillCount, power); }
			return sb;
		}

		/// <summary>
		/// The array is new but holds the prototype objects themselves, so changes to them affect
		/// later id and name lookups.
		/// </summary>
		public SkillBase[] getClassAllInstance() { return this.sbdatas.ToArray(); }
	}
}
