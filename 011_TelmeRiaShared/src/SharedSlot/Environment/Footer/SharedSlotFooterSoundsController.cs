/*
 * Plays footer click sounds for spin, spin hold, paytable, stop and bet changes, listening both to
 * aggregator messages and to the bottom panel controller's C# events. CreateAndInitializeAsync
 * must run first, because it builds the sounds control, extracts its sound nodes and registers
 * every handler, and all of those handlers use that control. Dispose removes the aggregator
 * listener, detaches the panel events and disposes the sounds control.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Events;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Screen;
using BetEvents = TelmeRia.Slot.Events.BetEvents;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;
using PaytableEvents = TelmeRia.Slot.Events.PaytableEvents;

namespace TelmeRia.Shared.SharedSlot.Environment.Footer
{
    public class SharedSlotFooterSoundsController : IListener<FooterEvents.StopPressed>,
        IListener<PaytableEvents.PaytableIsClosed>,
        IListener<BetEvents.BetChanged>,
        IDisposable
    {
        private readonly IUiControlFactory _uiControlFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly SharedSlotBottomPanelController _bottomPanelController;
        
        private SharedSlotFooterSoundsUiControl _sounds;
        /// <summary>
        /// Last bet count seen in BetChanged, starting at zero, so the first positive bet plays the
        /// increase sound unless it came from the max bet button.
        /// </summary>
        private long _bet;

        public SharedSlotFooterSoundsController(IUiControlFactory uiControlFactory, 
            IEventAggregator eventAggregator, 
            SharedSlotBottomPanelController bottomPanelController)
        {
            _uiControlFactory = uiControlFactory;
            _eventAggregator = eventAggregator;
            _bottomPanelController = bottomPanelController;
        }

        public async Task<SharedSlotFooterSoundsUiControl> CreateAndInitializeAsync()
        {
            _sounds = await _uiControlFactory.CreateAndInitializeAsync<SharedSlotFooterSoundsUiControl>();
            _sounds.ExtractSounds();
            Register();
            return _sounds;
        }
        
        public void Handle(FooterEvents.StopPressed message)
        {
            _sounds.Stop();
        }

        public void Handle(PaytableEvents.PaytableIsClosed message)
        {
            _sounds.Paytable();
        }

        public void Handle(BetEvents.BetChanged message)
        {
            // Example: with 100 stored, a count of 200 plays increase (silent when the max bet
            // button caused it), 50 plays decrease, and 100 does nothing; the new count is stored
            // in every changed case.
            if (_bet == message.Count)
            {
                return;
            }
            
            if (_bet < message.Count)
            {
                if (!message.IsMaxBetButtonPressed)
                {
                    _sounds.Increase();
                }
            }
            else
            {
                _sounds.Decrease();
            }

            _bet = message.Count;
        }

        private void Register()
        {
            _eventAggregator.AddListener(this);
            // The handlers are method groups on the current sounds control, so Unregister detaches
            // them from that same instance.
            _bottomPanelController.SpinButtonPress += _sounds.Spin;
            _bottomPanelController.SpinButtonHold += _sounds.AutoSpinsMenu;
            _bottomPanelController.PaytableButtonPress += _sounds.Paytable;
        }

        private void Unregister()
        {
            // Guards disposal before CreateAndInitializeAsync has created the sounds control.
            if (_sounds == null)
            {
                return;
            }
            
            _bottomPanelController.SpinButtonPress -= _sounds.Spin;
            _bottomPanelController.SpinButtonHold -= _sounds.AutoSpinsMenu;
            _bottomPanelController.PaytableButtonPress -= _sounds.Paytable;
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
            Unregister();
            _sounds?.Dispose();
        }
    }
}
