using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot30
{
    /// <summary>
    /// Slot 30's footer: its pick scatter game puts the footer in scatter mode (ScatterIsStarted); when the game is
    /// over the footer leaves that mode again before it goes idle (a guess from the name: nothing else ends the mode).
    /// </summary>
    public class Slot30FooterComponent : FooterComponent
    {
        public Slot30FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession,
            IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }

        protected override void ScatterFinished()
        {
            _footer.SetScatterMode(false);
            base.ScatterFinished();
        }
    }
}
