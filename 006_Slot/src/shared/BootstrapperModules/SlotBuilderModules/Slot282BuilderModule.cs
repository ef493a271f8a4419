/*
 * Builds the dependency-injection setup for one slot game. It runs the multi-engine base
 * registrations, then adds the popup, paytable, big-icon, puzzle and free-spin modules, and binds
 * shared abstractions to this game's components. Game settings come from one custom config, loaded
 * by the current slot id, whose sections the later registrations resolve. Most registrations are
 * per lifetime scope, so every consumer within one scope shares one instance of each component.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.Slot282;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Regular;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot119.Animations;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot231.ReelAnimationComponents;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot277.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot277.StartPopup;
using TelmeRia.Slot.Slot.Slot282;
using TelmeRia.Slot.Slot.Slot282.Response;
using TelmeRia.Slot.Slot.Slot282.Modules;
using TelmeRia.Slot.Slot.Slot282.StateMachine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.SlotCommon.Slot282.Puzzle;
using System.Linq;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot282BuilderModule : MultiEngineComponentsBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The base registrations go first. In Autofac the last registration of a service
            // becomes its default, so the mappings below win over any base registration for the
            // same service, such as FooterComponent or DefaultIconModelComponent.
            base.Load(builder);
            builder.RegisterModule<StartSlotPopupModule>();
            builder.RegisterModule<PaytableModule>();
            builder.RegisterModule<Slot282BigIconsModule>();
            builder.RegisterModule<Slot282PuzzleProgressModule>();
            builder.RegisterModule<FreeSpinPopupsCommonModule>();
            // The start, end-win and end-no-win popups use AfterAnimation closing. Only the
            // retrigger popup uses BeforeAnimation.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.AfterAnimation));
            builder.RegisterModule(new FreeSpinSeparatePopupsReTriggerModule(PopupClosingStructureType.BeforeAnimation));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.AfterAnimation));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.AfterAnimation));
            builder.RegisterModule<FreeSpinPopupsCommonStatesSetupModule>();
            
            builder.RegisterType<Slot282SlotStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>().InstancePerLifetimeScope();
            // The config is loaded from the slot id that is current when this is first resolved in
            // a scope. The SlotSwitcher, Puzzle and Regular registrations below all read their
            // sections from this one cached instance.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot282Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .InstancePerLifetimeScope();
            // The graphics slot params are built from the Regular config section and the condition
            // provider. Consumers see them only as IGraphicsSlotParams.
            builder.Register(c => PostConstructionFactory.Create(() => new Slot282SlotParams(c.Resolve<Slot282RegularConfig>(), c.Resolve<IConditionProvider>())))
                .As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            
            builder.Register(c => c.Resolve<Slot282Config>().SlotSwitcher)
                .InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<Slot282Config>().Puzzle)
                .InstancePerLifetimeScope();
            // The Regular section is exposed as itself and as two config interfaces. Code that
            // reads stacked-icon settings and code that reads landing-icon settings therefore get
            // the same object in a scope.
            builder.Register(c => c.Resolve<Slot282Config>().Regular)
                .AsSelf()
                .As<ISlot282StackedIconsConfig>()
                .As<ILandingIconsConfig>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<MultiEngineSpinRequestor>().As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            // The decorator wraps the multi-engine requestor. Resolving
            // ISpinRequestor<SpinResponse> returns ModifiableDecoratorSpinRequestor with
            // MultiEngineSpinRequestor inside it.
            builder.RegisterDecorator<ModifiableDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();
            // This takes the Default landing icon set from the same Regular section, with
            // animation name "anim" and "anticipation" as the extra animation name.
            builder.Register(c => new LandedIconComponent(c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Default], "anim", new[] {"anticipation"}))
                .InstancePerLifetimeScope();
            // The parametric landing animator gets the landing engine indexes from the Regular
            // config and the same Default landing icons, copied into an array with LINQ ToArray.
            // It also gets the fixed arguments false, 3 and an array of five ones.
            builder.Register(c => new ParametricLandingAnimationComponent<Slot282ParametricLandingAnimator>(c.Resolve<Slot282RegularConfig>().LandingEngineIndexes, false 
            ,3
            , new int[5] {1, 1, 1, 1, 1},
                c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.Default].ToArray())).As<ILandingAnimator>().InstancePerLifetimeScope();
            
            // Both condition registrars are registered under IConditionRegistrar, and Autofac
            // keeps both. Resolving IEnumerable<IConditionRegistrar> yields the Slot282 registrar
            // and then the Puzzle registrar. A single resolve gets only the Puzzle registrar, the
            // last one registered.
            builder.RegisterType<Slot282ConditionRegistrar>().As<IConditionRegistrar>()
                .InstancePerLifetimeScope();
            builder.RegisterType<PuzzleConditionRegistrar>().As<IConditionRegistrar>()
                .InstancePerLifetimeScope();
            builder.RegisterType<NewGameStateMachineComponent>().As<BaseGameLogicComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>().As<DefaultIconModelComponent>().InstancePerLifetimeScope();
            // The footer component is specialised with the Slot253 footer type, so this slot
            // reuses that footer together with the total-win display.
            builder.RegisterType<FooterWithTotalWinComponent<Slot253Footer>>().As<FooterComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<SlotCenteringComponentLayout>().As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot231RegularSpinAnimationComponent>().As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot119FreeSpinsAnimationComponent>().As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot119ScatterAnimationComponent>().As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<ConditionalRandomSlotSoundComponent>().As<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot282ResponseModifier>().As<IResponseModifier<SpinResponse>>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot277StartSlotPopupValidator>().As<IStartSlotPopupValidator>()
                .InstancePerLifetimeScope();
            // From here on, types are registered only as themselves and not as an interface.
            // Consumers must depend on these concrete classes to receive the scoped instance.
            builder.RegisterType<Slot277SlotSwitcher>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot273IconsSwitcher>()
                .InstancePerLifetimeScope();
            builder.RegisterType<MultiEngineDefaultReelEngineComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Slot203JackpotTooltipComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
            builder.RegisterType<OutOfCoinsComponent>()
                .InstancePerLifetimeScope();
			builder.RegisterType<Slot282SlotModeSwitcherComponent>()
                .InstancePerLifetimeScope();
			// The auto-spin sound component is built by hand so it can be given the slot state
			// listener and the two sound names "free_spins_bg" and "reels_spin_1".
			builder.Register(c => new AlternativeAutoSpinsSoundComponent(c.Resolve<SlotStateListenerComponent>(), "free_spins_bg", "reels_spin_1")).InstancePerLifetimeScope();

        }
    }
}
