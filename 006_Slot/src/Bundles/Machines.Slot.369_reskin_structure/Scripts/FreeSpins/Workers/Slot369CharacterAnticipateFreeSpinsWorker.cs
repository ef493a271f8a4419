/*
 * Starts the character's free-spins anticipation when either the frames condition or the overpay
 * frames condition holds. The work is synchronous.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot369.StateMachine;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Character;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers {
  public class Slot369CharacterAnticipateFreeSpinsWorker : IWorker {
    private Slot369CharcaterController _characterController;

    private ICondition _hasAnyFrames;
    private ICondition _hasAnyOverpayFrames;

    public Slot369CharacterAnticipateFreeSpinsWorker(
      Slot369CharcaterController characterController,
      IConditionProvider conditionProvider
    ) {
      _characterController = characterController;
      // Both conditions are looked up once, at construction, and are evaluated again on every
      // DoWorkAsync call.
      _hasAnyFrames = conditionProvider.GetCondition<ICondition>(Slot369ConditionConstants.HAS_ANY_FRAMES);
      _hasAnyOverpayFrames = conditionProvider.GetCondition<ICondition>(Slot369ConditionConstants.HAS_ANY_OVERPAY_FRAMES);
    }

    /// <summary>
    /// Both branches make the same call, so the result is a logical OR. The overpay condition is
    /// checked only when the first one fails, and the animation starts at most once per call.
    /// </summary>
    public Task DoWorkAsync(CancellationToken token) {
      if (_hasAnyFrames.IsSatisfied()) {
        _characterController.AnticipateFreeSpins();
      }

      else if (_hasAnyOverpayFrames.IsSatisfied()) {
        _characterController.AnticipateFreeSpins();
      }

      return Task.CompletedTask;
    }
  }
}
