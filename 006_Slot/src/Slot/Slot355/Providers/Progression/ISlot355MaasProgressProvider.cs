/*
 * Builds Slot355 progressive state lists from MAAS progress state and update models, alongside a
 * config holding a settable integer-to-string mapping.
 */
using System.Collections.Generic;

using TelmeRia.Shared.Maas.Model.Progress;

using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot355.Providers.Progressions
{
    public interface ISlot355MaasProgressProvider
    {
        List<ProgressiveState> CreateProgressiveState(MaasProgressStateModel model);

        List<ProgressiveState> UpdateProgressiveState(MaasProgressUpdateModel model);
    }

    public interface ISlot355MaasProgressProviderConfig
    {
        Dictionary<int, string> Mapping { get; set; }
    }
}
