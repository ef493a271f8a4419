/*
 * Converts a Slot367 boost icons DTO into a list of boost icon models for respin providers.
 */
using System.Collections.Generic;

using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin.Boost;
using TelmeRia.Slot.Slot.Slot367.Model;

using Monosyne;

namespace TelmeRia.Slot.Slot.Slot367.Providers.Respins
{
    public interface ISlot367BoostIconsConverter
    {
        List<Slot367BoostIconModel> Convert(
            Slot367BoostIconsDto boostIconDto
        );
    }
}
