/*
 * Request body for "spin": the bet amount, filled from GameFeatureManager.FeatureValue, and an
 * automatic GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot332.Api.Dto
{
    public class Slot332SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}
