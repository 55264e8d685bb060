/*
 * Loads the CG gallery data from the ExtraCgData CSV into three parallel lists indexed by entry:
 * Images (column 0), ImageMode (column 1, parsed as an integer) and ImageList (column 2, image
 * names joined by ';'). maxCount totals the images across the kept entries, and GetCount sets
 * nowCount to how many of them are in the image log. DataLoads keeps only rows whose mode is at
 * most its argument.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public class ExtraCgDataHandler : MonoBehaviour
{
	[System.NonSerialized]
	public int nowCount = 0;
	public int maxCount;
	public List<string> Images;
	public List<string> ImageList = new List<string>();
	public List<int> ImageMode = new List<int>();

	[SerializeField]
	private string _advImages = "advImages";

	private List<string> _ImageListList;

	public List<string> ImageListList
	{
		get
		{
			// Built from ImageList on first access and cached, so later changes to ImageList are
			// not reflected.
			this._ImageListList = (this._ImageListList ?? this.GetImageList());
			return this._ImageListList;
		}
	}

	private void Awake()
	{
		// Also fills the ImageListList cache from ImageList as it stands in Awake; DataLoad or
		// DataLoads later overwrite maxCount.
		this.GetMaxCount();
	}

	private void Start()
	{
		
	}

	private void Update()
	{

	}

	public void DataLoad()
	{
		this.maxCount = 0;
		this.Images = new List<string>();
		this.ImageMode = new List<int>();
		this.ImageList = new List<string>();

		BinaryLoad.LoadCsv("ExtraCgData", (string[] dat) => 
		{
			this.Images.Add(dat[0]);
			this.ImageMode.Add(int.Parse(dat[1]));
			this.ImageList.Add(dat[2]);

			// The trailing ';' is trimmed, so "a;b;" counts 2 images, not 3.
			string[] array = dat[2].TrimEnd(';').Split(';');
			this.maxCount = this.maxCount + array.Length;

		});
	}

	public void DataLoads(int nn)
	{
		this.maxCount = 0;
		this.Images = new List<string>();
		this.ImageMode = new List<int>();
		this.ImageList = new List<string>();

		BinaryLoad.LoadCsv("ExtraCgData", (string[] dat) =>
		{
			if (int.Parse(dat[1]) <= nn)
			{
				this.Images.Add(dat[0]);
				ImageMode.Add(int.Parse(dat[1]));
				this.ImageList.Add(dat[2]);

				string[] array = dat[2].TrimEnd(';').Split(';');
				this.maxCount += array.Length;
			}
		});
	}

	public void GetImageLists()
	{
		// Rebuilds ImageList by finding every .bytes file under the data root folder whose path
		// contains an entry's name. Three matches for an entry join their file names with ';' and
		// add 3 to maxCount.
		List<string> list = new List<string>(Directory.GetFiles(BinaryLoad.dataRootAs + "/" + this._advImages, "*.bytes", SearchOption.AllDirectories));
		this.maxCount = 0;
		this.ImageList.Clear();
		foreach (string file in this.Images)
		{
			List<string> list2 = list.FindAll((string a) => a.IndexOf(file) != -1);
			this.maxCount += list2.Count;
			string text = string.Empty;
			foreach (string text2 in list2)
			{
				text = text + Path.GetFileNameWithoutExtension(text2) + ";";
			}
			text = text.TrimEnd(';');
			this.ImageList.Add(text);
		}
	}

	public void GetCount()
	{
		this.nowCount = 0;
		foreach (string text in this.ImageList)
		{
			string[] array = text.TrimEnd(';').Split(';');
			foreach (string imageName in array)
			{
				if (GameDatas.Instance.systemData.avgDataControl.CheckImageLog3(imageName))
				{
					this.nowCount++;
				}
			}
		}
	}

	public void GetMaxCount()
	{
		this.maxCount = this.ImageListList.Count;
	}

	public List<string> GetImageList()
	{
		List<string> list = new List<string>();
		for (int i = 0; i < this.ImageList.Count; i++)
		{
			string[] array = this.ImageList[i].TrimEnd(';').Split(';');
			for (int j = 0; j < array.Length; j++)
			{
				// Skips empty names, such as the single empty piece that splitting an empty entry
				// yields.
				if (!string.IsNullOrEmpty(array[j]))
				{
					list.Add(array[j]);
				}
			}
		}
		return list;
	}
}
