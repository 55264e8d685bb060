using CoreSystem;

namespace Conditions
{
    /// <summary>
    /// The mission select's rules: which missions are listed, the BGM of the selector and of the map,
    /// and the map variant a mission loads.
    /// </summary>
    public class MissionConditions : ConditionsBase
    {
        private readonly GameDatas _gameDatas;

        public MissionConditions(GameDatas g)
        {
            _gameDatas = g;
        }

        /// <summary>
        /// A mission's conditions number names the user flag that opens it; 0 means always open.
        /// </summary>
        public override bool GetConditions(int id)
        {
            return id == 0 || _Flags[id] != 0;
        }

        public void OnStartSelectorBgm()
        {
            PlaySavedBgm();
        }

        public void OnStartMissionBgm(string mission)
        {
            PlaySavedBgm();
        }

        /// <summary>
        /// The suffix of the mission's map file; no mission here has a variant.
        /// </summary>
        public string OnOverrideMission(string mission)
        {
            return string.Empty;
        }

        /// <summary>
        /// Plays the BGM that the game data holds, when one was set.
        /// </summary>
        private void PlaySavedBgm()
        {
            string bgm = _gameDatas.userData.gameData.bgm[0];
            if (bgm != HDDataSetDef.NULL)
            {
                SoundManager5.Instance.NewPlayBgm(bgm);
            }
        }
    }
}
