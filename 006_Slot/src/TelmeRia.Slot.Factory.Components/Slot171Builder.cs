/*
 * Builds Slot171 on the dynamic state-machine builder. The logic sits in a generic class, and a
 * non-generic one binds Slot171BuilderModule. After the base setup it puts the footer ahead of its
 * sound component and removes the common wild activator and the anticipators activator. It then
 * inserts landing components, Slot171 breaking tiles, sticky-icon draw order, a Slot129 sticky
 * wild, total-win, sound, jackpot and tooltip components at anchors.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot129;
using TelmeRia.Slot.Slot.Slot171;
using TelmeRia.Slot.Slot.Slot171.BreakingTiles;

namespace TelmeRia.Slot.Factory.Components
{
    using Slot = TelmeRia.Slot;
    using LandingAnimator = TelmeRia.Slot.Components.LandingAnimator;

    /// <summary>
    /// TModule can be any DynamicGameStateMachineBuilderModule with a parameterless constructor, so
    /// the layout can be reused with another module.
    /// </summary>
    public class Slot171Builder<TModule> : DynamicGameStateMachineIocBuilder<TModule> where TModule : DynamicGameStateMachineBuilderModule, new()
    {
        public Slot171Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }

        protected override void AddComponentsInternal()
        {
            // Runs first, so the move, removals and inserts below act on the base component list.
            base.AddComponentsInternal();

            Bootstrapper.
                MoveBefore<FooterComponent, FooterSoundComponent>();

            // Removes AnticipatorsActivatorComponent as well as the common wild activator.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<Slot.SlotCommon.AnticipatorsActivatorComponent>();

            // Slot171BreakingTilesComponent extends the ScaleComponent chain after
            // CompositeLandingAnimatorComponent. The second chain starts at
            // ReelsTouchAreaComponent, and every call anchors on the type placed by the previous
            // one, ending with Slot171TooltipComponent. Reordering a call leaves the next one
            // anchored on a component placed elsewhere.
            Bootstrapper
               .InsertAfter<LandedIconComponent, Slot.ScaleComponent>()
               .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()

               .InsertAfter<Slot.Slot.Slot171.BreakingTiles.Slot171BreakingTilesComponent, LandingAnimator.CompositeLandingAnimatorComponent>()

               .InsertAfter<Slot.SlotCommon.StickyIconsDrawOrderComponent, CheatArea.Component.ReelsTouchAreaComponent>()
               .InsertAfter<Slot129StickyWildComponent, Slot.SlotCommon.StickyIconsDrawOrderComponent>()
               .InsertAfter<Slot.SlotCommon.TotalWinAnimationComponent, Slot129StickyWildComponent>()
               .InsertAfter<Slot.SlotCommon.RandomSlotSoundsComponent, Slot.SlotCommon.TotalWinAnimationComponent>()
               .InsertAfter<Slot.Slot.Slot171.Slot171JackpotComponent, Slot.SlotCommon.RandomSlotSoundsComponent>()
               .InsertAfter<Slot.SlotCommon.AlternativeFreeSpinsBgSoundComponent, Slot.Slot.Slot171.Slot171JackpotComponent>()
               .InsertAfter<Slot.SlotCommon.WelcomeSoundComponent, Slot.SlotCommon.AlternativeFreeSpinsBgSoundComponent>()
               .InsertAfter<Slot.Slot.Slot171.BreakingTiles.Slot171TooltipComponent, Slot.SlotCommon.WelcomeSoundComponent>();
        }
    }
    /// <summary>
    /// Binds the module to Slot171BuilderModule, so the builder can be created from a
    /// SlotBootstrapper alone.
    /// </summary>
    public class Slot171Builder : Slot171Builder<Slot171BuilderModule>
    {
        public Slot171Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }
    }
}
