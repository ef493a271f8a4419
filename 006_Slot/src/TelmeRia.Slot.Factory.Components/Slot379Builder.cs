/*
 * Builds the component list for slot 379 by extending the multi-engine state-machine builder with
 * the Slot379 module. After the base assembly it removes three components, then adds several
 * groups: reel engine, popups and landing; win animation and sounds; fake reels, mystery icons,
 * view reels and album. It also swaps the level-experience component for a slot-specific one. Maas
 * configuration is applied at the end of that last group, and the jackpot helpers are added in a
 * separate step afterwards.
 */
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine.Maas;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.StartSlot.DynamicClose.Component;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Shared.Slot.SoundsComponents;
using Slots.Common.FeatureChecker;
using Monosyne.Components;
using Monosyne.Scene.Entities;
using Monosyne.Scene.Services;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot379.Features.Album.Component;
using TelmeRia.Slot.Slot.Slot379.Features.LevelExperience;
using TelmeRia.Slot.Slot.Slot379.Features.Footer;
using TelmeRia.Slot.Slot.Slot379.Features.ViewReels;
using TelmeRia.Slot.Slot.Slot311.FakeReels.Component;
using TelmeRia.Slot.SlotCommon;
using SlotBootstrapper = TelmeRia.Slot.Factory.Components.SlotBootstrapper;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot379.Module;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot379Builder : MultiEngineGameStateMachineIocBuilder<Slot379MaasBuilderModule>
    {
        public Slot379Builder(SlotBootstrapper bootstrapper)
            : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // Runs the inherited assembly first, so the removals and additions below are applied
            // to its result.
            base.AddComponentsInternal();
            // Removes the wild activator, anticipators activator and start-bonus components before
            // anything is added, so none of the later additions is undone here.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>().RemoveComponent<AnticipatorsActivatorComponent>().RemoveComponent<StartBonusComponent>();
            // InsertAfter uses LandedIconComponent, added just above in this chain, as its anchor
            // for the landing animator. The Maas multi-reel engine component comes first in the
            // chain.
            Bootstrapper.AddComponent<MaasAnimMultiReelEngineComponent>().AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<LandedIconComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .AddComponent<DynamicStartSlotTooltipComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<MultiEngineIconsDrawOrderComponent>()
                .AddComponent<AfterStopDelayComponent>()
                .AddComponent<CustomBackgroundComponent>();
            // Adds the slot-specific total-win animation together with the free-spins indicator
            // and two sound components.
            Bootstrapper.AddComponent<Slot379TotalWinAnimationComponentNew>().AddComponent<CustomFreeSpinsIndicatorComponent>()
                .AddComponent<AutoSpinsFreeSpinsSoundComponent>()
                .AddComponent<RandomSlotSoundsComponent>();
            Bootstrapper.AddComponent<ConditionalWelcomeSoundComponent>();
            // Several AddComponent calls here receive an empty object array as their argument.
            // ReplaceComponent exchanges LevelExperienceComponent for the Slot379 variant in one
            // step. ConfigureMaasComponents ends this chain, so it runs before the jackpot block
            // below.
            Bootstrapper.AddComponent<Slot311FakeReelsInitGameUpdateComponent>(new object[0])
                .AddComponent<Slot311FreeSpinsRecoveryFakeReelsUpdateComponent>()
                .AddComponent<Slot355MysteryIconUpdateAfterSpinComponent>()
                .AddComponent<Slot355MysteryIconUpdateBeforeSpinComponent>(new object[0])
                .AddComponent<Slot379InitGameViewReelsSetterComponent>()
                .AddComponent<Slot379AlbumComponent>()
                .AddComponent<Slot379AlbumInitWatermarksComponent>(new object[0])
                .ReplaceComponent<LevelExperienceComponent, Slot379LevelExperienceComponent>(new object[0])
                .ConfigureMaasComponents();
            // Registers two social jackpot names, a mega and a maxi one, each through its own call
            // after the common jackpot helpers.
            Bootstrapper
                .AddDefaultJackpotComponents()
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot379MegaJackpot")
                .AddSocialJackpotComponents("Slot379MaxiJackpot");
        }
    }
}
