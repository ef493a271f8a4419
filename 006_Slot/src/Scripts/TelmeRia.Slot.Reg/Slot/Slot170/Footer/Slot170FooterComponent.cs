/*
 * Adapts the footer to respins by keeping it busy and in respin mode while the current response
 * still has respins. Normal stop handling runs only once the counter is back at zero. The win
 * display is not cleared between respins.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Common.Events;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot170.Footer
{
    internal class Slot170FooterComponent : Slot137FooterComponent
    {
        public Slot170FooterComponent(
            IEventAggregator eventAggregator, 
            IUiControlFactory controlFactory, 
            IFaceliftFeatureChecker faceliftFeatureChecker, 
            IGameSession gameSession, 
            IFeaturesChecker featuresChecker, 
            ISkinableUnitKeeper skinableUnitKeeper, 
            IGraphicsSlotParams slotParams) :
            base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper,
                slotParams)
        {
        }

        /// <summary>
        /// A stop with respins remaining skips the base stop handling entirely, so the footer stays
        /// busy until the respin chain ends.
        /// </summary>
        public override void Handle(Stop message)
        {
            if (GameStateMachine.Stop.CurrentResponse.ReSpinCount == 0)
            {
                // Respin mode is switched off only on the stop that ends a chain; with a null
                // previous response the comparison is false and the mode is left alone.
                if (GameStateMachine.Stop.PreviousResponse?.ReSpinCount > 0)
                {
                    _footer.SetReSpinMode(false);
                }
                base.Handle(message);
            }
            else
            {
                _footer.SetReSpinMode(true);
                _footer.ToBusySpin();
            }
        }

        /// <summary>
        /// Does not call the base handler. The win is reset only outside respins, so the shown win
        /// is kept while a respin chain is running.
        /// </summary>
        public override void Handle(Accelerate message)
        {
            if (!_footer.IsReSpins)
            {
                _footer.ResetWin();
            }

            _footer.ToBusySpin();
            _footer.OnReelsAccelerate();
        }
    }
}
