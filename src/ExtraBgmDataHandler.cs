/*
 * Holds the music room's track list, loaded from the ExtraBgmData CSV. Each row gives a track file
 * name in column 0 and display names in columns 1 to 3, for the default, "us" and "cn" text modes.
 */
using System.Collections.Generic;
using UnityEngine;


public class ExtraBgmDataHandler : MonoBehaviour
{

	[System.Serializable]
	public class TrackDatas
	{
		public string track;
		public string name;
		public TrackDatas()
		{
			this.track = string.Empty;
			this.name = string.Empty;
		}
		public TrackDatas(string t, string n)
		{
			this.track = t;
			this.name = n;
		}
	}

	public int nowCount = 0;

	public List<TrackDatas> trakData;

	/// <summary>
	/// Number of loaded tracks; trakData must be loaded first.
	/// </summary>
	public int maxCount
	{
		get
		{
			return this.trakData.Count;
		}
	}

	private void Start()
	{

	}

	private void Update()
	{

	}

	public void DataLoad()
	{
		// Replaces any earlier list, so a second call reloads instead of appending.
		this.trakData = new List<TrackDatas>();

		BinaryLoad.LoadCsv("ExtraBgmData", delegate (string[] dat)
		{
			TrackDatas trackdata = new TrackDatas()
			{
				track = dat[0]
			};

			if (CoreSystem.TextResource.IsMode("us"))
			{
				trackdata.name = dat[2];
			}
			else if (CoreSystem.TextResource.IsMode("cn"))
			{
				trackdata.name = dat[3];
			}
			else
			{
				trackdata.name = dat[1];
			}

			this.trakData.Add(trackdata);
		});
	}

}
