/*
 * A tower of levels named level_0 to level_{n−1}, one for each cumulative multiplier.
 * _currentIndex holds the reached level, or −1 when none is reached. Levels below the current one
 * get the "anim" state and the current level gets "current". Spin data advances the tower, or
 * resets it when the new index is negative. The jackpot jumps straight to MaxLevelIndex. GetPrize
 * pays the current level's prize only when no jackpot is active.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Factory;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot159.Towers
{
    public class Slot159TowerItem : ITowerItem
    {
        /// <summary>
        /// −1 means no level has been reached. GetPrize returns 0 in that state.
        /// </summary>
        private const int InitialIndex = -1;

        private int _currentIndex;
        private readonly List<Slot159LevelItem> _levels = new List<Slot159LevelItem>();

        public Slot159TowerItem(ControlNode towerScene, Slot159TowerInitData data, long bet)
        {
            InitializeLevels(towerScene, data, bet);
            ProcessLevelsAnimation(data);
        }

        public void ChangeBet(long bet)
        {
            foreach (Slot159LevelItem level in _levels)
            {
                level.ChangeBet(bet);
            }
        }

        public void ProcessSpinData(Slot159TowerSpinData data)
        {
            // Overflowing spin data leaves the tower unchanged.
            if (data.IsOverflow)
            {
                return;
            }

            int index = data.IsJackpotActive ? data.MaxLevelIndex : data.CurrentLevelIndex;
            ProcessLevelsAnimation(index);
        }

        public double GetPrize(bool isJackpotActive)
        {
            // While a jackpot is active this tower pays nothing. Jackpot payment is handled by the
            // jackpot tower item.
            if (isJackpotActive || _currentIndex == InitialIndex)
            {
                return 0;
            }

            return _levels[_currentIndex].Prize;
        }

        public void Reset()
        {
            foreach (Slot159LevelItem level in _levels)
            {
                level.Reset();
            }

            // Reset always leaves the tower at the initial index.
            _currentIndex = InitialIndex;
        }

        private void InitializeLevels(ControlNode towerScene, Slot159TowerInitData data, long bet)
        {
            for (int i = 0; i < data.Multipliers.Count; i++)
            {
                string name = $"{"level"}_{i}";
                ControlNode levelScene = towerScene.FindById<ControlNode>(name);

                Slot159LevelItem levelItem = PostConstructionFactory.Create<Slot159LevelItem, long>(() => new Slot159LevelItem(levelScene, data.Multipliers[i]), bet);
                _levels.Add(levelItem);
            }
        }

        private void ProcessLevelsAnimation(Slot159BaseTowerData data)
        {
            _currentIndex = data.CurrentLevelIndex;

            // A negative index, from progress 0, leaves every level in its default state.
            if (_currentIndex < 0)
            {
                return;
            }

            for (int i = 0; i < _currentIndex; i++)
            {
                _levels[i].SetActive();
            }

            _levels[_currentIndex].SetCurrent();
        }

        private void ProcessLevelsAnimation(int index)
        {
            // The same index means there is nothing to animate.
            if (index == _currentIndex)
            {
                return;
            }

            if (index < 0)
            {
                // Reset sets −1, but the line after it stores the actual negative index.
                Reset();
            }
            else
            {
                IncreaseTowerLevel(index);
            }

            _currentIndex = index;
        }

        private void IncreaseTowerLevel(int index)
        {
            if (_currentIndex >= 0)
            {
                _levels[_currentIndex].SetActive();
            }

            // Starts after the old index. For example, going from 1 to 4 makes level 1 active,
            // then 2 and 3 active, then sets 4 as current.
            for (int i = _currentIndex + 1; i < index; i++)
            {
                _levels[i].SetActive();
            }

            _levels[index].SetCurrent();
        }
    }
}
