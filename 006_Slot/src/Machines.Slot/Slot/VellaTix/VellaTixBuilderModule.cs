/*
 * Adds this machine's Autofac registrations on top of the Slot277 module. It adds the shared and
 * VellaTix modules, then registers VellaTix implementations for bonus types, bet multipliers, cash
 * icons, free spins, denominations, conditions, request routes and the footer. The base module
 * loads first. Autofac uses the last registration as a service's default, so these entries replace
 * the inherited ones where they share a service type. Entries without As are resolvable only as
 * their own concrete type.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.ExternalBonusGame;
using TelmeRia.Shared.Maas.Modules;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Common;
using TelmeRia.Shared.Slot.Common.Environment;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.IconModel;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Shared.Slot.TotalBetMultiplier;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.VellaTix.ApiService;
using TelmeRia.Slot.Slot.VellaTix.CashIcons;
using TelmeRia.Slot.Slot.VellaTix.Footer;
using TelmeRia.Slot.Slot.VellaTix.Providers;
using TelmeRia.Slot.Slot.VellaTix.Services;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination;
using TelmeRia.Slot.Slot.Slot277.FreeSpins;
using TelmeRia.Slot.Slot.Slot277.Icons;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;
using TelmeRia.Slot.Slot.Slot277.SuperBonus;

namespace TelmeRia.Slot.Slot.VellaTix
{
    public class VellaTixBuilderModule : Slot277BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Must come first so the registrations below override the Slot277 defaults, not the
            // other way round.
            base.Load(builder);

            builder.RegisterModule<MaasCommonSlotBuilderModule>();
            builder.RegisterModule<VellaTixModule>();
            // One shared instance for the whole container, unlike the per-scope registrations
            // around it.
            builder.RegisterType<TelmeRia.Shared.Maas.Services.MaasPersonalJackpotRestoreBonusService>().As<TelmeRia.Shared.Maas.Services.IMaasPersonalJackpotRestoreBonusService>().SingleInstance();

            builder.RegisterType<VellaTixsFsRecoveryBehavior<SpinResponse>>()
                .As<IStateMachineBehavior>()
                .InstancePerLifetimeScope();

            builder.RegisterType<VellaTixBonusGameTypeProvider>()
                .As<ISlotBonusGameTypeProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<LevelExperienceComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<VellaTixTotalBetMultiplierService>()
                .As<ITotalBetMultiplierService>()
                .InstancePerLifetimeScope();

            // ExternallyOwned means the container never disposes these instances; their owner
            // must.
            builder.RegisterType<ForceRecoveryExternalBonusRecoveryStrategy>()
                .As<IExternalBonusRecoveryStrategy>()
                .ExternallyOwned();

            builder.RegisterType<VellaTixScatterGameDataProvider>()
                .As<ISlot277ScatterGameDataProvider>()
                .ExternallyOwned();

            builder.RegisterType<VellaTixSuperBonusDataProvider>()
                .As<ISlot277SuperBonusDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<VellaTixCashIconsController>()
                .As<ICashIconsController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<VellaTixDenominationDataProvider>()
                .As<IDenominationDataProvider>()
                .InstancePerLifetimeScope();

            // Registered by a lambda because the component also needs the config's box indexes and
            // a one-element array holding the free-spins engine index, which no container type
            // provides. Both values come from the resolved Slot277FreeSpinsConfig.
            builder.Register(c => new VellaTixCashIconComponent(
                c.Resolve<IMultiIconModel>(),
                c.Resolve<IMultiReelEngine>(),
                c.Resolve<ICashIconsController>(),
                c.Resolve<IConditionProvider>(),
                c.Resolve<TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse>>(),
                c.Resolve<ITotalBetMultiplierService>(),
                c.Resolve<IAverageBetDataProvider>(),
                c.Resolve<Slot277FreeSpinsConfig>().BoxesIndexes,
                new[]
                {
                    c.Resolve<Slot277FreeSpinsConfig>().EngineIndex
                })).As<Slot277IconsCashComponent>().InstancePerLifetimeScope();

            builder.RegisterType<VellaTixFreeSpinUpdateComponent>()
                .As<Slot277FreeSpinsModeComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<RunnerComponentsLauncherComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<UpdateComponent>()
                .InstancePerLifetimeScope();

            // Wraps whatever ISpinRequestor is registered, so every spin request passes through
            // the multi-engine decorator first.
            builder.RegisterDecorator<MultiEngineDecoratorSpinRequestor, ISpinRequestor<SpinResponse>>();

            builder.RegisterType<VellaTixConditionRegistrar>()
                .InstancePerLifetimeScope();

            // The VellaTix registrar is not registered as IConditionRegistrar, so it is appended
            // by hand after the resolved list. Its IsSuperFreeSpinsGame condition looks up
            // IsSuperFreeSpins, which must already be available from the provider when it runs.
            builder.Register(c =>
                    new ConditionProvider(c.Resolve<IList<IConditionRegistrar>>()
                        .Append(c.Resolve<VellaTixConditionRegistrar>()).ToList()))
                .As<IConditionProvider>()
                .InstancePerLifetimeScope();

            // Exposes the resolved reel engine as an updatable. SingleInstance caches the first
            // engine resolved, for the life of the container.
            builder.Register(c => c.Resolve<IMultiReelEngine>())
                .As<IUpdatable>()
                .SingleInstance();

            builder.RegisterType<VellaTixCashIconsPriceDataProvider>()
                .SingleInstance();

            // Registered as themselves only, so consumers must ask for these concrete types.
            builder.RegisterType<ZentebexStartGameRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ZentebexSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ZentebexStartGameResponseProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ZentebexFreeSpinRouteProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ZentebexSpinResponseProvider>().InstancePerLifetimeScope();

            builder.RegisterType<VellaTixProviderRegistrar>()
                .As<IProviderRegistrar>()
                .InstancePerLifetimeScope();

            builder.RegisterType<VellaTixRequestDtoConfiguration>()
                .As<IMaasRequestDtoConfiguration>()
                .SingleInstance();
            
            builder.RegisterType<ZentebexRouteUpdateComponent>().InstancePerLifetimeScope();
            // Replaces the footer and game-logic defaults with the VellaTix versions for each
            // lifetime scope.
            builder.RegisterType<VellaTixFooterWithGameStateMachine>()
                .As<FooterComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<VellaTixGameLogicComponent>()
                .As<SpinGameLogicComponentListener>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineRightIconModelWithoutRecreationComponent>()
                .As<DefaultIconModelComponent>()
                .InstancePerLifetimeScope();
        }
    }
}
