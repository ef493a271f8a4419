/*
 * Holds one progression tracker, created with 0 and "bowlProgression". Each call either builds the
 * tracker's state from start-game data or updates it from spin data, then returns that state as a
 * one-element list. The tracker lives in this instance, so create and update calls on the same
 * instance act on the same object.
 */
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot377.Providers.Progressions
{
    public class Slot377MaasProgressProvider : ISlot377MaasProgressProvider
    {
        private readonly List<Slot355MassCoilProgress> _progressions;

        public Slot377MaasProgressProvider()
        {
            _progressions = new List<Slot355MassCoilProgress> { new(0, "bowlProgression") };
        }

        /// <summary>
        /// Called by the start-game response provider; the returned list follows the order of
        /// _progressions.
        /// </summary>
        public List<ProgressiveState> CreateProgressiveState(MaasProgressStateModel model)
        {
            _progressions.ForEach(entry => entry.CreateState(model));

            return _progressions.Select(x => x.State).ToList();
        }

        /// <summary>
        /// Called by the spin response provider when a spin carries a progress update.
        /// </summary>
        public List<ProgressiveState> UpdateProgressiveState(MaasProgressUpdateModel model)
        {
            _progressions.ForEach(entry => entry.UpdateState(model));

            return _progressions.Select(x => x.State).ToList();
        }
    }
}
