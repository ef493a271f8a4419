/*
 * Adapts the common state-machine builder's component set for slot 66. It removes the common wild
 * activator and reorders the footer pair. It then repositions the anticipation, reel engine and
 * slot-centering components. Finally it inserts a multiplier stacked animation and a scatter
 * selector next to existing components.
 */
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.Stack;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot66;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot66Builder : CommonGameStateMachineBuilderNew<Slot66BuilderModule>
    {
        public Slot66Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Removed before any moves, so none of the later reorder calls can act on it.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            // The second move positions ReelEngineComponentBase and the third anchors
            // SlotCenteringComponent on it, so swapping these two calls would anchor centering on
            // the reel engine's old position.
            Bootstrapper.MoveAfter<AnticipatorsActivatorComponent, SpinGameLogicComponentListener>()
                        .MoveAfter<ReelEngineComponentBase, DefaultIconModelComponent>()
                        .MoveAfter<SlotCenteringComponent, ReelEngineComponentBase>();
            // The generic SingleStackedAnimComponent is closed over
            // MultiplierStackedAnimComponent, so it is registered under this exact constructed
            // type.
            Bootstrapper.InsertAfter<SingleStackedAnimComponent<MultiplierStackedAnimComponent>, StateMachineFreeDoubleXpComponent>();
            Bootstrapper.InsertAfter<Slot66ScatterSelectorComponent, BaseActionPlanBuilderComponent>();
        }
    }
}
