using TelmeRia.Slot.Slot.Slot137.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot231
{
    /// <summary>
    /// The footer of slot 231: the respins footer of slot 137 (busy while the respins run, the total win shown, no
    /// lines), whose total win TotalWinAnimationComponent counts up.
    /// </summary>
    internal class Slot231FooterComponent : Slot137FooterComponent
    {
        public Slot231FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }
    }
}
