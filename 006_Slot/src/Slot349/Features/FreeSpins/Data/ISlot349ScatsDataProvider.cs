/*
 * Declares access to scat accumulations for scatter values and for re-spin initial values.
 */
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Data;

public interface ISlot349ScatsDataProvider
{
    Slot349ScatsAccumulations ScatterValues();
    Slot349ScatsAccumulations ReSpinsInitialValues();
}
