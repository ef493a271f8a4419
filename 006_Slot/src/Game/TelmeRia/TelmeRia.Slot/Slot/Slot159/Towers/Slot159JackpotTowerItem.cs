/*
 * A tower item with a single jackpot level, level_0, built with the first cumulative multiplier.
 * It toggles the tower scene's "anticipation" state when progress reaches AnticipationIndex. The
 * _isAnticipated flag makes each state event post only when the state actually changes. The
 * constructor sets up the level and then applies the initial anticipation. Spin data can turn
 * anticipation off and mark the level current once the jackpot is active.
 */
using TelmeRia.Slot.Factory;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot159.Towers
{
    public class Slot159JackpotTowerItem : ITowerItem
    {
        private const int LevelIndex = 0;

        /// <summary>
        /// Compared with the zero-based CurrentLevelIndex, so anticipation starts at progress 12.
        /// </summary>
        private const int AnticipationIndex = 11;
        private const string AnticipationState = "anticipation";

        private Slot159LevelItem _level;
        private ControlNode _towerScene;

        /// <summary>
        /// Tracks which scene state was last posted, so repeated on or off calls post nothing.
        /// </summary>
        private bool _isAnticipated;

        public Slot159JackpotTowerItem(ControlNode towerScene, Slot159TowerInitData data, long bet)
        {
            InitializeLevel(towerScene, data, bet);
            ProcessAnticipation(IsAnticipationActive(data));
        }

        public void ChangeBet(long bet)
        {
            _level.ChangeBet(bet);
        }

        public void ProcessSpinData(Slot159TowerSpinData data)
        {
            // An active jackpot suppresses anticipation even when progress is past the threshold.
            bool isAnticipationActive = IsAnticipationActive(data) && !data.IsJackpotActive;
            ProcessAnticipation(isAnticipationActive);

            if (data.IsJackpotActive)
            {
                _level.SetCurrent();
            }
        }

        public double GetPrize(bool isJackpotActive)
        {
            if (!isJackpotActive)
            {
                // Only an active jackpot pays this tower's prize.
                return 0;
            }

            return _level.Prize;
        }

        public void Reset()
        {
            _level.Reset();
            _towerScene.PostStateMachineEvent("default");
            // Cleared together with the "default" event, so a later anticipation will post again.
            _isAnticipated = false;
        }

        private void InitializeLevel(ControlNode towerScene, Slot159TowerInitData data, long bet)
        {
            this._towerScene = towerScene;

            string name = $"{"level"}_{LevelIndex}";
            ControlNode levelScene = towerScene.FindById<ControlNode>(name);

            // Uses multiplier index 0. The level's prize is set from the initial bet passed to the
            // factory.
            _level = PostConstructionFactory.Create<Slot159JackpotLevelItem, long>(() => new Slot159JackpotLevelItem(levelScene, data.Multipliers[LevelIndex]), bet);
        }

        private void ProcessAnticipation(bool isAnticipationActive)
        {
            if (isAnticipationActive)
            {
                TurnOnAnticipation();
            }
            else
            {
                TurnOffAnticipation();
            }
        }

        private bool IsAnticipationActive(Slot159BaseTowerData data)
        {
            return data.CurrentLevelIndex >= AnticipationIndex;
        }

        private void TurnOnAnticipation()
        {
            if (!_isAnticipated)
            {
                _towerScene.PostStateMachineEvent(AnticipationState);
                _isAnticipated = true;
            }
        }

        private void TurnOffAnticipation()
        {
            if (_isAnticipated)
            {
                _towerScene.PostStateMachineEvent("default");
                _isAnticipated = false;
            }
        }
    }
}
