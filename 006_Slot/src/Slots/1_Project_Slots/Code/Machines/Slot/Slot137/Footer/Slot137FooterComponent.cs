/*
 * Changes how the footer reacts to reel stop and decelerate events while re-spins are running.
 * Outside re-spins the base footer handling applies. During re-spins the footer is switched to its
 * busy spin or busy stop state instead. The generic class holds this logic, and the non-generic
 * class fixes the footer type.
 */
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot137.Footer
{
    class Slot137FooterComponent<TFooter> : FooterWithTotalWinComponent<TFooter>
        where TFooter : SpinStopFooter
    {
        public Slot137FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {

        }

        public override void Handle(TelmeRia.Slot.Events.ReelsEvents.Stop message)
        {
            // A re-spin count of zero in the current response means no re-spin is pending, so the
            // normal stop handling runs. Any positive count keeps the footer busy spinning.
            if (GameStateMachine.Stop.CurrentResponse.ReSpinCount == 0)
            {
                base.Handle(message);
                return;
            }

            _footer.ToBusySpin();
        }

        public override void Handle(TelmeRia.Slot.Events.ReelsEvents.Decelerate message)
        {
            var previous = GameStateMachine.Stop.PreviousResponse;
            var current = GameStateMachine.Stop.CurrentResponse;

            // Both responses are checked. That way the decelerate ending the last re-spin, where
            // the previous count is still positive and the current count is zero, also puts the
            // footer into busy stop.
            if (previous.ReSpinCount == 0 && current.ReSpinCount == 0)
            {
                base.Handle(message);
                return;
            }

            _footer.ToBusyStop();
        }

        /// <summary>
        /// Takes the free spins amount carried by the event and truncates it to an int.
        /// </summary>
        protected override int GetFreeSpinsStartCount(TelmeRia.Core.EventArgs.FreeSpins.Base message)
        {
            return (int)message.FreeSpinsAmount;
        }
    }

    class Slot137FooterComponent : Slot137FooterComponent<FooterWithTotalWinWithoutLines>
    {
        public Slot137FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {

        }
    }
}
