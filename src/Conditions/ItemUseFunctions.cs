/*
 * Applies the effect of using an inventory item: OnExecUsed picks a handler by item id, and that
 * handler changes shared player data under GameDatas.Instance.userData, such as unit HP, exp and
 * loyalty, resources and medals. Most handlers apply their effect once per used item (cnt), total
 * the gain, and queue one info cut-in built from a TextResource string plus comma-separated
 * fields. The handler's effect is applied before SubItemCount takes the items out of stock. The
 * two lottery ids are different: LotteryEmployment checks stock itself and removes items only when
 * a drawn unit is found.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UnityEngine;

namespace Conditions
{
	internal class ItemUseFunctions : ComponentsBase
	{
		/// <summary>
		/// Takes cnt items out of the stack by lowering its max count, with no lower bound.
		/// </summary>
		public void SubItemCount(ItemDataSet im, int cnt)
		{
			im.max -= cnt;
		}
		/// <summary>
		/// Ids not listed here fall through the switch and do nothing, so neither an effect nor a
		/// stock change happens. The used argument matters only for the two lottery ids.
		/// </summary>
		public void OnExecUsed(ItemDataSet im, int cnt, int used)
		{
			switch (im.id)
			{
			case "E12-03":
				UseGetHP(100, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-04":
				UseGetExp(100, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-05":
				UseGetHP(200, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-06":
				UseGetHP(600, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-07":
				UseGetLoyalty(50, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-08":
				UseGetHP(2400, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-09":
				LotteryEmployment(cnt, im, used);
				return;
			case "E12-10":
				LotteryEmployment(cnt, im, used);
				return;
			case "E12-11":
				UseGetMedal(0, 1, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			// This item runs two separate gains: the fixed medals from UseGetMedal, then the
			// resource-to-medal trade in Resource2Medales, which can give nothing if resource 2 is
			// short.
			case "E12-12":
				UseGetMedal(0, 4, im.id, cnt);
				Resource2Medales(10000, 4, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-13":
				UseGetMaterial(0, 5000, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-14":
				UseGetMaterial(1, 5000, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-15":
				UseGetMaterial(2, 5000, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-16":
				UseGetMaterial(0, 25000, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-17":
				UseGetMaterial(1, 25000, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			case "E12-18":
				UseGetMaterial(2, 25000, im.id, cnt);
				SubItemCount(im, cnt);
				return;
			}
		}
		/// <summary>
		/// The used count is checked against the max of the matching inventory entry, found by id.
		/// A list of candidate unit ids is then fetched for this id and count, and one is drawn at
		/// random; Random.Range with int bounds excludes the upper bound, so every index is valid.
		/// </summary>
		private void LotteryEmployment(int num, ItemDataSet im, int used)
		{
			string id = im.id;
			if (used > GameDatas.Instance.userData.itemDatas.Find((ItemDataSet a) => a.id == im.id).max)
			{
				InformationCutinControl.QueueInfo(TextResource.Get("scene_equipment", "dialog007", false) + ",1,ui_icon_mdr_99,se/SE0222_battlefield", null, "cut2");
				return;
			}
			List<string> list = this.GetEmploymentList(id == "E12-09", num);
			if (list.Count == 0)
			{
				InformationCutinControl.QueueInfo(TextResource.Get("scene_itemuse", "dialog001", false) + ",1,ui_icon_mdr_99,se/SE0222_battlefield", null, "cut2");
				return;
			}
			string text = list[UnityEngine.Random.Range(0, list.Count)];
			if (text != string.Empty)
			{
				UnitData unitData = GameDatas.Instance.userData.UnitData.player.Find((UnitData a) => a.id == text);
				if (unitData != null)
				{
					// A barrack of -1 marks a unit not yet placed, so it is moved into the default
					// target barrack and flagged for research.
					if (unitData.barrack == -1)
					{
						unitData.barrack = GameDatas.Instance.userData.defaultScreenSet.toBarrack;
						unitData.isResearch = true;
					}
					// Items are taken only here, after the drawn id matches a player unit; an
					// empty id or an unmatched id leaves the stack as it was.
					this.SubItemCount(im, num);
					string str = unitData.unitDatas.image1[2];
					InformationCutinControl.QueueInfo(string.Format(TextResource.Get("scene_itemuse", "dialog002", false) + ",2,{1},se/SE0222_battlefield", unitData.unique, str), null, "cut2");
				}
			}
		}
		/// <summary>
		/// Only counts 1, 2, 4, 10 and 20 have a list; any other count returns the empty list,
		/// which LotteryEmployment reports as having no candidates. The candidate lists depend on
		/// the current game day.
		/// </summary>
		private List<string> GetEmploymentList(bool t, int v)
		{
			List<string> list = new List<string>();
			if (t)
			{
				switch (v)
				{
				case 1:
					list = HDDataSetDef.鍵１個使用(GameDatas.Instance.userData.gameData.Day);
					break;
				case 2:
					list = HDDataSetDef.鍵２個使用(GameDatas.Instance.userData.gameData.Day);
					break;
				case 4:
					list = HDDataSetDef.鍵４個使用(GameDatas.Instance.userData.gameData.Day);
					break;
				case 10:
					list = HDDataSetDef.鍵10個使用(GameDatas.Instance.userData.gameData.Day);
					break;
				case 20:
					list = HDDataSetDef.鍵20個使用(GameDatas.Instance.userData.gameData.Day);
					break;
				}
				return list;
			}
			switch (v)
			{
			case 1:
				list = HDDataSetDef.冠１個使用(GameDatas.Instance.userData.gameData.Day);
				break;
			case 2:
				list = HDDataSetDef.冠２個使用(GameDatas.Instance.userData.gameData.Day);
				break;
			case 4:
				list = HDDataSetDef.冠４個使用(GameDatas.Instance.userData.gameData.Day);
				break;
			case 10:
				list = HDDataSetDef.冠10個使用(GameDatas.Instance.userData.gameData.Day);
				break;
			case 20:
				list = HDDataSetDef.冠20個使用(GameDatas.Instance.userData.gameData.Day);
				break;
			}
			return list;
		}
		/// <summary>
		/// Each use trades price from resource 2 for get medals at medals[0], but only while the
		/// stock covers a full price. With price 10000, get 4, c 3 and 25000 in stock, two trades
		/// go through: 5000 stays, 8 medals are added, and the message shows 20000 and 8.
		/// </summary>
		private void Resource2Medales(int price, int get, int c)
		{
			int num = 0;
			int num2 = 0;
			for (int i = 0; i < c; i++)
			{
				if (GameDatas.Instance.userData.forceData.resource[2].now >= price)
				{
					num += price;
					num2 += get;
					GameDatas.Instance.userData.forceData.resource[2].now -= price;
					List<int> array = GameDatas.Instance.userData.forceData.medals;
					array[0] += get;
				}
			}
			if (num2 > 0)
			{
				InformationCutinControl.QueueInfo(string.Format(TextResource.Get("scene_itemuse", "dialog003", false) + ",1,ui_icon_mdr_99,se/SE0222_battlefield", num, num2), null, "cut2");
			}
		}
		/// <summary>
		/// Exp goes only to units in barrack 0 or 2, once per item; the total reported is val times
		/// c whether or not any unit got it.
		/// </summary>
		private void UseGetExp(int val, string fn, int c)
		{
			int num = 0;
			for (int i = 0; i < c; i++)
			{
				foreach (UnitData current in GameDatas.Instance.userData.UnitData.player)
				{
					if (current.barrack == 0 || current.barrack == 2)
					{
						current.exp += val;
					}
				}
				num += val;
			}
			if (num > 0)
			{
				InformationCutinControl.QueueInfo(string.Format(TextResource.Get("scene_itemuse", "dialog004", false) + ",0.75,{1},se/SE0222_battlefield", num, fn), null, "cut2");
			}
		}
		/// <summary>
		/// Every unit with a division of 0 or more gets val HP per item, so c = 2 of the 100 item
		/// adds 200 to each. The message is shown only if at least one unit was healed.
		/// </summary>
		private void UseGetHP(int val, string fn, int c)
		{
			bool flag = false;
			int num = 0;
			for (int i = 0; i < c; i++)
			{
				foreach (UnitData current in GameDatas.Instance.userData.UnitData.player)
				{
					if (current.division > -1)
					{
						current.hp.now += val;
						flag = true;
					}
				}
				num += val;
			}
			if (flag && num > 0)
			{
				InformationCutinControl.QueueInfo(string.Format(TextResource.Get("scene_itemuse", "dialog005", false) + ",0.75,{1},se/SE0222_battlefield", num, fn), null, "cut2");
			}
		}
		private void UseGetLoyalty(int val, string fn, int c)
		{
			bool flag = false;
			int num = 0;
			for (int i = 0; i < c; i++)
			{
				foreach (UnitData current in GameDatas.Instance.userData.UnitData.player)
				{
					// Units with an active skill named "思考停止" are skipped and gain no loyalty.
					if (current.division > -1 && current.skills.skills.GetSkillNameActiveCount("思考停止") == 0)
					{
						current.loyalty += val;
						flag = true;
					}
				}
				num += val;
			}
			if (flag && num > 0)
			{
				InformationCutinControl.QueueInfo(string.Format(TextResource.Get("scene_itemuse", "dialog006", false) + ",0.75,{1},se/SE0222_battlefield", num, fn), null, "cut2");
			}
		}
		/// <summary>
		/// Adds val to resource m once per item; c = 3 of the 5000 item on resource 0 adds 15000.
		/// The resource's label comes from the text key "pay" followed by m.
		/// </summary>
		private void UseGetMaterial(int m, int val, string fn, int c)
		{
			int num = 0;
			for (int i = 0; i < c; i++)
			{
				GameDatas.Instance.userData.forceData.resource[m].now += val;
				num += val;
			}
			if (num > 0)
			{
				InformationCutinControl.QueueInfo(string.Format(TextResource.Get("scene_itemuse", "dialog007", false) + ",0.75,{2},se/SE0222_battlefield", TextResource.Get("scene_itemuse", "pay" + m, false), num, fn), null, "cut2");
			}
		}
		private void UseGetMedal(int m, int val, string fn, int c)
		{
			// The medal definitions are loaded only to show the name of medal m in the message;
			// index m must exist in both that list and the player's medal counts.
			List<MedalDataSet> list = BinaryLoad.ReadDataSet<MedalDataSet>();
			int num = 0;
			for (int i = 0; i < c; i++)
			{
				List<int> array = GameDatas.Instance.userData.forceData.medals;
				array[m] += val;
				num += val;
			}
			if (num > 0)
			{
				InformationCutinControl.QueueInfo(string.Format(TextResource.Get("scene_itemuse", "dialog008", false) + ",0.75,{2},se/SE0222_battlefield", list[m].name, num, fn), null, "cut2");
			}
		}
	}
}
