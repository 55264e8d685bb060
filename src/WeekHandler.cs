/*
 * Keeps a rotating week dial and two day markers in step with the game's weekTime. Start stores
 * weekTime from the user's game data. Each Update passes its time and week to DayToDraw and
 * WeekToAngle, which change the UI only when the value differs from the last one applied.
 */
using CoreSystem;
using UnityEngine;

/// <summary>
/// 週ハンドラー
/// </summary>
public class WeekHandler : ComponentsBase
{
	[SerializeField]
	[CheckComponent("Weekback")]
	private RectTransform m_week = null;

	//表記
	[SerializeField]
	[CheckComponent("day0")]
	private GameObject m_Day0 = null;

	[SerializeField]
	[CheckComponent("day1")]
	private GameObject m_Day1 = null;

	/// <summary>
	/// Starting at -1 means the first call with any other value is applied.
	/// </summary>
	private int _days = -1;    //何日目
	private int _weeks = -1;    //曜日

	DataSet.WeekTime weekTime;

	//=========================================================================
	void Start()
	{
		weekTime = GameDatas.Instance.userData.gameData.weekTime;
	}
	//=========================================================================
	//=========================================================================
	void Update()
	{
		//画像表記変更
		DayToDraw(weekTime.time);
		WeekToAngle(weekTime.week);

	}
	//=========================================================================
	/// <summary>
	/// 日付に対して画像を変更
	/// </summary>
	void DayToDraw(int n)
	{
		// The value is recorded before the switch, so an unhandled value is not retried every
		// frame.
		if (n != _days)
		{
			_days = n;

			//-------------------------
			switch (_days)
			{
				case 0:
					m_Day0.SetActive(true);
					m_Day1.SetActive(false);
					break;

				case 1:
					m_Day0.SetActive(false);
					m_Day1.SetActive(true);
					break;

				// Values other than 0 and 1 leave both markers as they were.
				default:
					break;
			}
		}
	}
	//=========================================================================
	/// <summary>
	/// 曜日に回転する
	/// </summary>
	void WeekToAngle(int n)
	{
		if (n != _weeks)
		{
			_weeks = n;
			// The float cast avoids integer division: week 3 gives 360 × 0.5 = 180°, week 6 gives
			// a full 360°, which looks the same as week 0.
			float f = 360 * ((float)_weeks / 6);

			// localEulerAngles is a copied value, so z is changed on the copy and written back
			// whole.
			var eurel = this.m_week.localEulerAngles;

			eurel.z = f;

			m_week.localEulerAngles = eurel;
		}
	}
	//=========================================================================
}
