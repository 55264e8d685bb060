using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace AvgSystem
{
	/// <summary>
	/// The story's text window: speaker name, body text, face image, window image and the
	/// click-wait mark. AvgDataModel types the body text into CanvasText itself.
	/// </summary>
	public class AvgWindowHandler : ComponentsBase
	{
		[SerializeField]
		private Text m_NameText;
		[SerializeField]
		private Text m_CanvasText;
		[SerializeField]
		private Image m_FaceImage;
		[SerializeField]
		private Image m_WindowImage;
		// The prefab's own window image, shown while a cut names none.
		[SerializeField]
		private Sprite m_WindowSprite;
		// ページ送りマーク
		[SerializeField]
		private GameObject m_Mark;

		public Text CanvasText { get { return m_CanvasText; } }

		// 表示をクリアして初回の状態へ戻す
		public void SetClear()
		{
			SetText(string.Empty, string.Empty);
			SetMark(false);
			SetFaceImage(string.Empty, BinaryLoad.LoadType.Auto, false);
			SetWindowImage(string.Empty, BinaryLoad.LoadType.Auto);
		}

		public void SetColor(Color c)
		{
			m_CanvasText.color = c;
		}

		public void SetMark(bool b)
		{
			m_Mark.SetActive(b);
		}

		public void SetName(string s)
		{
			m_NameText.text = s;
		}

		public void SetText(string n, string t)
		{
			SetName(n);
			m_CanvasText.text = t;
		}

		/// <summary>
		/// Shows the whole text at once, laid out as AvgDataModel.execViewTxt lays it out.
		/// </summary>
		public void SetTexts(avgViewTextData d)
		{
			m_CanvasText.fontSize = d.textsize;
			SetText(d.name, d.text.Replace(";", "\n"));
		}

		/// <summary>
		/// Same colour as the option screen's preview, so only the window image fades, not the text.
		/// </summary>
		public void SetWindowAlpha(float al)
		{
			m_WindowImage.color = new Color(1f, 1f, 1f, al);
		}

		public void SetFaceImage(string fn, BinaryLoad.LoadType md, bool b)
		{
			BinaryLoad.updatePng2Image(m_FaceImage, fn, 0.5f, 0.5f, md);
			m_FaceImage.enabled = b;
		}

		/// <summary>
		/// An empty name puts the prefab's window image back. A loaded image is kept while the
		/// same file is named again, and destroyed when it is replaced.
		/// </summary>
		public void SetWindowImage(string fn, BinaryLoad.LoadType md)
		{
			Sprite sp = m_WindowImage.sprite;
			if (sp != null && sp != m_WindowSprite) {
				if (!string.IsNullOrEmpty(fn) && sp.name == Path.GetFileNameWithoutExtension(fn)) {
					return;
				}
				Destroy(sp);
			}
			m_WindowImage.sprite = string.IsNullOrEmpty(fn) ? m_WindowSprite : BinaryLoad.LoadSprite(fn, 0.5f, 0.5f, md);
		}
	}
}
