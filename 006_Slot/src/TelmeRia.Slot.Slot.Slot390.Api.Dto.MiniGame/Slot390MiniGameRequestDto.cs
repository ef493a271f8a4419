/*
 * Request body for miniGame; choice holds the selection text set in the DTO configuration.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame
{
    public class Slot390MiniGameRequestDto : IGuidRequestDto
    {
        public string choice { get; set; }
        public string RequestGuid { get; set; }
    }
}
