/*
 * A ScriptableObject, created from the editor's asset menu, that gathers the mod's sound clips,
 * tooltip prefabs, filter widgets and the UnitInfo overlay prefab into one asset. ModAssets loads
 * this asset from the bundle at runtime. The CreateUnitInfo overloads instantiate the overlay
 * under given transforms. The array overloads build one small overlay per element, in the same
 * order. The single overload defaults to the large mode. Reset, a Unity editor message, passes the
 * asset to AssetAssigner.Assign.
 */
using UIWidgets;
using UIMod.Unity.Components;
using UnityEngine;

namespace UIMod.Unity
{
    [CreateAssetMenu(fileName = "UIModAssets", menuName = "Assets/UIMod Assets References")]
    public class ModAssetsReferences : ScriptableObject
    {
        [Header("Sounds")]
        [AssetName("SE0485_button.01")]
        public AudioClip SoundClick;
        [AssetName("SE0342_light.magic08")]
        public AudioClip SoundHeal;
        [AssetName("SE0541_chime.no02")]
        public AudioClip SoundNotEnoughResources;

        [Header("Tooltips")]
        public RectTransform DivisionSkillsButton;
        public TooltipString PlayerDivisionSkillsTooltip;
        public TooltipString EnemyDivisionSkillsTooltip;
        public TooltipString AssistSkillTooltip;
        public UnitSkillsTooltip UnitSkillsTooltip;
        public ItemSkillsTooltip ItemSkillsTooltip;
        public TooltipHeal HealTooltip;
        public TooltipString EquipedTooltip;
        public HireCostTooltip HireCostTooltip;

        [Header("Filter")]
        public AutocompleteRoot AutocompleteRoot;
        public InputFieldAdapter FilterInputField;
        public LabeledToggle FilterCheckbox;
        public LabeledToggle FilterToggle;
        public CountLabel CountLabel;
        
        [Header("Overlay")]
        public UnitInfo UnitInfo;

        /// <summary>
        /// Parents one small overlay to each icon's transform; the result has the same length and
        /// order as icons, so an empty array gives an empty result.
        /// </summary>
        public UnitInfo[] CreateUnitInfo(GameObject[] icons)
        {
            var cache = new UnitInfo[icons.Length];
            for (var i = 0; i < icons.Length; i++)
                cache[i] = CreateUnitInfo(icons[i].transform, isLarge: false);

            return cache;
        }

        /// <summary>
        /// Same as the GameObject overload but takes any Component array, using each component's
        /// transform as the parent.
        /// </summary>
        public UnitInfo[] CreateUnitInfo<T>(T[] components) where T : Component
        {
            var cache = new UnitInfo[components.Length];
            for (var i = 0; i < components.Length; i++)
                cache[i] = CreateUnitInfo(components[i].transform, isLarge: false);

            return cache;
        }

        /// <summary>
        /// Instantiates the prefab held by ModAssets.Refs, not this instance's own UnitInfo field,
        /// so the copy always comes from the bundle-loaded asset. Init runs before SetMode, and
        /// isLarge defaults to true here, while both array overloads pass false.
        /// </summary>
        public UnitInfo CreateUnitInfo(Transform transform, bool isLarge = true)
        {
            var info = UIWidgets.Utilities.Instantiate(ModAssets.Refs.UnitInfo, transform, false);
            info.Init();

            info.SetMode(isLarge);

            return info;
        }

        /// <summary>
        /// Unity sends Reset in the editor; here it only hands this asset to AssetAssigner.Assign.
        /// </summary>
        private void Reset()
        {
            AssetAssigner.Assign(this);
        }
    }
}
