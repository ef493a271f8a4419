/*
 * Sets up the Autofac container for slot 290. It runs the base multi-engine registrations first,
 * then adds feature submodules and per-lifetime-scope components. Autofac makes the last
 * registration of a service its default, so the registrations here take precedence over any
 * earlier ones for the same service. Spin responses go through a decorated spin requestor and a
 * composite response modifier. Several components are built in lambdas that read the landing icon
 * config and the regular config when they are first resolved in a scope.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot218;
using TelmeRia.Slot.Slot.Slot290.Condition;
using TelmeRia.Slot.Slot.Slot290.Engine;
using TelmeRia.Slot.Slot.Slot290.Footer;
using TelmeRia.Slot.Slot.Slot290.Modules;
using TelmeRia.Slot.Slot.Slot290.Response;
using TelmeRia.Slot.Slot.Slot290.Slot;
using TelmeRia.Slot.Slot.Slot290.Sound.Component;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SoundsComponents;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Slot.Slot280.Landing.Calculator;
using TelmeRia.Slot.Slot.Slot280.Landing;
using TelmeRia.Slot.Slot.Slot290.Config.Regular;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Popups.Paytable;
using System;
using Autofac;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot278;
using Slots.Common.Utils;

namespace TelmeRia.Slot.BootstrapperModules
{

    public class Slot290BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Runs before the registrations below, so that for any service registered in both
            // places the entries here become the defaults.
            base.Load(builder);

            // These slot-290 submodules register their own services into the same builder; order
            // matters only where two of them register the same service.
            builder.RegisterModule<Slot290StateMachineModule>();
            builder.RegisterModule<Slot290AnticipationModule>();
            builder.RegisterModule<Slot290ScatterCounterModule>();
            builder.RegisterModule<Slot290CounterLogicModule>();
            builder.RegisterModule<Slot290FreeSpinsPopupModule>();
            builder.RegisterModule<Slot290FeatureBetModule>();
            builder.RegisterModule<Slot290ReSpinsLogicModule>();
            builder.RegisterModule<Slot290JackpotLogicModule>();
            builder.RegisterModule<Slot290ReSpinFeatureModule>();
            builder.RegisterModule<Slot290CharacterModule>();
            builder.RegisterModule<Slot290ConfigModule>();

            builder.RegisterModule<CustomExtraWinModule>();
            // A single registration exposed under two interfaces, so within a lifetime scope both
            // interfaces resolve to the same controller instance.
            builder.RegisterType<TelmeRia.Shared.Slot.Footer.WinAmount.FooterWinAmountController>().As<TelmeRia.Shared.Slot.Footer.WinAmount.IFooterWinAmountController>().As<TelmeRia.Shared.Slot.Footer.WinAmount.IFooterWinAmountCalculatorController>().InstancePerLifetimeScope();

            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<PaytableModule>();
            // The adapter module is closed over this game's SpinResponse, so it works with the
            // same response type as the spin requestor and modifiers below.
            builder.RegisterModule<ExternalBonusGameToCommonBonusAdapterModule<SpinResponse>>();

            builder.RegisterType<Slot278StartSlotPopupValidator>().As<IStartSlotPopupValidator>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290ConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<FeatureBetMultiplierDataProvider>().As<IMultiplierDataProvider>().InstancePerLifetimeScope();

            // The five modifiers are registered as their concrete types only, so the lambda below
            // can resolve them one by one.
            builder.RegisterType<Slot290ScatterIconsReplaceResponseModifier>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290ReSpinBonusDisableResponseModifier>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290ReSpinNudgingIconsReplaceResponseModifier>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290ReSpinTriggerIconsReplaceResponseModifier>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290UpgradeReSpinsIconsResponseModifier>().InstancePerLifetimeScope();

            // The array fixes the order in which the modifiers are handed to the composite. It
            // differs from the registration order above, where nudging comes before trigger, and
            // only the array order reaches the composite.
            builder.Register(c => new CompositeResponseModifier<SpinResponse>(new IResponseModifier<SpinResponse>[] {
                c.Resolve<Slot290ScatterIconsReplaceResponseModifier>(),
                c.Resolve<Slot290ReSpinBonusDisableResponseModifier>(),
                c.Resolve<Slot290ReSpinTriggerIconsReplaceResponseModifier>(),
                c.Resolve<Slot290ReSpinNudgingIconsReplaceResponseModifier>(),
                c.Resolve<Slot290UpgradeReSpinsIconsResponseModifier>()
            })).As<IResponseModifier<SpinResponse>>().InstancePerLifetimeScope();

            // The base requestor is registered first and the decorators after it. Autofac applies
            // decorators in registration order, so a resolved ISpinRequestor is the multi-engine
            // decorator wrapping the modifiable decorator, which wraps SpinRequestor.
            builder.RegisterType<SpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterDecorator<ModifiableDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();

            builder.RegisterType<Slot290ReelEngineComponent>().As<ReelEngineComponentBase>().InstancePerLifetimeScope();

            // The TypedParameter supplies the literal holder name to the constructor parameter of
            // type string.
            builder.RegisterType<MultiEngineSingleCustomHolderLineRendererComponent>()
                .WithParameter(new TypedParameter(typeof(string), "lines_holder_0"))
                .As<LineRendererComponent>().InstancePerLifetimeScope();

            builder.RegisterType<RespinsAutoSpinAnimationComponent>().As<SpinGameLogicComponentListener>().InstancePerLifetimeScope();

            builder.RegisterType<PortraitFooterComponent<Slot290PortraitFooter>>().As<FooterComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290FooterEventSenderComponent>().As<FooterEventSenderComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290SoundModelsComponent>().As<SpinSoundModelsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290TotalWinAnimationComponent>().As<TotalWinAnimationComponent>().InstancePerLifetimeScope();

            // Replaces DefaultIconModelComponent with the multi-engine variant for this game.
            builder.RegisterType<MultiEngineSymbolIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // The enumerator receives a fixed range and two fixed integers rather than values from
            // config.
            builder.Register(c => new Slot218MultiEngineIconEnumeratorComponent(
                new Range(2, 12),
                22, 0
                )).As<IconEnumeratorComponent>().InstancePerLifetimeScope();

            // DeviceScreen comes from the container, and the two vectors are constants passed
            // straight to the scale component.
            builder.Register(c => new Slot290ScaleComponent(
                c.Resolve<DeviceScreen>(),
                new Monosyne.Vector2D(-78, 0f),
                new Monosyne.Vector2D(1.2f, 1.2f)
            )).As<ScaleComponent>().InstancePerLifetimeScope();

            // The components registered as self only, from here on, are resolved by their concrete
            // type, not through a base class.
            builder.RegisterType<OutOfCoinsComponent>().InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290JackpotTooltipComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290CustomBackgroundComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290ReverseStartViewReelsComponent>().InstancePerLifetimeScope();

            // The state machine and state listener are resolved from the container, and the three
            // strings are fixed sound names passed in that order.
            builder.Register(c => new Slot290SoundComponent(
                c.Resolve<TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>(),
                c.Resolve<SlotStateListenerComponent>(),
                "free_spins_bg", "reels_spin", "respin_background"
                )).InstancePerLifetimeScope();

            // Only the scatter entries of the landing config are read, and they are copied into a
            // new list when the component is built. The second argument is an empty int array.
            builder.Register(c => new MultiEngineStickyIconsDrawOrderComponent(
                        c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scatter].ToList(),
                        Array.Empty<int>()
            )).InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>().InstancePerLifetimeScope();

            // Flattens every landing icon list into one and drops duplicates with Distinct. For
            // example, lists {1,2} and {2,5} give {1,2,5}.
            builder.Register(c => new LandedIconComponent(
                c.Resolve<ILandingIconsConfig>().LandingIcons.SelectMany(kvp => kvp.Value).Distinct().ToList(), string.Empty,
                new[] { "anticipation", "feature" }
            )).InstancePerLifetimeScope();

            // Supplies the calculator factory that the landing animation below resolves through
            // ISlot280LandingCalculatorFactory.
            builder.RegisterType<Slot280WHCalculatorFactory>().As<ISlot280LandingCalculatorFactory>().InstancePerLifetimeScope();
            // Built from the regular config's default reel engine array, the calculator factory,
            // the multi icon model, the fixed values 3 and {0,3,3,3,0}, and the scatter landing
            // icons as an array. It is exposed only as ILandingAnimator.
            builder.Register(c => new Slot280LandingAnimationComponent(
                c.Resolve<Slot290RegularConfig>().DefaultReelEngine.GetArray<int>(), false,
                c.Resolve<ISlot280LandingCalculatorFactory>(), c.Resolve<IMultiIconModel>(), 3, new []{0,3,3,3,0},
                c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Scatter].ToArray()
            )).As<ILandingAnimator>().InstancePerLifetimeScope();
        }
    }
}
