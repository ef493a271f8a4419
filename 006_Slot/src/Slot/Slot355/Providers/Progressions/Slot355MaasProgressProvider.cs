/*
 * Keeps one Slot355MassCoilProgress tracker per configured index/key pair, built once in the
 * constructor. Create and update calls forward the model to every tracker and return their states
 * in tracker order; the trackers persist between calls.
 */
using TelmeRia.Shared.Maas.Model.Progress;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot355.Providers.Progressions
{
    public class Slot355MaasProgressProvider : ISlot355MaasProgressProvider
    {
        private readonly List<Slot355MassCoilProgress> _progressions;

        public Slot355MaasProgressProvider(ISlot355MaasProgressProviderConfig config)
        {
            // Tracker order follows the dictionary's enumeration order, which is the order of the
            // returned state lists.
            _progressions = config.Mapping.Select(x => new Slot355MassCoilProgress(x.Key, x.Value)).ToList();
        }

        public List<ProgressiveState> CreateProgressiveState(MaasProgressStateModel model)
        {
            // Trackers whose key is absent from the model keep their previous state.
            _progressions.ForEach(entry => entry.CreateState(model));
            return _progressions.Select(x => x.State).ToList();
        }

        public List<ProgressiveState> UpdateProgressiveState(MaasProgressUpdateModel model)
        {
            _progressions.ForEach(entry => entry.UpdateState(model));
            return _progressions.Select(x => x.State).ToList();
        }
    }

    public class Slot355MaasProgressProviderConfig : ISlot355MaasProgressProviderConfig
    {
        /// <summary>
        /// By default, progression id 0 reads the "regularFsProgression" entry and id 1 reads
        /// "specialFsProgression".
        /// </summary>
        public Dictionary<int, string> Mapping { get; set; } = new Dictionary<int, string>
        {
            { 0, "regularFsProgression" },
            { 1, "specialFsProgression" },
        };
    }
}
