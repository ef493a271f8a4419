/*
 * Awaits the move controller twice: first icon preparation, then the move into the respins field.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>The base game's snow houses rise into the respins field.</summary>
    public class Slot278MoveIconsToRespinsWorker : IWorker
    {
        private readonly Slot278IconsMoveController _controller;

        public Slot278MoveIconsToRespinsWorker(Slot278IconsMoveController controller)
        {
            _controller = controller;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Preparation is awaited in full before the move begins; both steps share the token.
            await _controller.PrepareIconsForMovingAsync(token);
            await _controller.MoveIconsAsync(token);
        }
    }
}
