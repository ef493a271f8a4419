/*
 * Handles one kind of wheel sector. Type() returns a string tag, and Handle processes the minigame
 * response with a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;

namespace TelmeRia.Slot.Slot.Slot369.Wheel.SectorHandlers
{
    public interface ISlot369WheelSectorHandler
    {
        public string Type();
        public Task Handle(Slot369MaasMinigameResponse response, CancellationToken token);
    }
}
