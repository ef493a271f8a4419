/*
 * Registers the Slot264 game's components on the multi-engine builder. It reuses the Slot137 cash
 * and respin pieces and a Slot238 start popup alongside its own sticky icon, jackpot and total-win
 * components. The base setup runs first, then the common wild activator is removed and the rest
 * are appended in the listed order.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot238;
using TelmeRia.Slot.Slot.Slot264;
using TelmeRia.Slot.Slot.Slot264.AnimationComponents;
using TelmeRia.Slot.Slot.Slot264.StickyIcons;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot264Builder : MultiEngineGameStateMachineIocBuilder<Slot264BuilderModule>
    {
        public Slot264Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // Some other builders only reposition LandedIconComponent and
            // CompositeLandingAnimatorComponent; this one appends both directly, after the sticky
            // icon and cash components.
            Bootstrapper
                .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
                .AddComponent<Slot264StickyIconComponent>()
                .AddComponent<Slot137RespinCounterPanelComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<Slot137IconsCashComponent>()
                .AddComponent<Slot264JackpotComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<Slot137RespinSoundsComponent>()
                .AddComponent<Slot238StartSlotPopupComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot264TotalWinAnimationComponent>();
        }
    }
}
