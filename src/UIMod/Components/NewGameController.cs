using System.Collections.Generic;
using UIMod.Extensions;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace UIMod.Components
{
    /// <summary>
    /// New game controller.
    /// </summary>
    public class NewGameController : MonoBehaviourInitiable
    {
        /// <inheritdoc />
        protected override void InitOnce()
        {
            base.InitOnce();

            var difficulties = GetComponent<SetupControl>().GetFieldValue<List<GameObject>>("_difficulty");

            SetDifficulties(difficulties);
        }

        /// <summary>
        /// Sets the difficulties.
        /// </summary>
        /// <param name="difficulties">Difficulties.</param>
        private void SetDifficulties(List<GameObject> difficulties)
        {
            // This flag counts completed scenarios; the setting is a minimum count, so with a
            // requirement of 0 the difficulty is always shown.
            int scenarios = GameDatas.Instance.systemData.Flags[24];
            // Index 5 is the hardest difficulty in the setup list; the list must hold at least six
            // entries or this throws.
            ToggleDifficulty(difficulties[5], scenarios >= Settings.Instance.Gameplay.NightmareRequirements);
        }

        /// <summary>
        /// Toggles the difficulty.
        /// </summary>
        /// <param name="go">Go.</param>
        /// <param name="allow">If set to <c>true</c> allow.</param>
        private void ToggleDifficulty(GameObject go, bool allow)
        {
            // Disabling the toggle as well as hiding it keeps a locked difficulty from being
            // chosen through the toggle group.
            go.GetComponent<Toggle>().interactable = allow;
            go.SetActive(allow);
        }
    }
}
