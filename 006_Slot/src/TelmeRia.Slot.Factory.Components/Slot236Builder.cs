/*
 * Defines the Slot236 builder in two layers: a generic builder for any dynamic state-machine
 * module and a plain subclass bound to Slot236BuilderModule. The generic layer runs the base
 * registration and removes the common wild and anticipator activators. It then appends popup,
 * jackpot tooltip, landing, draw-order, in-game processor, total-win, sound and free-spin counter
 * components. Finally it places the random-wild component before rate-us and moves the footer
 * event sender after random wild.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot236;
using TelmeRia.Slot.Slot.Slot236.Bonus;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Binds the generic builder to Slot236BuilderModule and adds nothing of its own.
    /// </summary>
    public class Slot236Builder : Slot236Builder<Slot236BuilderModule>
    {
        public Slot236Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    public class Slot236Builder<TModule> : DynamicGameStateMachineIocBuilder<TModule>
        where TModule : DynamicGameStateMachineBuilderModule, new()
    {
        public Slot236Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .AddComponent<StartSlotPopupComponent>()
                .AddComponent<JackpotTooltipComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<DefaultIconsDrawOrderComponent>()
                .AddComponent<Slot236InGameProcessorFactory>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<Slot236CustomFreeSpinCounterComponent>()
                ;

            // MoveAfter anchors on the random-wild component that the same chain has just
            // inserted, so the insert must come first. Read as written, the footer event sender
            // follows random wild, which sits ahead of rate-us.
            Bootstrapper.InsertBefore<Slot236RandomWildComponent, StateMachineRateUsComponent>()
                .MoveAfter<FooterEventSenderComponent, Slot236RandomWildComponent>()
                ;
        }
    }
}
