/*
 * Builds progressive state lists from jackpot DTOs and a progress state, and rebuilds them from a
 * spin's progress update.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Model.Progress;
using Slots.Common.API.Model.Jackpot;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.VellaTix.Services
{
    public interface IVellaTixProgressProvider
    {
        List<ProgressiveState> CreateProgressiveState(IList<JackpotItemMaasDto> jackpots, MaasProgressStateModel state);
        List<ProgressiveState> UpdateBySpinData(MaasProgressUpdateModel progressUpdateModel);
    }
}
