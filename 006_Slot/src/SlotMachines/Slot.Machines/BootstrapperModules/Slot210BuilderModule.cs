/*
 * Registers the Autofac services for machine 210 on top of the dynamic state machine module. It
 * covers the respin state machine behaviors and adapter, graphics params, the reel engine, the
 * per-slot config, and the icon, footer and layout components. It also covers spin requestor
 * decoration, response modification, and the feature, sound and animation components. Almost every
 * registration is per lifetime scope, so within one scope each service resolves to one shared
 * instance. base.Load runs first so that these later registrations take precedence over any base
 * registration of the same service when a single instance is resolved.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.PolylineSheetInfra.Loader;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.Slot.Slot210;
using TelmeRia.Slot.Slot.Slot210.Config;
using TelmeRia.Slot.Slot.Slot210.IdleIconsAnimation;
using TelmeRia.Slot.Slot.Slot210.ReelAnticipator;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.ReponseModifiers;
using Slots.Common.Utils;
using IStateMachineBehavior = TelmeRia.Core.BaseGame.GenericStateMachine.IStateMachineBehavior;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot210BuilderModule : DynamicGameStateMachineBuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Must stay first: Autofac resolves a single service to its last registration. If the
            // base were called afterwards, any base registration of a service replaced below
            // (footer, icon model, reel engine and others) would win instead.
            base.Load(builder);
            
            //ReSpin
            builder.RegisterType<Shared.Slot.RespinsSlot.ReSpinGameStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            // Several behaviors share the IStateMachineBehavior service. Resolving
            // IEnumerable<IStateMachineBehavior> gives all of them in registration order, while a
            // single resolution gives only the last one registered.
            builder.RegisterType<Shared.Slot.RespinsSlot.RespinFreeSpinEndOverlapBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            builder.RegisterType<Shared.Slot.RespinsSlot.ExtraWin.ReSpinExtraWinStateMachineBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();
            // One adapter instance per scope serves both interfaces. Code that resolves the
            // generic game state machine and code that resolves the respins state machine
            // therefore work on the same object and its state.
            builder.RegisterType<Shared.Slot.RespinsSlot.RespinsGenericGameStateMachineAdapter<SpinResponse>>()
                .As<IGameStateMachine<SpinResponse>>()
                .As<Shared.Slot.RespinsSlot.IRespinsStateMachine<SpinResponse>>()
                .InstancePerLifetimeScope();

            // The factory lambda runs on first resolution in a scope and pulls the sheet loader
            // and slot id storage from that same scope.
            builder.Register<Slot210SlotParams>(c => new Slot210SlotParams(
                    c.Resolve<PolylineSheetLoader>(),
                    c.Resolve<ICurrentSlotIdStorage>()))
                .As<IGraphicsSlotParams>()
                .InstancePerLifetimeScope();

            // The engine is built with fixed literal arguments that are passed as given. As the
            // last ReelEngineComponentBase registration here, it is the one a single resolution
            // returns.
            builder.Register(c => new RhombusReelEngineComponent(
                    new[] { 4, 3, 4, 3, 4 },
                    new Shared.Slot.ReelEngineInfra.RhombusReelEngineOffsetCalculator(),
                    true))
                .As<ReelEngineComponentBase>()
                .InstancePerLifetimeScope();

            // The slot id is read when the config is first resolved in a scope, not when the
            // module loads, so the id storage must already hold the current slot by then.
            // Resolving as Slot210Config or as ICustomGameConfig returns the same loaded instance
            // within the scope.
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot210Config>(
                    c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId))
                .AsSelf()
                .As<ICustomGameConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Shared.Slot.SlotCommon.SymbolIconModelComponent>()
                .As<EnvironmentComponents.DefaultIconModelComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<FooterWithTotalWinComponent>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            // Every ISpinRequestor<SpinResponse> resolved from the container comes back wrapped in
            // ModifiableDecoratorSpinRequestor, whichever concrete requestor is registered
            // underneath.
            builder.RegisterDecorator<ModifiableDecoratorSpinRequestor, 
                TelmeRia.Core.BaseGame.GameStateMachine.ISpinRequestor<SpinResponse>>();

            builder.RegisterType<Slot210ResponseModifier>()
                .As<IResponseModifier<SpinResponse>>()
                .InstancePerLifetimeScope();

            // Registered only under its own type ScaleComponent; the two vectors are fixed
            // constructor arguments.
            builder.Register(c => new ScaleComponent(c.Resolve<Slots.Common.Utils.DeviceScreen>(), new Monosyne.Vector2D(-30, 5), new Monosyne.Vector2D(1.08f, 1.08f)))
               .InstancePerLifetimeScope();
            
            builder.RegisterType<SlotCenteringComponentLayout>()
                .As<SlotCenteringComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot210Helper>()
                .AsSelf()
                .As<ISlot210Helper>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot210ReelFeatureDetector>()
                .AsSelf()
                .As<ISlot210ReelFeatureDetector>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot210IconsFinder>()
                .AsSelf()
                .As<IIconsFinder>()
                .InstancePerLifetimeScope();

            // TypedParameter matches any constructor parameter of type string, so a constructor
            // with two string parameters would get this value for both. The same string is given
            // to the sticky icons, flying icons and respins components.
            builder.RegisterType<Slot210SubstituteWildComponent>()
                .WithParameter(TypedParameter.From("anim_icons_holder_0"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot210TwoBeastsGiftComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot210ScatterSelectionComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot210StickyIconsComponent>()
                .WithParameter(TypedParameter.From("anim_icons_holder_0"))
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot210FlyingIconsComponent>()
                .WithParameter(TypedParameter.From("anim_icons_holder_0"))
                .InstancePerLifetimeScope();

            // The idle holder resolves both as itself and as IIdleIconsAnimator, and both give the
            // same instance within a scope.
            builder.RegisterType<Slot210IdleIconsHolderComponent>()
                .WithParameter(TypedParameter.From("icons_holder"))
                .AsSelf()
                .As<IIdleIconsAnimator>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<AdditionalFreeSpinsBgComponent>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<TotalWinAnimationComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot210SoundComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<RandomSlotSoundsComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<WelcomeSoundComponent>()
                .InstancePerLifetimeScope();


            // Resolves both as its concrete type and as ISpecialReelAnimator, one instance per
            // scope.
            builder.RegisterType<Slot210SpecialReelAnimatorComponent>()
                .AsSelf()
                .As<ISpecialReelAnimator>()
                .InstancePerLifetimeScope();

            //lang animaitons
            builder.Register(c => new ParametricSingleLandingAnimationComponent<ParametricLandingAnimator>(
                    false,
                    1,
                    new[] { 1, 1, 1, 1, 1 },
                    new[] { 4, 6, 3 }))
                .As<ILandingAnimator>()
                .InstancePerLifetimeScope();
            
            // The icon id list and animation name array are literals, and the lambda builds a
            // fresh List once per lifetime scope.
            builder.Register(c => new LandedIconComponent(new List<int> { 2, 4, 6, 3, 5 }, "anim",
                    new[] { "anticipation", "idle", "loop", "shuffle", "drop", "merge" }))
                .InstancePerLifetimeScope();

            builder.RegisterType<CompositeLandingAnimatorComponent>()
                .InstancePerLifetimeScope();
            
            // These subclasses are registered under their base component types, so consumers that
            // request the base type receive the Slot210 variants.
            builder.RegisterType<Slot210RegularSpinAnimationComponent>()
                .As<RegularSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot210ScatterAnimationComponent>()
                .As<ScatterAnimationComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot210RespinFreeSpinAnimationComponent>()
                .As<FreeSpinAnimationComponent>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot210ReSpinsComponent>()
                .WithParameter(TypedParameter.From("anim_icons_holder_0"))
                .InstancePerLifetimeScope();
            
        }
    }
}
