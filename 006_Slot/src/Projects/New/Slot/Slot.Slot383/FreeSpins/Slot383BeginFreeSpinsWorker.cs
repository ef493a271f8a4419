/*
 * Starts a free-spins round. It switches the scene to the free-spins background, then fills the
 * repeated-prize text from the bonus-end data kept in shared storage under the "BonusEndData" tag,
 * or from the default model when that tag is absent. It then awaits the free-spin start popup, and
 * only after that the repeated-prize win animation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.SharedServices;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins
{
    public class Slot383BeginFreeSpinsWorker : IWorker
    {
        public Slot383BeginFreeSpinsWorker(
            IFreeSpinStartPopupController freeSpinStartPopupController,
            ISlotSharedDataStorage sharedDataStorage,
            Slot383RepeatedPrizeController repeatedPrizeController,
            ISlotSwitcherController slotSwitcherController)
        {
            _freeSpinStartPopupController = freeSpinStartPopupController;
            _sharedDataStorage = sharedDataStorage;
            _repeatedPrizeController = repeatedPrizeController;
            _slotSwitcherController = slotSwitcherController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _slotSwitcherController.SwitchToFreeSpins();

            // Without the tag, Default supplies a RepeatedPrizeValue of zero, which leads to an
            // empty prize text below.
            var afterBonusModel = _sharedDataStorage.ContainsTag("BonusEndData")
                ? _sharedDataStorage.Get<Slot383AfterBonusModel>("BonusEndData")
                : Slot383AfterBonusModel.Default;


            // A zero prize clears the text instead of showing a number; any nonzero value is
            // formatted with ToCommaSeparatedString.
            _repeatedPrizeController.SetPrize(afterBonusModel.RepeatedPrizeValue == 0
                ? string.Empty
                : afterBonusModel.RepeatedPrizeValue.ToCommaSeparatedString());

            // Awaited in order, so the win animation starts only after the popup task completes;
            // both calls share the same token.
            await _freeSpinStartPopupController.ShowPopupAsync(token);
            await _repeatedPrizeController.WinAsync(token);
        }

        private readonly IFreeSpinStartPopupController _freeSpinStartPopupController;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly Slot383RepeatedPrizeController _repeatedPrizeController;
        private readonly ISlotSwitcherController _slotSwitcherController;
    }
}
