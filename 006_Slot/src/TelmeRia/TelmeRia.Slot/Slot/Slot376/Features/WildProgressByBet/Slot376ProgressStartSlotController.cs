/*
 * Starts the slot for the bet progress feature by locking the buy bonus button, running the
 * progress flow in start mode, and unlocking the button afterwards. RunFlow catches its own
 * exceptions, so the unlock message follows once the flow has completed.
 */
namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    using System.Threading;
    using System.Threading.Tasks;

    using TelmeRia.Shared.Popups.StartSlot;
    using TelmeRia.Shared.Slot.Events;
    using static TelmeRia.Shared.Slot.Events.SlotEvents;
    using TelmeRia.Slot.Slot.Slot376.BuyBonus.Events;

    using Slots.Common;

    // Класс, отвечающий за запуск слота для прогрессаации по ставкам
    public class Slot376ProgressStartSlotController : IStartSlotController
    {
        private readonly Slot376ProgressFlowController _progressFlowController;
        private readonly IEventAggregator _eventAggregator;

        public Slot376ProgressStartSlotController(
            Slot376ProgressFlowController progressFlowController,
            IEventAggregator eventAggregator)
        {
            _progressFlowController = progressFlowController;
            _eventAggregator = eventAggregator;
        }

        public async Task StartAsync(CancellationToken token)
        {
            // Lock and Unlock bracket the whole flow, including any popup it shows. Neither send
            // is awaited.
            _eventAggregator.SendMessageAsync<Slot376BuyBonusButtonEvents.Lock>();
            await _progressFlowController.RunFlow(true);
            _eventAggregator.SendMessageAsync<Slot376BuyBonusButtonEvents.Unlock>();
        }
    }
}
