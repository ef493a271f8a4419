/*
 * Connects free-spins SKU sessions with the bet feature manager and the footer. A FreeSpinsStarted
 * message from the event aggregator passes the message's total bet to the bet manager and the
 * footer and disables the spin button. When the spin-state provider raises FreeSpinsEnded, the bet
 * manager is told the SKU ended and a SharableMachineSkuFinishedEvent carrying the current slot id
 * is sent. The aggregator listener lives from construction to dispose, while the FreeSpinsEnded
 * handler lives from initialize to stop.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.SharedSlot.Environment.Footer;
using TelmeRia.Shared.SharedSlot.Environment.Legacy;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Events.SkuGames;
using TelmeRia.Shared.Maas.Features.FsSku;
using Slots.Common;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotFreeSpinsSkuController : ControllerBase, IListener<FreeSpinsStarted>
    {
        private readonly SharedSlotBetFeatureManager _sharedSlotBetFeatureManager;
        private readonly SharedSlotSpinStateProvider _spinStateProvider;
        private readonly Slots.Common.IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly SharedSlotBottomPanelController _footer;

        public SharedSlotFreeSpinsSkuController(SharedSlotSpinStateProvider spinStateProvider, Slots.Common.IEventAggregator eventAggregator,
            ICurrentSlotIdStorage currentSlotIdStorage, 
            SharedSlotBetFeatureManager sharedSlotBetFeatureManager, SharedSlotBottomPanelController footer)
        {
            _spinStateProvider = spinStateProvider;
            _eventAggregator = eventAggregator;
            _currentSlotIdStorage = currentSlotIdStorage;
            _sharedSlotBetFeatureManager = sharedSlotBetFeatureManager;
            _footer = footer;

            _eventAggregator.AddListener(this);
        }

        protected override System.Threading.Tasks.Task OnInitializeAsync()
        {
            _spinStateProvider.FreeSpinsEnded += OnFreeSpinsEnded;
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void Handle(FreeSpinsStarted message)
        {
            _sharedSlotBetFeatureManager.OnSkuStarted(message.TotalBet);
            _footer.Footer.SetTotalBet(message.TotalBet);
            // This class has no code that enables the spin button again.
            _footer.ChangeSpinButtonState(FooterState.DisableSpin);
        }

        private void OnFreeSpinsEnded()
        {
            _sharedSlotBetFeatureManager.OnSkuEnded();
            // The slot id is read at the moment free spins end, not when they started.
            _eventAggregator.SendMessageAsync(new SharableMachineSkuFinishedEvent(_currentSlotIdStorage.CurrentSlotId));
        }

        protected override void OnStop()
        {
            _spinStateProvider.FreeSpinsEnded -= OnFreeSpinsEnded;
        }

        protected override void OnDispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
}
