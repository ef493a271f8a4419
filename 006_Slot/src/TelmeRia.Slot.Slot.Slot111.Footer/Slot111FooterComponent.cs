/*
 * Footer tied to the game state machine that overrides two reel events. On acceleration it clears
 * the shown win only outside free spins, then switches to busy-spin mode and tells the footer the
 * reels are accelerating. On stop it runs the base handling only when a spin result exists and
 * Slot111Helper finds no expanded wild on the win lines; in every other case the stop message is
 * ignored here.
 */
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot111.Footer
{
    public class Slot111FooterComponent : FooterWithGameStateMachine
    {
        private readonly SlotStateListenerComponent _stateListener;

        public Slot111FooterComponent(
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            SlotStateListenerComponent stateListener,
            IGraphicsSlotParams slotParams)
            : base(
                eventAggregator,
                controlFactory,
                faceliftFeatureChecker,
                gameSession,
                featuresChecker,
                skinableUnitKeeper,
                slotParams)
        {
            _stateListener = stateListener;
        }

        public override void Handle(Accelerate message)
        {
            if (!_stateListener.IsFreeSpins)
            {
                _footer.ResetWin();
            }
            _footer.ToBusySpin();
            _footer.OnReelsAccelerate();
        }

        public override void Handle(Stop message)
        {
            // A missing spin result also skips the base stop handling.
            if (SpinResult != null && !Slot111Helper.IsExpandedWildOnWinLines(SpinResult.winLines, SpinResult.viewReels))
            {
                base.Handle(message);
            }
        }
    }
}
