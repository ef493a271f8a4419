/*
 * Converts a Slot367 scatter icons DTO into the scatter values model.
 */
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Model;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    public interface ISlot367ScatValuesProvider
    {
        Slot367ScatValues Convert(Slot367ScatIconsDto dto);
    }
}
