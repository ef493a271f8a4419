/*
 * Declares conversion of server progress models into lists of progressive state, one for the
 * initial state model and one for update models.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Model.Progress;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot336.Providers;

public interface ISlot336MaasProgressProvider
{
    List<ProgressiveState> CreateProgressiveState(MaasProgressStateModel model);
    List<ProgressiveState> UpdateProgressiveState(MaasProgressUpdateModel model);
}
