using UIWidgets;

namespace UIMod.Components
{
    /// <summary>
    /// Base for the controller required on a game screen (a ControlBase) and shared by every panel
    /// controller below it. The screen's type gives the Mode.
    /// </summary>
    public abstract class RootController : MonoBehaviourInitiable
    {
        public ControllerMode Mode { get; private set; }

        /// <summary>
        /// The game screen this controller sits on.
        /// </summary>
        public ControlBase GameBaseController { get; private set; }

        /// <summary>
        /// The map screen; null on every other screen.
        /// </summary>
        public MapSelectorControl MapController { get; private set; }

        protected override void InitOnce()
        {
            base.InitOnce();
            GameBaseController = GetComponent<ControlBase>();
            MapController = GameBaseController as MapSelectorControl;
            Mode = GetMode(GameBaseController);
        }

        private static ControllerMode GetMode(ControlBase control)
        {
            if (control is TreatmentControl) { return ControllerMode.Infirmary; }
            if (control is FormationControl) { return ControllerMode.Army; }
            if (control is EquipmentControl) { return ControllerMode.Equipment; }
            // The map, and screens such as research whose controllers do not read the mode.
            return ControllerMode.Map;
        }

        /// <summary>
        /// Shows a message in the game's dialog, with args put into its {0} style slots.
        /// </summary>
        public void Notify(string format, params object[] args)
        {
            GameBaseController.dialogcontrol.QueueDialog(string.Format(format, args), null, DialogControl.Mode.Check);
        }

        /// <summary>
        /// Redraws every division panel below this root, for a change that touched other divisions
        /// than the one clicked.
        /// </summary>
        public void UpdateDivisions()
        {
            foreach (var division in GetComponentsInChildren<DivisionController>()) { division.Target.DataDaraw(); }
        }
    }
}
