/*
 * Wires the Autofac container for machine 249 on top of the multi-engine base module. A custom
 * config loaded for id 249 also acts as ILandingIconsConfig, and its icon groups feed the
 * landed-icon component and three landing animators; those groups are read only when the
 * components are first resolved. Further registrations add reel engines, the footer, spin,
 * scatter, free-spin and bonus animations, jackpot popups, the in-game bonus chain, feature bet,
 * conditions, background and sounds. Each registration is one instance per lifetime scope.
 */
using System.Linq;
using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Components.InGameBonus;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot125.Animations;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot221.Jackpot;
using TelmeRia.Slot.Slot.Slot249;
using TelmeRia.Slot.Slot.Slot249.Bonus;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;
using Slot221ConditionRegistrar = TelmeRia.Slot.Slot.Slot221.Slot221ConditionRegistrar;

namespace TelmeRia.Slot.BootstrapperModules {
    public class Slot249BuilderModule : MultiEngineComponentsBuilderModule {
        protected override void Load(ContainerBuilder builder) {
            // Runs first so the registrations below take precedence over any base registration of
            // the same service.
            base.Load(builder);
            builder.Register(c => PostConstructionFactory.Create(()=>new Slot249SlotParams()))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // Loaded with the literal id 249 rather than a stored current id; within a scope the
            // same object answers both Slot249CustomConfig and ILandingIconsConfig.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot249CustomConfig>(249))
                .AsSelf()
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();

            // The default reel engine can be resolved only as itself, while a separate
            // MultiEngineReelEngineComponent constructed with true fills ReelEngineComponentBase.
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            builder.Register(c => new MultiEngineReelEngineComponent(true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();
            // This footer variant is what any consumer of FooterComponent receives for this
            // machine.
            builder.RegisterType<Slot249FooterWithTotalWinComponent>().As<FooterComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            // The regular spin, free-spin and bonus animations reuse Slot125 types, while the
            // scatter animation is a Slot249 type.
            builder.RegisterType<Slot125RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot249ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot125FreeSpinsAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot125BonusAnimationComponent>().As<BonusAnimationComponent>().InstancePerLifetimeScope();
            // The jackpot tooltip and popup listener come from the Slot203 and Slot221 namespaces
            // and can be resolved only as their concrete types.
            builder.RegisterType<Slot203JackpotTooltipComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot221JackpotPopupListenerComponent>().InstancePerLifetimeScope();

            // The GoldenApple, Scale and ScaleAbove128 groups each get an ILandingAnimator
            // registered after the landed-icon component. Autofac hands all three, in that order,
            // to an IEnumerable<ILandingAnimator> consumer, and a single resolve gets the
            // ScaleAbove128 one. The two parametric ones differ only in the int argument (2 versus
            // 1) and the five-entry arrays {0,1,1,1,0} versus {0,0,0,0,1}.
            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();
            // Flattens every group in LandingIcons into one id list and drops repeats, keeping
            // first-seen order; for example, groups [5,6] and [6,7] give [5,6,7]. The lookup sits
            // inside the lambda, so it runs at first resolve, not when Load executes.
            builder.Register(
                    c => new LandedIconComponent(
                        c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToList(),
                        "anim", "anticipation")
                )
                .InstancePerLifetimeScope();
            
            //Golden Apple Landing Animation
            builder.Register(c => new BaseSingleLandingAnimationComponent<ConditionalLandingAnimator>(
                    false, 
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.GoldenApple].ToArray()
                ))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            //Scale Landing Animation
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                0.GetArray(),
                false, 
                2,
                new[] {0, 1, 1, 1, 0},
                c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scale].ToArray()))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            
            //Scale Landing Animation Above 128 Icon
            builder.Register(c => new ParametricLandingAnimationComponent<ParametricLandingAnimator>(
                    0.GetArray(),
                    false, 
                    1,
                    new[] {0, 0, 0, 0, 1},
                    c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.ScaleAbove128].ToArray()
                ))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot249FreeSpinsAccumulatorPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot249FreeSpinPanelAnimationController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot249MultiplierIconAnimationComponent>().InstancePerLifetimeScope();
            // In the bonus chain, Slot249StartBonusComponent fills StartBonusComponent, and the
            // factory is exposed both through its generic interface over Slot249BonusItemResult
            // and as itself. The controller below fills InGameBonusControllerBase for that same
            // result type.
            builder.RegisterType<Slot249StartBonusComponent>().As<StartBonusComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot249InGameProcessorFactory>()
                .As<IInGameProcessorFactory<object, Slot249BonusItemResult>>()
                .AsSelf()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot249InGameBonusController>()
                .As<InGameBonusControllerBase<Slot249BonusItemResult>>()
                 .InstancePerLifetimeScope();
            builder.RegisterType<Slot249PopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot249FeatureBetComponent>().InstancePerLifetimeScope();
            
            // Supplies the IMultiplierDataProvider that sits alongside the feature bet component
            // registered above.
            builder.RegisterType<FeatureBetMultiplierDataProvider>()
                .As<IMultiplierDataProvider>()
                .InstancePerLifetimeScope();
            // This name comes from the file's using alias, which pins it to the Slot221 namespace.
            builder.RegisterType<Slot221ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            // The strings are bound by index: sceneStates goes to constructor parameter 0, default
            // to 1, fs_ to 2 and the last entry to 3. Reordering the array or the constructor
            // parameters therefore swaps the values.
            builder.RegisterType<Slot249CustomBackgroundComponent>()
                .WithParameters(new []{"sceneStates", "default", "fs_", ""}.Select((i, index) => new PositionalParameter(index, i)))
                .InstancePerLifetimeScope();
            builder.RegisterType<ConditionalWelcomeSoundComponent>().InstancePerLifetimeScope();
            // The conditional variant is what any consumer of RandomSlotSoundsComponent receives.
            builder.RegisterType<ConditionalRandomSlotSoundComponent>().As<RandomSlotSoundsComponent>().InstancePerLifetimeScope();
            // One per-scope bet manager answers as itself, as FeatureBetFeatureManager and as
            // GameFeatureManager, so all three views share the same object.
            builder.RegisterType<Slot221BetManager>().AsSelf().As<FeatureBetFeatureManager>().As<GameFeatureManager>().InstancePerLifetimeScope();
        }
    }
}
