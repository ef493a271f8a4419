/*
 * Builds lists of progressive states, either created from a full progress state model or updated
 * from a progress update model.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Model.Progress;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot377.Providers.Progressions
{
    public interface ISlot377MaasProgressProvider
    {
        public List<ProgressiveState> CreateProgressiveState(MaasProgressStateModel model);
        public List<ProgressiveState> UpdateProgressiveState(MaasProgressUpdateModel model);
    }
}
