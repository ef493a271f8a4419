/*
 * Picks random cells of the reel window to animate as progress icons, one for each point of
 * progress gained since the previous call. Initialize must run first: it reads the starting
 * progress from the last spin and builds a random picker over every cell of the window.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.ProgressPanel.IconsFinders
{
    public class RandomIconsFinder : IProgressIconsFinder
    {
        protected ResponseWrapper _responseWrapper;
        protected int _currentProgress;
        protected RandomIconsRangeHelper _helper;
        protected int _slotColumns;

        public static ProgressiveState GetProgressiveState(SpinResult spinResult)
        {
            // First throws if the spin has no state of this type.
            return spinResult.progressiveStates.First(x => x.progressiveType == "RANDOM_COLLECTIBLE");
        }

        public IList<IconIndex> FindIcons(ProgressiveState progressiveState)
        {
            int progress = progressiveState.currentProgress;
            if (progress == _currentProgress)
            {
                return new IconIndex[0].ConvertToArray();
            }

            var spinResult = _responseWrapper.SpinResult;

            // With a stored progress of 3 and a new one of 5, this gives 2 icons. A drop in
            // progress gives a negative count, which yields no icons.
            int totalAnimatedIcons = progress - _currentProgress;

            // The stored value is updated before picking, so a repeated call with the same
            // progress returns none.
            _currentProgress = progress;

            var icons = _helper.GetRandomIcons(totalAnimatedIcons)
                .Select(index => new { reel = index % _slotColumns, line = index / _slotColumns })
                .Select(icon => new IconIndex(icon.reel, icon.line, spinResult.viewReels[icon.line][icon.reel], false))
                .ToArray();
            return icons;
        }

        public virtual void Initialize(MachineEnvironment machineEnvironment)
        {
            _responseWrapper = machineEnvironment.ResponseWrapper;

            var progressiveState = GetProgressiveState(_responseWrapper.GameResponse.lastSpinResult);
            _currentProgress = progressiveState.currentProgress;
            _slotColumns = machineEnvironment.SlotParams.ReelCount;
            var slotLines = machineEnvironment.SlotParams.LineCount;
            // The range covers every cell, from 0 to reels times lines minus one.
            _helper = new RandomIconsRangeHelper(0, _slotColumns * slotLines);
        }
    }
}
