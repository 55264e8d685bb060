/*
 * Fills three ten-row ranking lists, one per ENUMUNITRANKING value, from the user's unit ranking
 * data; DrawList passes each list to DrawListView.
 */
using CoreSystem;
using UnityEngine;

public class ViewRankHandler : ComponentsBase
{
	[SerializeField]
	[SetComponent("RankText0/Text{0}", 10)]
	private valueControl[] _atk;

	[SerializeField]
	[SetComponent("RankText1/Text{0}", 10)]
	private valueControl[] _def;

	[SerializeField]
	[SetComponent("RankText2/Text{0}", 10)]
	private valueControl[] _deth;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// レジスト情報を取る
	/// </summary>
	public void DrawList()
	{
		DrawListView(_atk, HDDataSetDef.ENUMUNITRANKING.攻撃ダメージ);
		DrawListView(_def, HDDataSetDef.ENUMUNITRANKING.反撃ダメージ);
		DrawListView(_deth, HDDataSetDef.ENUMUNITRANKING.討伐数);
	}

	private void DrawListView(valueControl[] dat, HDDataSetDef.ENUMUNITRANKING m)
	{
		// sort is read as flat triples: job image index, name, value. Row i uses sort[3i..3i+2],
		// so row 2 reads sort[6], sort[7] and sort[8]; a row is hidden when its first entry is
		// null or empty.
		var sort = _userData.UnitData.UnitRankingSort(m);

		int j = 0;
		for (int i = 0; i < 10; i++)
		{

			if (!string.IsNullOrEmpty(sort[j]))
			{
				string img = ExValue.jobImage[int.Parse(sort[j])];
				dat[i].TextTarget2.text = sort[j + 1];
				dat[i].value1 = int.Parse(sort[j + 2]);
				dat[i].SetImage(img);
			}

			dat[i].gameObject.SetActive(!string.IsNullOrEmpty(sort[j]));
			j += 3;
		}

	}
}
