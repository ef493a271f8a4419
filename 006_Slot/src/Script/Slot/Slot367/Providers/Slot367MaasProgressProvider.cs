/*
 * Holds two progress trackers, indexes 0 and 1 for the left and right bowl, created once and
 * reused for every call. Both methods first push the incoming model into each tracker, then read
 * every tracker's State in list order, so the left bowl always comes first.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot367.Providers
{
    
    public class Slot367MaasProgressProvider : ISlot367MaasProgressProvider
    {
        /// <summary>
        /// Shared state: every create or update call changes these same trackers.
        /// </summary>
        private readonly List<Slot355MassCoilProgress> _progressions;

        public Slot367MaasProgressProvider()
        {
            _progressions = new List<Slot355MassCoilProgress>()
            {
                new Slot355MassCoilProgress(0, "leftBowl"),
                new Slot355MassCoilProgress(1, "rightBowl"),
            };
        }
        
        public List<ProgressiveState> CreateProgressiveState(MaasProgressStateModel model)
        {
            // States are collected only after all trackers have taken the model.
            _progressions.ForEach((entry) => entry.CreateState(model));
            return _progressions.Select((x) => x.State).ToList<ProgressiveState>();
        }

        public List<ProgressiveState> UpdateProgressiveState(MaasProgressUpdateModel model)
        {
            _progressions.ForEach((entry) => entry.UpdateState(model));
            return _progressions.Select((x) => x.State).ToList<ProgressiveState>();
        }
    }
}
