/*
 * Tracks one named progression. CreateState stores its checkpoint thresholds and builds a fresh
 * ProgressiveState; UpdateState changes only currentProgress on that state. Both turn a raw
 * progress value into the number of thresholds already reached.
 */
using TelmeRia.Shared.Maas.Model.Progress;
using Slots.Common.API.Model.Machine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot355.Providers.Progressions
{
    public class Slot355MassCoilProgress
    {
        /// <summary>
        /// Replaced by CreateState and mutated by UpdateState; stays an empty default state if the
        /// key is never found.
        /// </summary>
        public ProgressiveState State = new ProgressiveState();
        
        private readonly int _index;
        private readonly string _key;
        private List<int> _progressions = new List<int>();
        
        public Slot355MassCoilProgress(int index, string key)
        {
            _index = index;
            _key = key;
        }
        
        public void CreateState(MaasProgressStateModel model)
        {
            // A missing key leaves both State and the stored thresholds unchanged.
            if (!model.TryGet(_key, out var state))
            {
                return;
            }
            
            // Thresholds are cast to int for the comparisons in GetProgressIndex.
            _progressions = state.CheckPointList.ConvertAll(x => (int)x);
            State = new ProgressiveState
            {
                id = _index,
                currentProgress = GetProgressIndex(Convert.ToInt32(state.Current)),
                progressiveSize = state.CheckPointList.Count,
                checkpoints = state.CheckPointList.Count <= 0 ? new List<ProgressiveCheckpoint> {new ProgressiveCheckpoint {value = "0"}} : state.CheckPointList.Select(c => new ProgressiveCheckpoint
                {
                    value = c.ToString(),
                }).ToList()
            };
        }
        
        public void UpdateState(MaasProgressUpdateModel model)
        {
            if (!model.TryGet(_key, out var state))
            {
                return;
            }
            // The update reads Total, whereas creation reads Current.
            State.currentProgress = GetProgressIndex(Convert.ToInt32(state.Total));
        }

        /// <summary>
        /// Returns the first index whose threshold is above progress, or the threshold count if
        /// none is. With thresholds [10, 20, 30]: 5 gives 0, 15 gives 1, 30 gives 3. This count is
        /// only meaningful when the thresholds ascend.
        /// </summary>
        private int GetProgressIndex(int progress)
        {
            for (var index = 0; index < _progressions.Count; index++)
            {
                if (progress < _progressions[index])
                {
                    return index;
                }
            }
            return _progressions.Count;
        }
    }
}
