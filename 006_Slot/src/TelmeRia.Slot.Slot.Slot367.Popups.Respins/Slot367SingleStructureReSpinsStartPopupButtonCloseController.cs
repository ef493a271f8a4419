/*
 * Runs the Slot367 respins start popup. Initialization reads the respin mode from the current spin
 * response and uses it to choose which popup object to create. Opening then shows the popup and
 * waits until it goes idle or its start button is pressed, whichever comes first, and then hides
 * it. Both steps swallow cancellation from the stage token. Closing runs in a finally block, so
 * the popup is closed even when the wait is cancelled. The start-button override does nothing,
 * because the button press is already awaited inside the opening step.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Popups.ReSpins;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot367.Popups.Respins
{
    public class Slot367SingleStructureReSpinsStartPopupButtonCloseController
        : SingleStructureReSpinsStartPopupControllerBase<Slot367StartReSpinsPopup>
    {
        /// <summary>
        /// These names are passed to the factory when the popup is created. The popup type's
        /// resource path holds a {0} placeholder for the name.
        /// </summary>
        private const string StartRed = "start_red";
        private const string StartWhite = "start_white";
        private const string StartRedAndWhite = "start";

        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;

        public Slot367SingleStructureReSpinsStartPopupButtonCloseController(
            ISlotUiControlFactory slotUiControlFactory,
            StartReSpinPopupDto startReSpinPopupDto,
            IStageHolder stageHolder,
            IResponseProvider<Slot367MaasSpinModel> responseProvider)
            : base(slotUiControlFactory,
                   startReSpinPopupDto,
                   stageHolder)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _responseProvider = responseProvider;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                // RespinMode is read at initialization time, so the response provider must already
                // hold the spin that triggered the respins when this runs.
                Popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot367StartReSpinsPopup>(token, GetStartObjectByRespinMode(_responseProvider.Current.RespinMode));
    
                InitializePopup(Popup);
            }
            catch (OperationCanceledException)
            {
            }

        }

        protected override async Task OnPopupOpenedAsync(CancellationToken token)
        {
            try
            {
                await Popup.ShowAsync(token);

                // The wait ends on whichever comes first: the popup's idle task or a
                // StartButtonPressed event. This lets the player close the popup early with the
                // button.
                await Task.WhenAny(
                    Popup.IdleAsync(token),
                    TaskUtils.FromEvent(e => Popup.StartButtonPressed += e,
                                        e => Popup.StartButtonPressed -= e,
                                        token));
                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // This also runs after a cancellation, so a cancelled stage still closes the
                // popup.
                Popup.Close();
            }
        }

        protected override Task OnStartButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }

        private string GetStartObjectByRespinMode(
            Slot367RespinMode currentReSpinMode)
        {
            // For example, LeftLion gives "start_red" and BothLions gives "start". None and any
            // other mode fall back to the red object.
            switch (currentReSpinMode)
            {
                case Slot367RespinMode.LeftLion:
                    return StartRed;
                case Slot367RespinMode.RightLion:
                    return StartWhite;
                case Slot367RespinMode.BothLions:
                    return StartRedAndWhite;
                default:
                    return StartRed;
            }
        }
    }
}

namespace TelmeRia.Slot.Slot.Slot367.Popups.Respins
{
    /// <summary>
    /// The {0} in the path is filled by the object name that the controller above passes when it
    /// creates this popup.
    /// </summary>
    [DynamicSlotResource("slot/popups/re_spins/{0}.object")]
    public class Slot367StartReSpinsPopup : StartReSpinsPopup
    {
        public Slot367StartReSpinsPopup(Monosyne.Scene.V3.ContainerNode node) : base(node)
        {
        }
    }
}
