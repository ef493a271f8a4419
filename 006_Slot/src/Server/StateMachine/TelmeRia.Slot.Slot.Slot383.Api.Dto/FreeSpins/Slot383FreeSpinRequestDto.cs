/*
 * Free-spin request body that carries only the request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.FreeSpins;

public class Slot383FreeSpinRequestDto : IGuidRequestDto
{
    public string RequestGuid { get; set; }
}
