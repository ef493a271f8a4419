/*
 * Payload the reSpin route returns: game field, frame info, next route, and free-spin counters and
 * mode. It has no win or balance fields.
 */
#nullable disable
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.ReSpins
{
    public class Slot369MaasReSpinResponse
    {
        public GameField gameField;
        public Slot369FrameDto frames;
        public NextRouteModel route;
        public FreeSpinsDto freeSpins;
        public Slot369FreeSpinsModeIdDto freeSpinMode;
    }
}
