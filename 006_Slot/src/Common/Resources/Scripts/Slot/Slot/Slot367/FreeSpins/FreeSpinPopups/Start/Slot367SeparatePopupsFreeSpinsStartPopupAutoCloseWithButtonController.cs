/*
 * Runs the free spins start popup until its idle time ends or the player presses start, whichever
 * comes first, and then hides and closes it. The multiplier is posted to the popup during
 * initialization. Slot367StartFreeSpinsPopup adds that multiplier display to the shared start
 * popup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Core.Utils;
using Slots.Common.Utils;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot367.FreeSpins.StartFreeSpins
{
    internal class Slot367SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonController : SeparatePopupsFreeSpinsTriggerPopupControllerBase<Slot367StartFreeSpinsPopup>
    {
        private readonly Slot357FreeSpinsMultiplierProvider _multiplierProvider;

        public Slot367SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonController(
            ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto,
            Slot357FreeSpinsMultiplierProvider multiplierProvider) : base(controlFactory, stageHolder, startFreeSpinDto)
        {
            _multiplierProvider = multiplierProvider;
        }

        protected override void InitializePopup(Slot367StartFreeSpinsPopup popup)
        {
            popup.SetMultiplier(_multiplierProvider.GetMultiplier());

            base.InitializePopup(popup);
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                await Popup.ShowAsync(token);
                // Task.WhenAny finishes as soon as either the idle wait or the StartButtonPressed
                // event completes. It does not rethrow a failure or cancellation of the task that
                // finished.
                await Task.WhenAny(Popup.IdleAsync(token), TaskUtils.FromEvent(e => Popup.StartButtonPressed += e,
                        e => Popup.StartButtonPressed -= e,
                        token));

                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Runs on every exit path, including a swallowed cancellation, so the popup is
                // closed in each case.
                Popup.Close();
            }
        }

        /// <summary>
        /// The start button is already handled inside PopupOpenedAsync, so nothing more is done
        /// here.
        /// </summary>
        protected override Task StartButtonPressedAsync(CancellationToken token) => Task.CompletedTask;
    }

    public class Slot367StartFreeSpinsPopup : StartFreeSpinsPopup
    {
        private const string MultiplierState = "x{0}";
        private const string MultiplierId = "multiplier";

        public Slot367StartFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }

        public void SetMultiplier(int multiplier)
        {
            // Formats the multiplier into a state name, for example 2 gives "x2", and posts it to
            // the multiplier node without awaiting.
            _sceneObject.FindById<ControlNode>(MultiplierId).PostStateMachineEventAsync(string.Format(MultiplierState, multiplier));
        }
    }
}
