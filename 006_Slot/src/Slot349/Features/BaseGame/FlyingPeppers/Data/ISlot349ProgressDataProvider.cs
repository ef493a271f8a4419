/*
 * Declares a provider that returns the slot 349 progress DTO.
 */
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Data;

public interface ISlot349ProgressDataProvider
{
    Slot349ProgressDto GetData();
}
