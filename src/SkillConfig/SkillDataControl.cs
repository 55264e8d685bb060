/*
 * Keeps a unit's skills in two forms: live SkillBase objects in a SkillsControl, and two
 * serializable, index-aligned lists of type names and numeric save state. Skills are created by
 * type name, id or name from the shared catalog reached through GameDatas. Removals and count
 * decrements act on the live objects first and then rebuild both lists from them. After loading,
 * SetSkills or SetSkillsFromType rebuild the live objects from the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Ionic.Zlib;

namespace SkillConfig
{
	[Serializable]
    public class SkillDataControl : System.ICloneable
    {
        [SerializeField]
        public List<SkillSaveData> sv_skillBase;
		[SerializeField]
        public List<string> sv_skillType;
        /// <summary>
        /// Not serialized, so it must be rebuilt from the saved lists after loading.
        /// </summary>
        [NonSerialized]
        public SkillsControl skills;

		// スキルリストコントロールのアドレス（再代入のみのためNonSerialized不要）
		private SkillListControl skillList { get { return GameDatas.Instance.userData.skillList; } }

		public SkillDataControl()
		{
			sv_skillBase = new List<SkillSaveData>();
			sv_skillType = new List<string>();
			skills       = new SkillsControl();
		}
		public SkillDataControl(SkillDataControl dat)
		{
			this.Set(dat);
		}

		/// <summary>
		/// Unlike Clone, this expects dat.skills to be non-null; save entries are cloned, though
		/// each clone shares its data reference with the source.
		/// </summary>
		public void Set(SkillDataControl dat)
		{
			this.sv_skillType = new List<string>(dat.sv_skillType);
			this.skills       = (SkillsControl)dat.skills.Clone();
			this.sv_skillBase = new List<SkillSaveData>();
			foreach (SkillSaveData svd in dat.sv_skillBase)
			{
				this.sv_skillBase.Add((SkillSaveData)svd.Clone());
			}
		}

		public object Clone()
		{
			SkillDataControl cl_sdc    = new SkillDataControl();
			cl_sdc.sv_skillType        = new List<string>(this.sv_skillType);
			cl_sdc.skills              = (this.skills == null) ? new SkillsControl(): (SkillsControl)this.skills.Clone();
			cl_sdc.sv_skillBase        = new List<SkillSaveData>();
			foreach (SkillSaveData svd in this.sv_skillBase)
			{
				cl_sdc.sv_skillBase.Add((SkillSaveData)svd.Clone());
			}
			return cl_sdc;
		}

		public void Clear()
		{
			this.skills       = new SkillsControl();
			this.sv_skillBase = new List<SkillSaveData>();
			this.sv_skillType = new List<string>();
		}

		/// <summary>
		/// One arg matches id and index, two also match mode, and three also match mode and power.
		/// Any other count matches id alone. A mode of -1 or less matches any mode, so (sid, 2, -1,
		/// 5) finds index 2 with power 5 in any mode. Only the first match is removed.
		/// </summary>
		public bool DelSkill(string sid, params int[] args)
		{
			int fi = -1;
			if ((sid != HDDataSetDef.NULL)
					&& (this.skills != null)
					&& (skills.skill != null))
			{
				switch (args.Length)
				{
					case 1:
						fi = skills.skill.FindIndex(delegate(SkillBase a) { return (a.id == sid)
											&& (a.index == args[0]); });
						break;
					case 2:
						if (args[1] <= -1)
						{
							fi = skills.skill.FindIndex(delegate(SkillBase a) { return (a.id == sid)
												&& (a.index == args[0]); });
						}
						else
						{
							fi = skills.skill.FindIndex(delegate(SkillBase a) { return (a.id == sid)
												&& (a.index == args[0])
												&& ((Int32)a.mode == args[1]); });
						}
						break;
					case 3:
						if (args[1] <= -1)
						{
							fi = skills.skill.FindIndex(delegate(SkillBase a) { return (a.id == sid)
												&& (a.index == args[0])
												&& (a.power == args[2]); });
						}
						else
						{
							fi = skills.skill.FindIndex(delegate(SkillBase a) { return (a.id == sid)
												&& (a.index == args[0])
												&& ((Int32)a.mode == args[1])
												&& (a.power == args[2]); });
						}
						break;
					default:
						fi = skills.skill.FindIndex(delegate(SkillBase a) { return (a.id == sid); });
						break;
				}
				if (fi > -1)
				{
					skills.skill.RemoveAt(fi);
					SetSkillBaseAll();
					SetSkillTypeAll();
				}
			}
			return (fi != -1);
		}

		public void SetSkillBaseAll()
		{
			sv_skillBase = this.skills.GetSkillBase();
		}

		public void SetSkillTypeAll()
		{
			sv_skillType = this.skills.GetSkillType();
		}


		/// <summary>
		/// Returns null when skills is null; the saved lists are not refreshed here.
		/// </summary>
		public SkillBase AddSkills(string s, params int[] args)
		{
			if (this.skills != null)
			{
				return this.skills.AddSkill(this.skillList.getClassFindType(s), args);
			}
			return null;
		}

		public SkillBase AddSkillsId(string s, params int[] args)
		{
			if (this.skills != null)
			{
				return this.skills.AddSkill(this.skillList.getClassFindId(s), args);
			}
			return null;
		}

		public SkillBase AddSkillsName(string s, params int[] args)
		{
			if (this.skills != null)
			{
				return this.skills.AddSkill(this.skillList.getClassFindName(s), args);
			}
			return null;
		}

		/// <summary>
		/// Needs at least SkillCount save entries; stores each new count, then removes every skill
		/// whose count fell to zero or below.
		/// </summary>
		public void Dec()
		{
			for (int i = 0; i < this.skills.SkillCount; i++)
			{
				this.sv_skillBase[i].count = this.skills.Dec(i);
			}
			this.Del(-1);
		}

		public void Dec(int idx)
		{
			if ((this.sv_skillBase[idx].count = this.skills.Dec(idx)) <= 0)
			{
				this.Del(idx);
			}
		}

		/// <summary>
		/// With -1, scans from last to first so a removal never shifts an index still to be
		/// checked; counts [2,0,1,0] remove 3, then 1. Any other idx removes just that position.
		/// </summary>
		public void Del(int idx)
		{
			int e = (idx != -1) ? idx : this.skills.SkillCount - 1;
			int i = (idx != -1) ? idx : 0;
			while (e >= i)
			{
				if ((idx > -1) || (this.skills.GetCount(e) <= 0))
				{
					this.skills.Del(e);
				}
				e -= 1;
			}
			this.SetSkillBaseAll();
			this.SetSkillTypeAll();
		}
		public void Del(string sid, int unitIdx, int dom)
		{
			this.skills.Del(sid, unitIdx, dom);
			this.SetSkillBaseAll();
			this.SetSkillTypeAll();
		}


		/// <summary>
		/// Relies on each AddSkills call appending at position i, so skill[i] pairs with
		/// sv_skillType[i]; prior save state is discarded.
		/// </summary>
		public void SetSkillsFromType()
		{
			sv_skillBase = new List<SkillSaveData>();
			this.skills = new SkillsControl();
			for (int i = 0; i < this.sv_skillType.Count; i++)
			{
				this.AddSkills(this.sv_skillType[i]);
				this.sv_skillBase.Add(new SkillSaveData());
				this.sv_skillBase[i].SetDataObject(skills.skill[i]);
			}
		}

		/// <summary>
		/// Keeps sv_skillBase, which must be at least as long as sv_skillType, and loads entry i
		/// into the new skill i.
		/// </summary>
		public void SetSkills(DataSet.UnitData ud)
		{
			this.skills = new SkillsControl();
			for (int i = 0; i < this.sv_skillType.Count; i++)
			{
				this.AddSkills(this.sv_skillType[i]);
				this.skills.LoadSet(i, sv_skillBase[i]);
				this.skills.skill[i].SetUnits(ud, new List<DataSet.UnitData>() { ud }.ToArray());
			}
		}
	}




}
