/*
 * Fills one row of the cleared-missions list: DrawData copies a mission's fields into six text
 * components found by child path, formatting the rate and turning the second difficulty value into
 * stars.
 */
using UnityEngine;
using CoreSystem;

/// <summary>
/// Club:クリア済みミッション一覧の1行
/// </summary>
public class ViewClearListInfoHandler : ComponentsBase {

	[SerializeField] [SetComponent("name")]
	private valueControl			_name;

	[SerializeField] [SetComponent("crank")]
	private valueControl			_crank;

	[SerializeField] [SetComponent("srank")]
	private valueControl			_srank;

	[SerializeField] [SetComponent("rate")]
	private valueControl			_rate;

	[SerializeField] [SetComponent("def")]
	private valueControl			_def;

	[SerializeField] [SetComponent("def2")]
	private valueControl			_def2;


	// Use this for initialization
	void Start () {
	}


	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// ミッション情報を表示
	/// </summary>
	/// <param name="d">ミッション情報</param>
	public void	DrawData(DataSet.MissionInfo d)
	{
		_name.text	= d.name;
		_crank.text	= d.rank;
		_srank.text	= d.score;
		// The rate is cast to float and shown with three decimals, so 0.5 becomes "0.500".
		_rate.text	= ((float)d.rate).ToString ("F3");
		// d.difficulty must be a valid index into the difficulty name table.
		_def.text	= HDDataSetDef.STRDIFFICULTY[d.difficulty];

		// Cleared first because the loop appends; difficulty2 of 3 gives "★★★", and zero or less
		// leaves it empty.
		_def2.text	= string.Empty;
		for ( int i = 0; i < d.difficulty2; ++i )
		{
			_def2.text += "★";
		}
	}
}
