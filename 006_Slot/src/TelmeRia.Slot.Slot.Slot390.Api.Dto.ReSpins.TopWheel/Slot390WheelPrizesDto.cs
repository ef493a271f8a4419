/*
 * Wheel prize list sent in the re-spin response's WheelPrizes field.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins.TopWheel {

    public class Slot390WheelPrizesDto {
        public List<Slot390PrizeDto> WheelPrizes;
    }
}
