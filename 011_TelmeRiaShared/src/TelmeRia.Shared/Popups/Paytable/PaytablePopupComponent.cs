using System;
using Monosyne.Threading;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Events.PaytableEvents;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.Paytable
{
    /// <summary>
    /// Opens the paytable popup (through a new PaytablePopupController) when the footer's paytable button is pressed;
    /// tells the machine that the paytable is opened and, once the popup is closed, that it is closed. The press comes on
    /// a worker thread (SendMessageAsync); the popup is shown on the game thread, where the engine changes the scenes.
    /// </summary>
    public class PaytablePopupComponent : ListenerSlotComponent, IListener<PaytablePressed>
    {
        private readonly Func<PaytablePopupController> _controllerFactory;
        private readonly IStageHolder _stageHolder;

        public PaytablePopupComponent(Func<PaytablePopupController> controllerFactory, IStageHolder stageHolder)
        {
            _controllerFactory = controllerFactory;
            _stageHolder = stageHolder;
        }

        public async void Handle(PaytablePressed message)
        {
            await SwitchContext.To(MachineEnvironment.SlotsGame.Platform.GameThreadEnvironment);
            MachineEnvironment.EventAggregator.SendMessage<PaytableIsOpened>();
            try
            {
                using (var controller = _controllerFactory())
                {
                    await controller.InitializeAsync(_stageHolder.CurrentStage.StageCancellationToken);
                    controller.Start();
                    await controller.Result;
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                MachineEnvironment.EventAggregator.SendMessage<PaytableIsClosed>();
            }
        }
    }
}
