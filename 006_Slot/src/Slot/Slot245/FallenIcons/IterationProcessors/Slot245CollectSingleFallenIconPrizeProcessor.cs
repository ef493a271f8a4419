/*
 * For each icon removed in an iteration, looks up the prize type the config gives its drawable
 * index, picks the prize processor for that type and runs it on the icon at that grid point. Icons
 * are handled one at a time in list order. Before processing, the icon's own prize type is checked
 * against the config. On a mismatch an error popup is shown and the run is aborted by
 * cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.Components.FallenIcons;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons.IterationProcessors
{
    public class Slot245CollectSingleFallenIconPrizeProcessor : ISlot245FallenIconsIterationProcessor
    {
        private readonly ISlot245FallenIconsConfig _config;
        private readonly IFallenIconPrizeProcessorProvider _prizeProcessorProvider;
        private readonly IIconMovementController _movementController;
        private readonly IMachineOpenPopupManager _popupManager;

        public Slot245CollectSingleFallenIconPrizeProcessor(
            ISlot245FallenIconsConfig config,
            IFallenIconPrizeProcessorProvider prizeProcessorProvider,
            IIconMovementController movementController,
            IMachineOpenPopupManager popupManager)
        {
            _config = config;
            _prizeProcessorProvider = prizeProcessorProvider;
            _movementController = movementController;
            _popupManager = popupManager;
        }

        public async Task ProcessAsync(Slot245FallenIconsItemModel iteration, CancellationToken token)
        {
            foreach (var remove in iteration.FallenIcons.RemovedIcons)
            {
                var iconPrize = _config.GetIconPrizeType(remove.DrawableIndex);
                var iconProcessor = _prizeProcessorProvider.GetProcessor(iconPrize);
                var icon = (IFallenIcon) _movementController.GetIcon(remove.AsPoint());

                await VerifyIconPrizeAsync(iconPrize, icon);
                token.ThrowIfCancellationRequested();

                await iconProcessor.ProcessAsync(icon, token);
                token.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Returns at once when the types agree. Otherwise it awaits the popup with no cancellation
        /// token, so the popup is not cut short. It then throws OperationCanceledException, which
        /// the outer fallen-icons processor catches, so the remaining icons and iterations are
        /// skipped.
        /// </summary>
        private async Task VerifyIconPrizeAsync(int prizeType, IFallenIcon existingIcon)
        {
            if (prizeType == existingIcon.PrizeType)
            {
                return;
            }
            
            await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>
            (
                Unit.Nothing,
                CancellationToken.None,
                BlockingActionCommandType.SlotSomethingWentWrongPopupController
            );

            throw new OperationCanceledException();
        }
    }
}
