using System;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Events.PaytableEvents;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Paytable
{
    /// <summary>
    /// Shows the machine's paytable (its IPaytableController) when the footer's paytable button is pressed, telling
    /// the machine that the paytable is opened and, once it is closed, that it is closed (as PaytablePopupComponent
    /// does with the common popup). Written from the 273 family's builder and modules.
    /// </summary>
    internal class PaytableListenerComponent : ListenerSlotComponent, IListener<PaytablePressed>
    {
        private readonly IPaytableController _paytableController;
        private readonly IStageHolder _stageHolder;

        public PaytableListenerComponent(IPaytableController paytableController, IStageHolder stageHolder)
        {
            _paytableController = paytableController;
            _stageHolder = stageHolder;
        }

        public async void Handle(PaytablePressed message)
        {
            MachineEnvironment.EventAggregator.SendMessage<PaytableIsOpened>();
            try
            {
                await _paytableController.ShowPopupAsync(_stageHolder.CurrentStage.StageCancellationToken);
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
