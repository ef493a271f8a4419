/*
 * Tracks progress toward the mode-change checkpoints of a progressive state. InitProgress must run
 * first: it copies the coordinates of CHANGE_MODE checkpoints from the start-game response into an
 * ordered step list and seeds the previous step id. The id methods then map a progress value to
 * the number of steps it has reached. GetCurrentProgressId also reports how many steps were
 * crossed since its last call, and GetRemainToReachProgress gives the distance to the next step.
 * Progress is read from the start-game response until a previous spin response exists, and from
 * the current response after that.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot270.Configs;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot270.SwapIconsFeature
{
    public class Slot270SwapIconsFeatureDataProvider
    {
        /// <summary>
        /// Checkpoint coordinates in the order found; InitProgress appends to this list and nothing
        /// clears it.
        /// </summary>
        private readonly List<int> _progressiveSteps = new List<int>();
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly Slot270FreeSpinsModeIdConfig _modeIdConfig;
        /// <summary>
        /// Step id last returned, used to work out how many steps a new result has crossed.
        /// </summary>
        private int _previousProgressId;
            
        public Slot270SwapIconsFeatureDataProvider(IResponseProvider<SpinResponse> responseProvider, 
            IStartGameResponseProvider startGameResponseProvider, Slot270FreeSpinsModeIdConfig modeIdConfig)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _modeIdConfig = modeIdConfig;
        }
        
        /// <summary>
        /// Last() throws on an empty list, so this can only be read after InitProgress has added
        /// steps.
        /// </summary>
        public bool IsProgressCompleted => _progressiveSteps.Last() <= GetProgressiveState().currentProgress;
        public List<int> GetProgressiveSteps => _progressiveSteps;
        /// <summary>
        /// True while the current free-spin mode id appears in BookSuperFreeSpinsModeIdsList.
        /// </summary>
        private bool IsCorrectModeIdRequired => _modeIdConfig.BookSuperFreeSpinsModeIdsList.Contains(_responseProvider.Current.freeSpinModeId);
        
        public int GetCurrentProgressIdFromProgress(int currentProgress)
        {
            if (IsProgressCompleted)
            {
                return _progressiveSteps.Count;
            }
            
            var number = 0;
            var progress = currentProgress;
            // Counts the steps reached. With steps 10, 25 and 40: progress 25 gives 2, progress 17
            // gives 1, and progress 5 gives 0.
            for (var i = 0; i < _progressiveSteps.Count; i++)
            {
                var steps = _progressiveSteps[i];
                if (progress == steps)
                {
                    number = i + 1;
                    break;
                }
                if (progress < steps)
                {
                    number = i;
                    break;
                }
            }
            _previousProgressId = number;
            return number;
        }

        public int GetCurrentProgressId(out int stepsPassed)
        {
            stepsPassed = 0;
            // When progress is completed, stepsPassed stays 0 and _previousProgressId is left
            // unchanged.
            if (IsProgressCompleted)
            {
                return _progressiveSteps.Count;
            }
            var number = 0;
            var currentResponse = _responseProvider.Current;
            var progressiveState = currentResponse.GetProgressiveState();
            var temp = progressiveState.currentProgress;
            for (var i = 0; i < _progressiveSteps.Count; i++)
            {
                var steps = _progressiveSteps[i];
                if (temp == steps)
                {
                    number = i + 1;
                    break;
                }
                if (temp < steps)
                {
                    number = i;
                    break;
                }
            }
            // Steps crossed since the previous call: a previous id of 1 and a new id of 3 give 2.
            stepsPassed = number - _previousProgressId;
            _previousProgressId = number;
            return number;
        }
        
        public int GetCurrentProgress()
        {
            return GetProgressiveState().currentProgress;
        }
        
        public int GetRemainToReachProgress(int currentProgressId, int currentProgress)
        {
            
            var remainToReach = 0;
            if (IsProgressCompleted)
            {
                return remainToReach;
            }
            if (currentProgressId == _progressiveSteps.Count)
            {
                return remainToReach;
            }
            
            // Distance to the step at currentProgressId: with steps 10, 25 and 40, id 1 and
            // progress 17 give 25 - 17 = 8.
            remainToReach = _progressiveSteps[currentProgressId] - currentProgress;
            if (remainToReach == 0)
            {
                // If progress sits exactly on that step, the distance is measured to the following
                // step instead: id 1 at progress 25 gives 40 - 25 = 15.
                remainToReach = _progressiveSteps[currentProgressId + 1] - currentProgress;
            }
            return remainToReach;
        }
        
        public void InitProgress()
        {
            // When the states are not a List, the step list stays empty.
            if (!(_startGameResponseProvider.Response.SpinResponse.ProgressiveStates is List<ProgressiveState> states))
            {
                return;
            }
            
            foreach (var state in states)
            {
                if (state.checkpoints == null)
                {
                    continue;
                }
                foreach (var checkpoint in state.checkpoints)
                {
                    if (checkpoint.winType == "CHANGE_MODE")
                    {
                        _progressiveSteps.Add(checkpoint.coordinate);
                    }
                }
            }

            // Seeds the previous id from the first state's id, so the first GetCurrentProgressId
            // call counts the steps passed from there.
            _previousProgressId = states.FirstOrDefault().id;
        }
        
        private ProgressiveState GetProgressiveState() => GetCurrentResponse().GetProgressiveState();
        /// <summary>
        /// With no previous spin response, the start-game response is used, so values are available
        /// before the first spin.
        /// </summary>
        private SpinResponse GetCurrentResponse() => _responseProvider.Previous == null ? _startGameResponseProvider.Response.SpinResponse : _responseProvider.Current;

        public int GetCorrectProgress(int currentProgress)
        {
            if (!IsCorrectModeIdRequired)
            {
                return currentProgress;
            }
            var minProgress = 0;
            var modeId = _responseProvider.Current.freeSpinModeId;
            var index = _modeIdConfig.BookSuperFreeSpinsModeIdsList.FirstIndexOf(i => i == modeId);
            // Subtracts the step that matches the mode's position in the list, and the last mode
            // uses the last step. With steps 10, 25 and 40, the second listed mode maps to 25, so
            // progress 30 becomes 5.
            minProgress = modeId == _modeIdConfig.BookSuperFreeSpinsModeIdsList.Last() ? GetProgressiveSteps.Last() : GetProgressiveSteps[index];
            return currentProgress - minProgress;
        }
    }
}
