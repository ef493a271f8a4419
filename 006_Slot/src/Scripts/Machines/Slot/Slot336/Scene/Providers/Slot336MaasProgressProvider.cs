/*
 * Turns server progress models into progressive states for three keyed progressions and keeps them
 * in one shared list. CreateProgressiveState adds a state for each key present in the state model.
 * UpdateProgressiveState only rewrites currentProgress on states that were already created, so
 * creation must come first. Both return that same list, and raw values are turned into step
 * indices by the threshold list.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Maas.Model.Progress;
using JetBrains.Annotations;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot336.Providers
{
    [UsedImplicitly]
    public class Slot336MaasProgressProvider : ISlot336MaasProgressProvider
    {
        #region Const

        public const string BlueFish = "blueFishProgression";
        public const string GreenFish = "greenFishProgression";
        public const string RedFish = "redFishProgression";

        #endregion

        #region Fields

        /// <summary>
        /// Entries are only appended, never cleared, so each create call adds another entry per key
        /// found, and TryGetState returns the first entry with a matching id.
        /// </summary>
        private List<ProgressiveState> _progressiveStates = new List<ProgressiveState>();
        
        /// <summary>
        /// Maps each key to the id stored on its state; these keys are the only ones read from
        /// either model.
        /// </summary>
        private readonly Dictionary<string, int> _progressMapDictionary = new Dictionary<string, int>
        {
            { GreenFish, 0 },
            { RedFish, 1 },
            { BlueFish, 2 },
        };

        /// <summary>
        /// Ascending bounds: a value below 3 is step 0, and a value of 25 or more is step 5.
        /// </summary>
        private readonly List<int> _progressions = new List<int>
        {
            3, 8, 15, 24, 25
        };

        #endregion

        #region Methods

        public List<ProgressiveState> CreateProgressiveState(MaasProgressStateModel model)
        {
            _progressMapDictionary.Keys.ForEach(key =>
            {
                TryCreateProgress(model, key);
            });
            
            return _progressiveStates;
        }

        public List<ProgressiveState> UpdateProgressiveState(MaasProgressUpdateModel model)
        {
            _progressMapDictionary.Keys.ForEach(key =>
            {
                TryUpdateProgress(model, key, (u, p) =>
                {
                    p.currentProgress = GetProgressIndex((int) u.Total);
                });
            });

            return _progressiveStates;
        }

        private void TryCreateProgress(MaasProgressStateModel model, string key)
        {
            if (model.TryGet(key, out var modelState))
            {
                // An empty checkpoint list still yields a single "0" checkpoint, while
                // progressiveSize stays 0.
                _progressiveStates.Add(new ProgressiveState
                {
                    id = _progressMapDictionary[key],
                    currentProgress = GetProgressIndex(System.Convert.ToInt32(modelState.Current)),
                    progressiveSize = modelState.CheckPointList.Count,
                    checkpoints = modelState.CheckPointList.Count > 0
                        ? modelState.CheckPointList.Select(c => new ProgressiveCheckpoint
                        {
                            value = c.ToString(),
                        }).ToList()
                        : new List<ProgressiveCheckpoint>{ new ProgressiveCheckpoint{value = "0"} }
                });
            }
        }

        private void TryUpdateProgress(MaasProgressUpdateModel model, string progressId, System.Action<MaasProgressUpdateItem, ProgressiveState> updateAction)
        {
            // Does nothing unless the update model has the key and a state was created for it
            // earlier.
            if (model.TryGet(progressId, out var modelState) && TryGetState(progressId, out var state))
            {
                updateAction.Invoke(modelState, state);
            }
        }

        private bool TryGetState(string id, out ProgressiveState state)
        {
            state = _progressiveStates.FirstOrDefault(s => s.id == _progressMapDictionary[id]);
            return state != null;
        }

        /// <summary>
        /// Returns the index of the first bound above progress. For example, 10 is not below 3 or 8
        /// but is below 15, which gives 2; 30 passes every bound and gives the count, 5.
        /// </summary>
        private int GetProgressIndex(int progress)
        {
            for (var i = 0; i < _progressions.Count; i++)
            {
                if (progress < _progressions[i])
                {
                    return i;
                }
            }

            return _progressions.Count;
        }
        
        #endregion
    }
}
