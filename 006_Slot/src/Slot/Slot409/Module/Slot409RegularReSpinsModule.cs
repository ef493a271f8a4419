/*
 * Configures the Autofac registrations for slot 409's regular re-spins: popups, counter, panel,
 * begin worker and its state-machine controller, mode engines, icon setters, re-spin processors,
 * sticky-icon logic and action providers. Most collaborators are linked by name, using the public
 * constants below or literal keys such as "BeginRespins" and "StickyRegularReSpins". A
 * registration and every parameter that requests it must therefore spell the same string. Most
 * components use InstancePerLifetimeScope, which gives one shared instance in each scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructure;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SingleStructureWithModes;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.RespinsSlot.Info;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
using TelmeRia.Shared.Slot.SlotMode;
using TelmeRia.Shared.Slot.WorkersInfra.StateMachine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Regular;
using TelmeRia.Slot.Slot.Slot409.Action.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.Model.Chest;
using TelmeRia.Slot.Slot.Slot409.Mystery;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.RegularRs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Panel;
using TelmeRia.Slot.Slot.Slot409.ReSpins.RegularReSpins.Processors;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot409.Worker;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409RegularReSpinsModule : global::Autofac.Module
    {
        /// <summary>
        /// These are registration keys. nameof yields the identifier itself, so RegularReSpins
        /// equals "RegularReSpins". They are public so that other code can resolve components by
        /// the same keys.
        /// </summary>
        public const string RegularStopActionProvider = nameof(RegularStopActionProvider);
        public const string RegularReSpins = nameof(RegularReSpins);
        public const string StartReSpin = nameof(StartReSpin);
        public const string StopReSpin = nameof(StopReSpin);

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterModule<ReSpinPopupsCommonModule>();
            builder.RegisterModule(new SingleStructureReSpinsStartPopupWithModesModule(
                global::TelmeRia.Shared.Popups.PopupClosingStructureType.Moscow));
            builder.RegisterModule(new SingleStructureReSpinsEndPopupModule(
                global::TelmeRia.Shared.Popups.PopupClosingStructureType.Moscow));
            builder.RegisterModule<ReSpinsInfoPopupModule>();

            // This registration is named only, so this counter is reachable only by the key
            // "Regular". The registration below handles plain requests for the type.
            builder.Register(c => new Slot409ReSpinsCounter("Regular", "rs_counter", c.Resolve<ISlotSceneProvider>()))
                .Named<Slot409ReSpinsCounter>("Regular")
                .InstancePerLifetimeScope();

            // This is the default, unnamed registration of the same type. The TypedParameter
            // supplies "rs_counter" for a string constructor parameter, and the container fills
            // the other arguments.
            builder.RegisterType<Slot409ReSpinsCounter>().WithParameter(global::Autofac.TypedParameter.From("rs_counter")).InstancePerLifetimeScope();

            // The panel is limited to the Black and Brown chest types and registered only under
            // RegularReSpins. The controller below receives this instance through that name.
            builder.Register(c => new Slot409ReSpinsPanel("regular", "respin_panel", c.Resolve<ISlotSceneProvider>(),
                new[] { Slot409ChestType.Black, Slot409ChestType.Brown }))
                .Named<Slot409ReSpinsPanel>(RegularReSpins)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409ReSpinsPanelController>()
                .WithParameter(ResolvedParameter.ForNamed<Slot409ReSpinsPanel>(RegularReSpins)).InstancePerLifetimeScope();

            // The controller gets the worker whose Named key is "BeginRespins", and it also gets
            // that text as a string argument. If the worker's key changes without this ForNamed
            // changing too, resolution fails.
            builder.RegisterType<WorkerStateMachineController>().As<IStateMachineStateController>()
                .WithParameter(ResolvedParameter.ForNamed<IWorker>("BeginRespins")).WithParameter(global::Autofac.TypedParameter.From("BeginRespins")).InstancePerLifetimeScope();

            // No lifetime is set, so Autofac's default applies and each resolution builds a new
            // worker.
            builder.RegisterType<Slot409BeginReSpinsWorker>().Named<IWorker>("BeginRespins")
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(RegularStopActionProvider));

            builder.RegisterType<Slot409MysteryIconsReplacementController>().InstancePerLifetimeScope();

            // A lambda builds the provider so that the respin slot mode from Slot409SwitcherConfig
            // can be passed in. One registration carries two named services, so both names share
            // the same instance within a scope.
            builder.Register(c => new DefaultModeEnginesProvider(
                    c.Resolve<Slot409SwitcherConfig>().RespinSlotMode,
                    c.Resolve<ISlotSwitcherEngineConfig>(),
                    c.Resolve<IMultiReelEngine>(),
                    c.Resolve<IMultiEngineReelMapping>(),
                    c.Resolve<IResponseProvider<SpinResponse>>()))
                .Named<DefaultModeEnginesProvider>(RegularReSpins)
                .Named<ISlotModeEnginesProvider>(RegularReSpins)
                .InstancePerLifetimeScope();

            // The controller is bound to the RegularReSpins engines provider, not to any other
            // ISlotModeEnginesProvider registration.
            builder.RegisterType<Slot409RegularRsRetriggerController>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotModeEnginesProvider>(RegularReSpins))
                .InstancePerLifetimeScope();

            // AsSelf keeps plain resolution of the concrete type working alongside the two names.
            // TypedParameter.From(0) supplies 0 to its int parameter.
            builder.RegisterType<Slot409RegularRsIconSetter>()
                .AsSelf()
                .Named<Slot409RsIconSetterBase>(RegularReSpins)
                .Named<ISlot409RsIconSetter>(RegularReSpins)
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter.ForNamed<ISlotModeEnginesProvider>(RegularReSpins))
                .InstancePerLifetimeScope();

            // Autofac resolves named references only when a component is built, so the order of
            // these helper calls does not affect the name lookups above.
            RegisterRegularReSpins(builder);
            RegisterStickyLogic(builder);
            RegisterActionProviders(builder);
            RegisterRsLogic(builder);
        }


        private void RegisterRegularReSpins(ContainerBuilder builder)
        {
            // 0.ToString() gives "0", and this string is passed to every processor registered
            // here. The first four processors resolve the sticky controller named
            // "StickyRegularReSpins".
            builder.RegisterType<Slot409RegularBeginReSpinsProcessor>().As<IBeginReSpinsProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<Slot409StickyIconsController>("StickyRegularReSpins"))
                .WithParameter(TypedParameter.From(0.ToString()))
                .InstancePerLifetimeScope();

            // The spin and end processors receive the StopReSpin action provider. The
            // pre-processor below receives StartReSpin instead.
            builder.RegisterType<Slot409RegularReSpinsProcessor>().As<IReSpinsProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<Slot409StickyIconsController>("StickyRegularReSpins"))
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(StopReSpin))
                .WithParameter(TypedParameter.From(0.ToString()))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409RegularEndReSpinsProcessor>().As<IEndReSpinsProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<Slot409StickyIconsController>("StickyRegularReSpins"))
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(StopReSpin))
                .WithParameter(TypedParameter.From(0.ToString()))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409RegularRecoveryReSpinsProcessor>().As<IRecoveryReSpinsProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<Slot409StickyIconsController>("StickyRegularReSpins"))
                .WithParameter(TypedParameter.From(0.ToString()))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409RegularReSpinsPreProcessor>().As<IReSpinsPreProcessor>()
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(StartReSpin))
                .WithParameter(TypedParameter.From(0.ToString()))
                .InstancePerLifetimeScope();
        }

        private void RegisterRsLogic(ContainerBuilder builder)
        {
            // This processor receives the sticky icons provider that is registered under
            // RegularReSpins just below.
            builder.RegisterType<Slot409RegularRsChestFlowProcessor>().InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<Slot409StickyIconsProvider>(RegularReSpins));

            builder.RegisterType<Slot409StickyIconsNameConvention>().InstancePerLifetimeScope();

            // This registration is named only, so it is reachable through RegularReSpins and not
            // as a plain Slot409StickyIconsProvider.
            builder.RegisterType<Slot409StickyIconsProvider>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>("StickyRegularReSpins"))
                .Named<Slot409StickyIconsProvider>(RegularReSpins)
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot409StickyQueryBuilder>().InstancePerLifetimeScope();
        }

        private void RegisterStickyLogic(ContainerBuilder builder)
        {
            // Sticky-icon registrations for regular re-spins are handed to their own module.
            builder.RegisterModule<Slot409StickyRegularRsLogicModule>();
        }

        private void RegisterActionProviders(ContainerBuilder builder)
        {
            // These are registered under the StartReSpin and StopReSpin keys that the processors
            // request by name.
            builder.RegisterType<Slot356StartReSpinActionProvider>()
                .Named<ISlotActionProvider>(StartReSpin).InstancePerLifetimeScope();

            // The stop provider receives the reel sound model keyed "RegularSounds"; ForKeyed
            // matches a keyed registration, not a named one.
            builder.RegisterType<Slot409ReSpinsSlotStopActionProvider>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .Named<ISlotActionProvider>(StopReSpin).InstancePerLifetimeScope();
        }
    }
}
