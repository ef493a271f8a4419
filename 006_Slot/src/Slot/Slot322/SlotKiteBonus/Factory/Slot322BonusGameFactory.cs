/*
 * Creates the kite bonus UI screen asynchronously through the UI control factory and returns it as
 * ISlot322KiteBonusUi.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using TelmeRia.Shared;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Ui;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Factory
{
    [Obsolete]
    public class Slot322BonusGameFactory
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        public Slot322BonusGameFactory(ISlotUiControlFactory uiControlFactory)
        {
            _uiControlFactory = uiControlFactory;
        }
        public async Task<ISlot322KiteBonusUi> CreateBonusGameUiAsync(CancellationToken token)
        {
            // Stops before loading starts if the token is already canceled.
            token.ThrowIfCancellationRequested();

            var bonusGameUiScreen = await _uiControlFactory
                .CreateAndInitializeAsync<Slot322BonusUiScreenUiControl>(token);
            // A null screen is turned into a cancellation, so callers get either a screen or an
            // exception.
            bonusGameUiScreen.ThrowCanceledIfNull();

            return bonusGameUiScreen;
        }
    }
}
