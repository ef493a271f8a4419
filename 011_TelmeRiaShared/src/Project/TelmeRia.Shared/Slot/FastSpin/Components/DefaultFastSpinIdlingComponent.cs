/*
 * Periodically plays the fast-spin button's idle animation while the button is displayed and
 * neither fast spin nor autospins is active. On each Initialized message it replaces any running
 * timer with a repeating GameTimer whose interval comes from the current slot's fast-spin
 * configuration. Dispose removes the aggregator listener, then stops the timer and detaches its
 * Elapsed handler.
 */
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Events;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Components;
using Monosyne;
using Slots.Common;
using Slots.Common.FastSpin.Configuration;

namespace TelmeRia.Shared.Slot.FastSpin.Components
{
    public class DefaultFastSpinIdlingComponent : SlotComponent,
        IListener<FastSpinEvents.Initialized>,
        IListener<FastSpinEvents.SpinButtonClicked>
    {
        private readonly IFastSpinConfigurationProvider _configurationProvider;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly FastSpinButtonController _controller;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFramePulse _framePulse;
        private readonly FastSpinDataProvider _fastSpinDataProvider;
        private readonly ISlotStateProvider _slotStateProvider;

        /// <summary>
        /// Null until the first Initialized message and recreated on every later one.
        /// </summary>
        private GameTimer _idleTimer;

        public DefaultFastSpinIdlingComponent(
            IFastSpinConfigurationProvider configurationProvider,
            ICurrentSlotIdStorage currentSlotIdStorage,
            FastSpinButtonController controller,
            IEventAggregator eventAggregator,
            IFramePulse framePulse,
            FastSpinDataProvider fastSpinDataProvider,
            ISlotStateProvider slotStateProvider
        )
        {
            _configurationProvider = configurationProvider;
            _currentSlotIdStorage = currentSlotIdStorage;
            _controller = controller;
            _eventAggregator = eventAggregator;
            _framePulse = framePulse;
            _fastSpinDataProvider = fastSpinDataProvider;
            _slotStateProvider = slotStateProvider;
            _eventAggregator.AddListener(this);
        }

        public void Handle(FastSpinEvents.Initialized message)
        {
            // Stopping and detaching the old timer first keeps repeated Initialized messages from
            // leaving several timers firing the same handler.
            if (_idleTimer != null)
            {
                _idleTimer.Stop();
                _idleTimer.Elapsed -= IdleFastSpinButton;
            }

            // The interval is read on each Initialized, so it follows whatever slot id is current
            // at that moment.
            _idleTimer = new GameTimer(_configurationProvider.GetFastSpinConfig(_currentSlotIdStorage.CurrentSlotId).IdleAnimationInterval, _framePulse, GameTimer.TimerMode.Repeat);
            _idleTimer.Elapsed += IdleFastSpinButton;
            _idleTimer.Start();
        }

        private void IdleFastSpinButton()
        {
            // All three checks must hold. For example, with autospins running a tick does nothing
            // even when the button is displayed.
            if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled && !_slotStateProvider.IsAutospins && _controller.IsFastSpinButtonDisplays)
            {
                _controller.IdleSpinButton();
            }
        }

        public void Handle(FastSpinEvents.SpinButtonClicked message)
        {
        }

        public override void Dispose()
        {
            _eventAggregator.RemoveListener(this);

            if (_idleTimer != null)
            {
                _idleTimer.Stop();
                _idleTimer.Elapsed -= IdleFastSpinButton;
            }

            base.Dispose();
        }
    }
}
