/*
 * Builds and refreshes the progressive-state list sent to the client. CreateProgressiveState turns
 * each jackpot into a state, adds hat, superBonus and freeSpinWilds states when the progress model
 * has them, and keeps the list in _states. UpdateBySpinData then edits that same list in place
 * from a spin's progress updates. It therefore needs CreateProgressiveState to have run first, and
 * callers that hold the earlier list see the changes. Named progressions are matched to their
 * states through the ids in _progressMapDictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Maas.Model.Progress;
using Slots.Common.API.Model.Jackpot;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.VellaTix.Services
{
    public class VellaTixProgressProvider : IVellaTixProgressProvider
    {
        /// <summary>
        /// Replaced on each CreateProgressiveState call and changed in place by UpdateBySpinData;
        /// it is null until the first create.
        /// </summary>
        private List<ProgressiveState> _states;

        /// <summary>
        /// Client-side ids for the three named progressions. TryGetState indexes this map, so it
        /// accepts only these three keys.
        /// </summary>
        private readonly Dictionary<string, int> _progressMapDictionary = new Dictionary<string, int>
        {
            {Hat, 0},
            {SuperBonus, 11},
            {FreeSpinWilds, 12},
        };

        public const string Hat = "hat";
        public const string SuperBonus = "superBonus";
        public const string FreeSpinWilds = "freeSpinWilds";

        public List<ProgressiveState> CreateProgressiveState(
            IList<JackpotItemMaasDto> jackpots,
            MaasProgressStateModel progressState)
        {
            _states = jackpots.Select(ConvertToState).ToList();

            if (progressState.TryGet(Hat, out var hat))
            {
                // Hat progress counts checkpoints: current is how many have been passed, and size
                // is how many exist.
                _states.Add(new ProgressiveState
                {
                    id = _progressMapDictionary[Hat],
                    currentProgress = hat.PassedCheckPoints.Count,
                    progressiveSize = hat.CheckPointList.Count,
                    checkpoints = hat.CheckPointList.Select(c => new ProgressiveCheckpoint
                    {
                        value = c.ToString()
                    }).ToList()
                });
            }

            if (progressState.TryGet(SuperBonus, out var superBonus))
            {
                // superBonus takes current and size directly from the model's Current and Size,
                // converted to int.
                _states.Add(new ProgressiveState
                {
                    id = _progressMapDictionary[SuperBonus],
                    currentProgress = Convert.ToInt32(superBonus.Current),
                    progressiveSize = Convert.ToInt32(superBonus.Size),
                    checkpoints = superBonus.CheckPointList.Select(c => new ProgressiveCheckpoint
                    {
                        value = c.ToString()
                    }).ToList()
                });
            }

            if (progressState.TryGet(FreeSpinWilds, out var freeSpinWild))
            {
                // Unlike superBonus, the size here is the checkpoint count, not the model's Size.
                _states.Add(new ProgressiveState
                {
                    id = _progressMapDictionary[FreeSpinWilds],
                    currentProgress = Convert.ToInt32(freeSpinWild.Current),
                    progressiveSize = Convert.ToInt32(freeSpinWild.CheckPointList.Count),
                    checkpoints = freeSpinWild.CheckPointList.Select(c => new ProgressiveCheckpoint
                    {
                        value = c.ToString()
                    }).ToList()
                });
            }

            return _states;
        }

        public List<ProgressiveState> UpdateBySpinData(MaasProgressUpdateModel progressUpdateModel)
        {
            // Each update runs only if the spin carries that progression and a matching state
            // exists. Hat takes the total checkpoint count, while the other two take the running
            // Total.
            TryUpdate(progressUpdateModel, Hat, (u, p) => p.currentProgress = u.CheckPointsTotal.Count);
            TryUpdate(progressUpdateModel, SuperBonus, (u, p) => p.currentProgress = Convert.ToInt32(u.Total));
            TryUpdate(progressUpdateModel, FreeSpinWilds, (u, p) => p.currentProgress = Convert.ToInt32(u.Total));
            // Only states from ConvertToState carry that winType, so the update empties jackpot
            // checkpoints. The checkpoints of the named progressions have no winType, so they are
            // kept.
            _states.ForEach(s =>
            {
                if(s.checkpoints != null)
                {
                    // состояние прогресса отправлялось в ответе в виде checkpoints = [{winType = "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE", value = 0}]
                    // и для бонусов моргал прогресс в полоске, потому что среди событий бакенда в прогресс стейтах это не предусмотрено. из-за этого
                    // приходится удалять чекпоинт в лист событий
                    if (s.checkpoints.Any(c => c.winType == "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE"))
                        s.checkpoints = new List<ProgressiveCheckpoint>();
                }
            });
            
            
            return _states;
        }

        private ProgressiveState ConvertToState(JackpotItemMaasDto jpItem)
        {
            // Jackpot ids are shifted by 2, so JackpotId 1 becomes state id 3. The single
            // checkpoint holds the multiplier as text.
            return new ProgressiveState
            {
                id = jpItem.JackpotId + 2,
                checkpoints = new List<ProgressiveCheckpoint>
                {
                    new ProgressiveCheckpoint
                    {
                        value = jpItem.Multiplier.ToString(),
                        winType = "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE"
                    }
                }
            };
        }

        private void TryUpdate(MaasProgressUpdateModel updateModel, string progressId, Action<MaasProgressUpdateItem, ProgressiveState> updateAction)
        {
            if (updateModel.TryGet(progressId, out var update) && TryGetState(progressId, out var state))
            {
                updateAction.Invoke(update, state);
            }
        }

        private void TryUpdate(MaasProgressStateModel stateModel, string progressId, Action<MaasProgressStateItem, ProgressiveState> updateAction)
        {
            if (stateModel.TryGet(progressId, out var update) && TryGetState(progressId, out var state))
            {
                updateAction.Invoke(update, state);
            }
        }

        private bool TryGetState(string id, out ProgressiveState state)
        {
            // Returns the first state with the mapped id, so if two states share an id, the
            // earlier one wins.
            var found = _states.FirstOrDefault(s => s.id == _progressMapDictionary[id]);
            if (found != null)
            {
                state = found;
                return true;
            }
            state = null;
            return false;
        }
    }
}
