/*
 * Derives the respin bonus reel state from the current spin response and decides which sticky
 * columns move. The state is the number of fully filled columns minus one. A new state is stored
 * in the shared holder only when it is not lower than the held one. Movements come from the
 * response's reel movement feature when present; otherwise they come from columns newly completed
 * since the last state, which all fly to one target column.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot320.Configs;
using TelmeRia.Slot.Slot.Slot320.StickyFeature;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot320.BonusReel
{
    public class Slot320BonusStateProvider
    {
        private readonly Slot320BonusStateHolder _bonusStateHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot320StickyIconConfig _stickyIconConfig;
        private readonly ISlot320RespinsConfig _reSpinsConfig;

        public Slot320BonusStateProvider(Slot320BonusStateHolder bonusStateHolder, ISlot320RespinsConfig reSpinsConfig,
            IResponseProvider<SpinResponse> responseProvider, ISlot320StickyIconConfig stickyIconConfig)
        {
            _bonusStateHolder = bonusStateHolder;
            _responseProvider = responseProvider;
            _stickyIconConfig = stickyIconConfig;
            _reSpinsConfig = reSpinsConfig;
        }

        /// <summary>
        /// Returns the held state with no movement when the recomputed state went down; otherwise
        /// it stores and returns the new one. The state never decreases here, and only CleanState
        /// resets it.
        /// </summary>
        public Slot320ReSpinStateDto GetCurrentStateDto()
        {
            var lastState = _bonusStateHolder.GetState();
        
            var updatedDto = new Slot320ReSpinStateDto();
            updatedDto.State = lastState;
            updatedDto.MovingColumns = new Dictionary<int, int>();

            var newStateDto = GetNewStateDto();
            if (newStateDto.State.BonusReelState >= updatedDto.State.BonusReelState)
            {
                _bonusStateHolder.PutState(newStateDto.State);
                return newStateDto;
            }
        
            return updatedDto;
        }

        public void CleanState()
        {
            _bonusStateHolder.PutState(GetCleanState());
        }

        private Slot320ReSpinState GetCleanState() => new Slot320ReSpinState { BonusReelState = 0 };
        
        private Slot320ReSpinStateDto GetNewStateDto()
        {
            // Works on a clone so the holder is not changed before GetCurrentStateDto compares old
            // and new.
            var state = _bonusStateHolder.GetState().Clone();
            Slot320ReSpinStateDto stateDto = new Slot320ReSpinStateDto();
            stateDto.State = state;
            stateDto.MovingColumns = new Dictionary<int, int>();
            
            var movingInfo = _responseProvider.Current.GetReelMovementFeature();
                
            // Only the first reel movement entry is used.
            if (movingInfo.Any())
            {
                var info = movingInfo.First();
                stateDto.MovingColumns = GetMovingColumns(info.movedPositions);
            }

            int lastState = state.BonusReelState;
            // E.g. three full columns give state 2; no full column gives -1, which
            // GetCurrentStateDto rejects when the held state is 0 or more.
            state.BonusReelState = GetCompletedColumns() - 1;

            // Flying columns are computed only when there is no server movement and the state went
            // up.
            if (!movingInfo.Any() && lastState < state.BonusReelState)
            {
                stateDto.MovingColumns = GetFlyingColumns(state.BonusReelState - lastState, lastState);
            }

            return stateDto;
        }

        /// <summary>
        /// A column counts as complete when none of its rows holds the empty sticky icon. The row
        /// count comes from the first column, so every column must be at least that tall.
        /// </summary>
        private int GetCompletedColumns()
        {
            var reels = _responseProvider.Current.ViewReels;
            var rowSize = reels[0].Count;
            
            int result = 0;
            for (int iReel = reels.Count - 1; iReel >= 0; iReel--)
            {
                var isCorrect = true;
                for (int y = 0; y < rowSize; y++)
                {
                    if (reels[iReel][y] == _stickyIconConfig.EmptyIcon)
                    {
                        isCorrect = false;
                        break;
                    }
                }
                    
                if (isCorrect)
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// With ColumnCount 5, previous state 0 and 3 complete columns (new state 2): the target is
        /// 5-0-1 = 4, and the sources are 5-3+1 = 3 and 5-3+0 = 2, giving {3: 4, 2: 4}.
        /// </summary>
        private Dictionary<int, int> GetFlyingColumns(int columnsNumber, int bonusReel)
        {
            var completedColumns = GetCompletedColumns();
            
            var endPosition = _reSpinsConfig.ColumnCount - bonusReel - 1;

            var result = new Dictionary<int, int>();
            for (int i = columnsNumber - 1; i >= 0; i--)
            {
                var startPosition = _reSpinsConfig.ColumnCount - completedColumns + i;
                result[startPosition] = endPosition;
            }

            return result;
        }
        
        /// <summary>
        /// Maps source to destination; when a source appears twice, the first destination wins.
        /// </summary>
        private Dictionary<int, int> GetMovingColumns(List<MovedPosition> movedLines)
        {
            var result = new Dictionary<int, int>();
            
            foreach (var line in movedLines)
            {
                if (!result.ContainsKey(line.sourcePosition))
                {
                    result[line.sourcePosition] = line.destinationPosition;
                }
            }

            return result;
        }
    }
}
