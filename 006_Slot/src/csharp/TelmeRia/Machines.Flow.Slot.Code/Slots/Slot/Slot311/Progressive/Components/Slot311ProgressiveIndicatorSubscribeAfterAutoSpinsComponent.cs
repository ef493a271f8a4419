/*
 * Re-enables clicks on the progressive indicator button when autospins stop, by listening to the
 * slot state provider's StopAutospins event.
 */
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot311.Progressive.Indicator;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Components
{
    public class Slot311ProgressiveIndicatorSubscribeAfterAutoSpinsComponent : SlotComponent
    {
        private readonly Slot311ProgressiveIndicatorButton _progressiveIndicator;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot311ProgressiveIndicatorSubscribeAfterAutoSpinsComponent(
            Slot311ProgressiveIndicatorButton progressiveIndicator,
            ISlotStateProvider slotStateProvider
        )
        {
            _progressiveIndicator = progressiveIndicator;
            _slotStateProvider = slotStateProvider;
        }

        /// <summary>
        /// The handler is attached in Initialize rather than in Subscribe, so it is in place from
        /// initialization on. Unsubscribe detaches it.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            _slotStateProvider.StopAutospins += OnStopAutoSpins;
        }

        public override void Unsubscribe()
        {
            _slotStateProvider.StopAutospins -= OnStopAutoSpins;
            base.Unsubscribe();
        }

        /// <summary>
        /// The button's Subscribe is guarded by a flag, so calling it while the button is already
        /// subscribed adds no second handler.
        /// </summary>
        private void OnStopAutoSpins()
        {
            _progressiveIndicator.Subscribe();
        }
    }
}
