/*
 * Controls which groups of the adventure canvas's buttons the player can use, based on the current
 * playback mode, and disables the save and load buttons while a scene is replayed in recollection
 * mode. Fields are bound to child objects by the paths in their SetComponent attributes.
 * SetControlComponents looks up the two CanvasGroups, and SetModes then toggles those groups, so
 * the groups must be resolved before any mode is set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AvgSystem
{

	public class AvgCanvasUIHandler : ComponentsBase
	{
		/// <summary>
		/// Values run from Text = 0 to None = 5, and SetModes has a case for each of the six.
		/// </summary>
		public enum ModeType : int
		{
			Text = 0,	//テキスト(選択不可)
			Skip,		//スキップ
			Auto,		//オート
			Select,     //選択中
			Wait,		//クリック待ち
			None,		//(選択不可)
		};
		[SetComponent("ControlButton/SkipButton")]
		public Button SkipButton;
		[SetComponent("ControlButton/AutoButton")]
		public Button AutoButton;
		[SetComponent("ControlButton/SkipImage")]
		public GameObject SkipImage;
		[SetComponent("ControlButton/AutoImage")]
		public GameObject AutoImage;
		[SetComponent("SkipMarkImage")]
		private GameObject SkipMarkImage;
		[SetComponent("AutoMarkImage")]
		private GameObject AutoMarkImage;

		[SerializeField, SetComponent("ControlButton")]
		private CanvasGroup m_ControlButtons;
		[SerializeField, SetComponent("SystemButton")]
		private CanvasGroup m_SystemButtons;
		[SerializeField, SetComponent("SystemButton/SaveButton")]
		private Button m_SaveButton;
		[SerializeField, SetComponent("SystemButton/LoadButton")]
		private Button m_LoadButton;
		[SerializeField, SetComponent("SystemButton/QSaveButton")]
		private Button m_QSaveButton;
		[SerializeField, SetComponent("SystemButton/QLoadButton")]
		private Button m_QLoadButton;
		public ModeType mode;

		public void selectReset()
		{

		}
		/// <summary>
		/// Clears the cached references and looks them up again. SetControlComponents resolves only
		/// the two CanvasGroups, so the skip and auto buttons and mark images cleared here stay
		/// null unless they are set elsewhere.
		/// </summary>
		public override void ResetControlComponents()
		{
			SkipButton = null;
			AutoButton = null;
			SkipMarkImage = null;
			AutoMarkImage = null;
			m_ControlButtons = null;
			m_SystemButtons = null;
			SetControlComponents();
		}

		public override void SetControlComponents()
		{
			m_ControlButtons = CheckComponents(m_ControlButtons, "ControlButton");
			m_SystemButtons = CheckComponents(m_SystemButtons, "SystemButton");
		}
		/// <summary>
		/// When AvgDataControl.sceneRecollectionMode is true, all four save and load Button
		/// components are disabled so they stop responding; otherwise all four are enabled.
		/// </summary>
		void Awake()
		{
			bool m_viewMode = AvgDataControl.sceneRecollectionMode;
			m_SaveButton.enabled = !m_viewMode;
			m_LoadButton.enabled = !m_viewMode;
			m_QSaveButton.enabled = !m_viewMode;
			m_QLoadButton.enabled = !m_viewMode;
		}
		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		/// <summary>
		/// Stores the mode and then sets both groups. Text and None lock both groups, Wait opens
		/// both, and Select opens only the system buttons. A value outside the six cases is stored
		/// but leaves the groups as they were.
		/// </summary>
		public void SetModes(ModeType m)
		{
			mode = m;
			switch (mode)
			{
				case ModeType.Text://テキスト(選択不可)
					m_ControlButtons.interactable = false;
					m_ControlButtons.blocksRaycasts = false;
					m_SystemButtons.interactable = false;
					m_SystemButtons.blocksRaycasts = false;
					break;
				case ModeType.None://(選択不可)
					m_ControlButtons.interactable = false;
					m_ControlButtons.blocksRaycasts = false;
					m_SystemButtons.interactable = false;
					m_SystemButtons.blocksRaycasts = false;
					break;
				case ModeType.Wait://クリック待ち
					m_ControlButtons.interactable = true;
					m_ControlButtons.blocksRaycasts = true;
					m_SystemButtons.interactable = true;
					m_SystemButtons.blocksRaycasts = true;
					break;
				// In Skip and Auto the control group stays interactable, so its buttons look
				// usable, but blocksRaycasts set to false stops them from receiving clicks; the
				// system group is fully locked.
				case ModeType.Skip://スキップ
					m_ControlButtons.interactable = true;
					m_ControlButtons.blocksRaycasts = false;
					m_SystemButtons.interactable = false;
					m_SystemButtons.blocksRaycasts = false;
					break;
				case ModeType.Auto://オート
					m_ControlButtons.interactable = true;
					m_ControlButtons.blocksRaycasts = false;
					m_SystemButtons.interactable = false;
					m_SystemButtons.blocksRaycasts = false;
					break;
				case ModeType.Select://選択中
					m_ControlButtons.interactable = false;
					m_ControlButtons.blocksRaycasts = false;
					m_SystemButtons.interactable = true;
					m_SystemButtons.blocksRaycasts = true;
					break;
			}
		}
	}

}
