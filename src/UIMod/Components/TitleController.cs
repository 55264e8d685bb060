using UIMod.Extensions;
using UIWidgets;
using UnityEngine.UI;

namespace UIMod.Components
{
    /// <summary>
    /// Adds the mod's version to the game version line of the title screen.
    /// </summary>
    public class TitleController : MonoBehaviourInitiable, IViewController
    {
        private Text gameText;

        private static string VersionLabel { get { return string.Format("  UI Mod {0}", Settings.Version.ToString(3)); } }

        protected override void InitOnce()
        {
            base.InitOnce();
            gameText = GetComponent<TitleControl>().ViewBase.GetFieldValue<Text>("m_GameText");
            UpdateView();
        }

        public void UpdateView()
        {
            // The view writes the line anew each time the title is set up, so the label is added
            // only when it is missing.
            if (!gameText.text.EndsWith(VersionLabel)) { gameText.text += VersionLabel; }
        }
    }
}
