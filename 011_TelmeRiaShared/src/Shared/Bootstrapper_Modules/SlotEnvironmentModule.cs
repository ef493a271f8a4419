/*
 * Autofac module that registers 34 concrete components, each with InstancePerLifetimeScope, so all
 * consumers inside one lifetime scope share a single instance of each and a child scope gets its
 * own. Thirty of them are also exposed under a service interface, two of those by string key.
 * Registration only records how to build each type. Instances are created lazily when something
 * resolves them, so the order of the calls below does not matter. Each interface appears once
 * here, so no registration in this module replaces another.
 */
using Autofac;
using TelmeRia.Core;
using TelmeRia.Shared.Managers;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.Sku;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.StateMachine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Shared.BootstrapperModules
{
    /// <summary>
    /// Only binds stuff needed by all machines
    /// </summary>
    public class SlotEnvironmentModule : Module
    {
        #region Methods

        /// <summary>
        /// Autofac runs Load when the module is added with RegisterModule. It creates no objects,
        /// so a component whose constructor needs an unregistered service fails later, at resolve
        /// time, not here.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // These four have no As clause, so Autofac exposes them only under their concrete
            // type, and a dependent must ask for the class itself to receive them.
            builder.RegisterType<StateMachineObserverComponent>().InstancePerLifetimeScope();
            builder.RegisterType<BonusClearExtraWinComponent>().InstancePerLifetimeScope();
            builder.RegisterType<BonusExtraWinComponent>().InstancePerLifetimeScope();

            builder.RegisterType<BaseGameSkuFeatureListenerComponent>()
                .InstancePerLifetimeScope();

            // AsSelf together with As gives one registration two services. Within a scope,
            // resolving ReelEngineDecoratorComponent and resolving IReelEngine return the same
            // object. The same holds for every AsSelf-plus-interface registration below.
            builder.RegisterType<ReelEngineDecoratorComponent>()
                .AsSelf()
                .As<IReelEngine>()
                .InstancePerLifetimeScope();

            // The interface is written with its full namespace because no using directive here
            // brings Slots.Common.Machines.Resources into scope.
            builder.RegisterType<SlotUiControlFactoryDecoratorComponent>()
                .AsSelf()
                .As<Slots.Common.Machines.Resources.ISlotUiControlFactory>()
                .InstancePerLifetimeScope();

            builder.RegisterType<ReelConfigProviderDecoratorComponent>()
                .AsSelf()
                .As<IReelsConfig>()
                .InstancePerLifetimeScope();


            builder.RegisterType<RhombusReelEngineDecoratorComponent>()
                .AsSelf()
                .As<IRhombusReelEngine>()
                .InstancePerLifetimeScope();

            // Only the closed type IResponseProvider<SpinResponse> is registered, so a dependent
            // must ask for exactly that type argument to get this component.
            builder.RegisterType<SpinResponseProviderDecoratorComponent>()
                .AsSelf()
                .As<IResponseProvider<SpinResponse>>()
                .InstancePerLifetimeScope();

            // One registration under two footer interfaces, so ISpinStopFooter and
            // IFooterWithTotalWin resolve to the same instance in a scope, and any state it holds
            // is seen through both.
            builder.RegisterType<SpinStopFooterDecoratorComponent>()
                .AsSelf()
                .As<ISpinStopFooter>()
                .As<IFooterWithTotalWin>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotSceneProviderDecoratorComponent>()
                .AsSelf()
                .As<ISlotSceneProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<BetManagerProviderDecoratorComponent>()
                .AsSelf()
                .As<IBetManagerProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<IconModelDecoratorComponent>()
                .AsSelf()
                .As<IIconModel>()
                .InstancePerLifetimeScope();

            builder.RegisterType<IconEnumeratorDecoratorComponent>()
                .AsSelf()
                .As<IIconEnumerator>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiReelEngineDecoratorComponent>()
                .AsSelf()
                .As<IMultiReelEngine>()
                .InstancePerLifetimeScope();

            // Keyed registration: a plain IReelSoundModel dependency does not see it, and
            // consumers must ask for the key RegularSounds, for example with ResolveKeyed or an
            // IIndex lookup. The key is an ordinary string, so a misspelled key finds no
            // registration.
            builder.RegisterType<ReelSoundModelDecoratorComponent>()
                .AsSelf()
                .Keyed<IReelSoundModel>("RegularSounds")
                .InstancePerLifetimeScope();

            // Same interface under a second key, FreeSpinsSounds. The distinct keys let both sound
            // models exist side by side in one scope without either replacing the other.
            builder.RegisterType<FreeSpinReelSoundModelDecoratorComponent>()
                .AsSelf()
                .Keyed<IReelSoundModel>("FreeSpinsSounds")
                .InstancePerLifetimeScope();

            builder.RegisterType<SlotStateProviderDecoratorComponent>()
                .AsSelf()
                .As<ISlotStateProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<GameConfigDecoratorComponent>()
                .AsSelf()
                .As<IGameConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<LineModelDecoratorComponent>()
                .AsSelf()
                .As<ILineModelProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineLinesRendererDecoratorComponent>()
                .AsSelf()
                .As<IMultiEngineReelsLinesObject>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineIconRenderObjectDecoratorComponent>()
                .AsSelf()
                .As<IMultiEngineIconRenderObjects>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineIconModelDecoratorComponent>()
                .AsSelf()
                .As<IMultiIconModel>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineReelsConfigsDecoratorComponent>()
                .AsSelf()
                .As<IMultiReelsConfigs>()
                .InstancePerLifetimeScope();

            builder.RegisterType<LineRendererDecoratorComponent>()
                .AsSelf()
                .As<IReelsLinesObject>()
                .InstancePerLifetimeScope();

            builder.RegisterType<IconRendererDecoratorComponent>()
                .AsSelf()
                .As<IReelsIconsObject>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiGameConfigDecoratorComponent>()
                .AsSelf()
                .As<IMultiGameConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineIconEnumeratorsDecoratorComponent>()
                .AsSelf()
                .As<IMultiEngineIconEnumerators>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineReelMappingDecoratorComponent>()
                .AsSelf()
                .As<IMultiEngineReelMapping>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineResponseHolderDecoratorComponent>()
                .AsSelf()
                .As<IMultiEngineResponseHolder>()
                .InstancePerLifetimeScope();

            builder.RegisterType<MultiEngineSlotParamsDecoratorComponent>()
                .AsSelf()
                .As<IMultiEngineSlotParams>()
                .InstancePerLifetimeScope();

            builder.RegisterType<StartGameResponseProviderDecoratorComponent>()
                .AsSelf()
                .As<IStartGameResponseProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AnticipatorActivatorDecoratorComponent>()
                .AsSelf()
                .As<IAnticipatorActivatorProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<SpinFacadeDecoratorComponent>()
                .AsSelf()
                .As<ISpinFacadeProvider>()
                .InstancePerLifetimeScope();
        }
        #endregion
    }
}
