/*
 * Footer that ignores Stop messages while the IsRunCloning flag on its Slot83Utils object is set,
 * and passes them to the base footer otherwise.
 */
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot83
{
    internal class Slot83FooterComponent : FooterWithGameStateMachine<FooterWithoutLines>
    {
        private readonly Slot83Utils _utils;

        public Slot83FooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _utils = Slot83Utils.Create();
        }
        
        public override void Handle(Stop message)
        {
            // A Stop received during cloning is dropped, not queued. The base footer never sees
            // it, even after the flag is cleared.
            if (!_utils.IsRunCloning)
            {
                base.Handle(message);
            }
        }
    }
}
