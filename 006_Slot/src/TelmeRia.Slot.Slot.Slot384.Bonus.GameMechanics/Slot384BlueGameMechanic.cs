/*
 * Applies the blue bonus mechanic. It leaves the state data as it is and only runs the UI
 * controller's light show against the current state, returning that task to be awaited.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot384.Bonus.Controllers;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.GameMechanics
{
    public class Slot384BlueGameMechanic : ISlot384GameMechanic
    {
        public Features.BowlMilestones.Data.Slot384BowlColor Color { get; } = Features.BowlMilestones.Data.Slot384BowlColor.Blue;

        public Task ApplyMechanicAsync(Slot384BonusStateController stateController,
            Slot384BonusUiController uiController, CancellationToken token)
        {
            return uiController.LightShowAsync(stateController, token);
        }
    }
}
