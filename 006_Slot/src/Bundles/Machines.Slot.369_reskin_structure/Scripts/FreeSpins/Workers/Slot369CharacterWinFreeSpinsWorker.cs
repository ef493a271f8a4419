/*
 * Runs the character's free-spins win animation as a worker step.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Character;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers {
  public class Slot369CharacterWinFreeSpinsWorker : IWorker {
    private readonly Slot369CharcaterController _characterController;

    public Slot369CharacterWinFreeSpinsWorker(
      Slot369CharcaterController characterController
    ) {
      _characterController = characterController;
    }

    /// <summary>
    /// The controller's task is returned directly, so this step completes when the win animation
    /// does, and the worker's token is passed through unchanged.
    /// </summary>
    public Task DoWorkAsync(CancellationToken token) {
      return _characterController.WinAsync(token);
    }
  }
}
