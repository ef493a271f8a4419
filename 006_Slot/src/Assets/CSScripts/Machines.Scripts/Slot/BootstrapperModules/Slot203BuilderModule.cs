/*
 * Builds the Autofac registrations for sub-game 203 on top of the shared multi-engine module. It
 * runs the base registrations first, then registers replacements and extra components. Autofac's
 * last registration for a service becomes its default, so these replacements take over from the
 * base ones. Almost every component is registered per lifetime scope, so each scope shares one
 * instance. Three named ILandingAnimator registrations are resolved by key inside the free-spin,
 * regular-spin, scatter and composite animation registrations, so those keys must stay registered.
 * The game config is loaded by SubGameId, and its gift icon ids feed both the wild landing
 * animator and the landed-icon component.
 */
using Autofac;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.Jackpot.Old.InnerJackpot;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot141;
using TelmeRia.Slot.Slot.Slot178.Animation;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot203.Landing;
using TelmeRia.Slot.Slot.Slot203.Progressive;
using TelmeRia.Slot.Slot.Slot203.ScatterGame;
using TelmeRia.Slot.Slot.Slot234.Progressive;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot203;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot203BuilderModule : MultiEngineComponentsBuilderModule
    {
        /// <summary>
        /// nameof makes each key's string equal to the constant's own name. The keys tie the named
        /// ILandingAnimator registrations below to the lambdas that resolve them.
        /// </summary>
        protected const string Slot203FreeSpinsLandingAnimatorKey = nameof(Slot203FreeSpinsLandingAnimatorKey);
        protected const string BaseFreeSpinsLandingAnimatorKey = nameof(BaseFreeSpinsLandingAnimatorKey);
        protected const string RegularLandingAnimatorKey = nameof(RegularLandingAnimatorKey);

        /// <summary>
        /// Virtual so a derived module can load another custom config id. It is read only when
        /// Slot203Config is loaded.
        /// </summary>
        protected virtual int SubGameId => 203;

        protected override void Load(ContainerBuilder builder)
        {
            // Runs first so the registrations below override the base module's defaults for the
            // same services.
            base.Load(builder);

            // ExternallyOwned means the container never disposes these controllers, so whoever
            // resolves one must release it.
            builder.RegisterType<InnerJackpotPopupController<InnerJackpotPopupWithSkipV3>>().ExternallyOwned();

            builder.Register(c => PostConstructionFactory.Create(() => new Slot203SlotParams())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            // The config is loaded once per scope and exposed both as itself and as
            // ICustomGameConfig. Every c.Resolve<Slot203Config>() below reuses that same instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot203Config>(SubGameId)).AsSelf().As<ICustomGameConfig>().InstancePerLifetimeScope();

            // Registered only as its concrete type, so resolving Slot203JackpotTooltipComponent
            // returns this jackpot-button tooltip.
            builder.Register(c => new Slot203JackpotTooltipComponent(c.Resolve<ITouchAreaProvider>(), "btn_jackpot", "tooltip", true)).InstancePerLifetimeScope();
            // The bonus-button tooltip is exposed only as InfoTooltipComponent, so it never
            // collides with the concrete registration above.
            builder.Register(c => new Slot203JackpotTooltipComponent(c.Resolve<ITouchAreaProvider>(), "info_bonus_button", "tooltip_bonus", false)).As<InfoTooltipComponent>().InstancePerLifetimeScope();

            builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_fs", "reels_spin")).InstancePerLifetimeScope();

            builder.RegisterType<FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // TypedParameter.From(true) fills the constructor's bool parameter, which Autofac
            // cannot resolve on its own.
            builder.RegisterType<MultiEngineReelEngineComponent>().As<ReelEngineComponentBase>().WithParameter(TypedParameter.From(true)).InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineScaleBonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();

            builder.RegisterType<StateMachineStartBonusWithRestorePopupComponent>().As<StartBonusComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot203Helper>().InstancePerLifetimeScope();

            builder.RegisterType<Slot203FreeSpinsSelectorComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TotalWinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot141WelcomeSoundComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot203IconReplaceRule>().As<IIconReplaceRule>().InstancePerLifetimeScope();
            builder.RegisterType<Slot203GiftsProgressiveComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot203JackpotPanelProgressiveComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot203ChangeReelFormatComponent>().InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();

            // The list holds the gift-wild animator first and then the base free-spins animator.
            builder.Register(c => new Slot203FreeSpinsAnimationComponent(new List<ILandingAnimator>()
            {
                c.ResolveNamed<ILandingAnimator>(Slot203FreeSpinsLandingAnimatorKey),
                c.ResolveNamed<ILandingAnimator>(BaseFreeSpinsLandingAnimatorKey),
            }, c.Resolve<Slot203JackpotPanelProgressiveComponent>())).As<FreeSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.Register(c => new Slot203RegularSpinAnimationComponent(new List<ILandingAnimator>()
            {
                c.ResolveNamed<ILandingAnimator>(RegularLandingAnimatorKey),
            })).As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();

            builder.Register(c => new Slot203ScatterAnimationComponent(new List<ILandingAnimator>()
            {
                c.ResolveNamed<ILandingAnimator>(RegularLandingAnimatorKey),
            })).As<ScatterAnimationComponent>().InstancePerLifetimeScope();

            // Holds the regular animator followed by both free-spin animators. Within a scope,
            // these are the same instances the spin and scatter components receive.
            builder.Register(c => new CompositeLandingAnimatorComponent(new List<ILandingAnimator>()
            {
                    c.ResolveNamed<ILandingAnimator>(RegularLandingAnimatorKey)
            }.Concat(new List<ILandingAnimator>()
            {
                c.ResolveNamed<ILandingAnimator>(Slot203FreeSpinsLandingAnimatorKey),
                c.ResolveNamed<ILandingAnimator>(BaseFreeSpinsLandingAnimatorKey)
            }).ToList())).InstancePerLifetimeScope();

            // The gift icon ids are jagged, so they are passed both flattened and nested. For
            // example, [[5,6],[7]] flattens to [5,6,7].
            builder.Register(c => new Slot203WildLandingAnimationComponent(0, true,
                 c.Resolve<Slot203Config>().FreeSpins.GiftsProgressiveIconsIds.SelectMany(x => x).ToArray(),
                 c.Resolve<Slot203Config>(), c.Resolve<Slot203Helper>(), c.Resolve<Slot203Config>().FreeSpins.GiftsProgressiveIconsIds)).Named<ILandingAnimator>(Slot203FreeSpinsLandingAnimatorKey).InstancePerLifetimeScope();

            // This differs from the regular registration below only by the missing 1 argument.
            builder.Register(c => new BaseLandingAnimationComponent<Slot203ScatterLandingAnimator>(0.GetArray(), false, 31)).Named<ILandingAnimator>(BaseFreeSpinsLandingAnimatorKey).InstancePerLifetimeScope();

            builder.Register(c => new BaseLandingAnimationComponent<Slot203ScatterLandingAnimator>(0.GetArray(), false, 1, 31)).Named<ILandingAnimator>(RegularLandingAnimatorKey).InstancePerLifetimeScope();

            // Collects the icon ids the landed-icon component reacts to: the flattened gift ids
            // plus the same 1 and 31 that the landing animators receive.
            builder.Register(c =>
            {
                var l = c.Resolve<Slot203Config>().FreeSpins.GiftsProgressiveIconsIds.SelectMany(x => x).ToList();
                // Duplicates are not removed. For example, [[5,6],[7]] becomes [5,6,7,1,31], and a
                // gift id of 1 would appear twice.
                l.Add(1);
                l.Add(31);

                // "anim" and "anticipation" are passed through as given to the component.
                return new LandedIconComponent(l, "anim", new[] { "anticipation" });
            }).InstancePerLifetimeScope();
        }
    }
}
