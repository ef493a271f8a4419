/*
 * Creates a start-of-free-spins popup through the slot UI control factory, sets the current
 * free-spins count from the DTO and lets the subclass choose its visual state, then shows it
 * modally on the current stage. Initialization uses the stage cancellation token and ignores
 * cancellation, leaving Popup null so OnStart shows nothing. The controller completes after the
 * modal show finishes and disposes the popup on disposal.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using JetBrains.Annotations;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base
{
    [Obsolete("Dont use in new machines, its only for backward compatibility to old structure. Use SeparatePopups structure instead")]
    public abstract class MultipleStatesFreeSpinsStartPopupControllerBase : ControllerWithResultBase
    {
        protected readonly ISlotUiControlFactory _slotUiControlFactory;
        protected readonly StartFreeSpinsPopupDto StartFreeSpinDto;
        private readonly IStageHolder _stageHolder;

        /// <summary>
        /// Null until creation succeeds, and still null if initialization was cancelled.
        /// </summary>
        [CanBeNull] protected StartFreeSpinsPopup Popup;

        protected MultipleStatesFreeSpinsStartPopupControllerBase(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, StartFreeSpinsPopupDto startFreeSpinDto)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            StartFreeSpinDto = startFreeSpinDto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                // Goes through the virtual factory method, so subclasses can supply a derived
                // popup type.
                Popup = await CreateStartFreeSpinsPopupAsync(token);
                // The count is set before SetPopupShowState, so the subclass state hook works on a
                // popup that already shows its count.
                Popup.SetFreeSpinsCount(StartFreeSpinDto.CurrentFreeSpinsCount);
                SetPopupShowState();
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }

        /// <summary>
        /// Called only after Popup has been assigned and given its count, so implementations can
        /// use Popup as non-null.
        /// </summary>
        protected abstract void SetPopupShowState();

        /// <summary>
        /// Default creates the base StartFreeSpinsPopup type through the slot UI control factory
        /// with the given token.
        /// </summary>
        protected virtual Task<StartFreeSpinsPopup> CreateStartFreeSpinsPopupAsync(CancellationToken token)
        {
            return _slotUiControlFactory.CreateAndInitializeAsync<StartFreeSpinsPopup>(token);
        }

        protected override async void OnStart()
        {
            if (Popup is null)
                return;

            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(Popup, stage.StageCancellationToken);

            // Reached only after the modal show task finishes.
            Complete(Unit.Nothing);
        }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            // Null-conditional because creation may have been cancelled.
            Popup?.Dispose();
        }
    }
}
