/*
 * Applies the green bonus mechanic. The state controller is first updated with green-specific
 * data, then the green intro animation plays over the board items, with the token passed through.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot384.Bonus.Controllers;
using TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.GameMechanics
{
    public class Slot384GreenGameMechanic : ISlot384GameMechanic
    {
        private readonly Slot384BonusGameDataProvider _dataProvider;

        public Slot384GreenGameMechanic(Slot384BonusGameDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }

        public Features.BowlMilestones.Data.Slot384BowlColor Color { get; } = Features.BowlMilestones.Data.Slot384BowlColor.Green;

        public Task ApplyMechanicAsync(Slot384BonusStateController stateController,
            Slot384BonusUiController uiController, CancellationToken token)
        {
            // The data update comes first, so the animation receives BoardItems as they stand
            // after the green data is applied.
            stateController.UpdateData(_dataProvider.GetDataForMechanic(Color));
            return uiController.PlayGreenIntroAnimation(stateController.BoardItems, token);
        }
    }
}
