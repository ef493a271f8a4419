/*
 * Builds the component list for the multi-engine Slot125 game. The generic class lets the base
 * fill the list with the module T, removes two components and reorders the footer pair. It then
 * inserts one landing chain after ScaleComponent, a popups component after PopupEventSender and a
 * long chain starting at ReelsTouchArea. The non-generic class fixes T to Slot125BuilderModule.
 */
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.Slot.Slot125.FreeSpins;
using TelmeRia.Slot.Slot.Slot125.Jackpot;
using TelmeRia.Slot.Slot.Slot125.Popups;
using Monosyne.Components;
using Monosyne.Core;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.EngineProvider;
using Monosyne.Scene.Common.Particles;
using Monosyne.Scene.Common.Reels;
using Monosyne.Scene.Common.System;
using Monosyne.Scene.V3.Coastline;
using Monosyne.Scene.V3.Coastline.Prefab.Bank.Entity;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// This is the concrete builder; it selects Slot125BuilderModule and defers all component
    /// changes to the generic class.
    /// </summary>
    public class Slot125Builder : Slot125Builder<BootstrapperModules.Slot125BuilderModule>
    {
        public Slot125Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    /// <summary>
    /// T must derive from Slot125BuilderModule, not only from the multi-engine module, so any
    /// module passed in has to extend this slot's module.
    /// </summary>
    public class Slot125Builder<T> : MultiEngineGameStateMachineIocBuilder<T> where T : Slot125BuilderModule, new()
    {
        public Slot125Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {            
        }

        protected override void AddComponentsInternal()
        {
            // This must run before the edits below, because every anchor they name comes from the
            // base list.
            base.AddComponentsInternal();

            // Both removals are chained on one bootstrapper, so either one can be dropped without
            // touching the other.
            Bootstrapper.RemoveComponent<LineRendererComponent>().RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            // Each link anchors on a component that is already present or placed earlier in the
            // chain. For example, the chain from ReelsTouchArea runs FreeSpins, TotalWinAnimation,
            // IconsDrawOrder, Jackpot, RandomSlotSounds, AutoSpinsSound, DenominationPanel,
            // InfoTooltip. Moving a link ahead of its anchor's insertion would break the chain.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<Slot125StartSlotPopupsComponent, PopupEventSenderComponent>()
                .InsertAfter<Slot125FreeSpinsComponent, ReelsTouchAreaComponent>()
                .InsertAfter<TotalWinAnimationComponent, Slot125FreeSpinsComponent>()
                .InsertAfter<MultiEngineIconsDrawOrderComponent, TotalWinAnimationComponent>()
                .InsertAfter<Slot125JackpotComponent, MultiEngineIconsDrawOrderComponent>()
                .InsertAfter<RandomSlotSoundsComponent, Slot125JackpotComponent>()
                .InsertAfter<AlternativeAutoSpinsSoundComponent, RandomSlotSoundsComponent>()
                .InsertAfter<Slot125DenominationPanelComponent, AlternativeAutoSpinsSoundComponent>()
                .InsertAfter<InfoTooltipComponent, Slot125DenominationPanelComponent>();
        }
    }
}
