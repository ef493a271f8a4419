/*
 * Extends Slot369Builder and changes only its fast spin registration: each of the four default
 * fast spin components is registered with a segment condition, so it is available only when
 * Slot394_ChickenGhostFastSpin is enabled.
 */
using TelmeRia.Shared.Slot.FastSpin.Components;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot394Builder : Slot369Builder
    {
        public Slot394Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
        protected  override void AddFastSpinComponents()
        {
            // Each registration starts with BuildComponentRegistration and is completed by
            // BuildRegistration at the end of its chain. All four use the same feature check, so
            // they are switched on or off together.
            Bootstrapper
                .BuildComponentRegistration<DefaultFastSpinButtonVisibilityComponent>()
                .AvailableWithSegmentCondition(fc => fc.IsEnabled(FeatureType.Slot394_ChickenGhostFastSpin))
                .BuildRegistration();

            Bootstrapper
                .BuildComponentRegistration<DefaultFastSpinButtonAnimationComponent>()
                .AvailableWithSegmentCondition(fc => fc.IsEnabled(FeatureType.Slot394_ChickenGhostFastSpin))
                .BuildRegistration();

            Bootstrapper
                .BuildComponentRegistration<DefaultFastSpinSpinLogicComponent>()
                .AvailableWithSegmentCondition(fc => fc.IsEnabled(FeatureType.Slot394_ChickenGhostFastSpin))
                .BuildRegistration();

            Bootstrapper
                .BuildComponentRegistration<DefaultFastSpinIdlingComponent>()
                .AvailableWithSegmentCondition(fc => fc.IsEnabled(FeatureType.Slot394_ChickenGhostFastSpin))
                .BuildRegistration();
        }
    }
}
