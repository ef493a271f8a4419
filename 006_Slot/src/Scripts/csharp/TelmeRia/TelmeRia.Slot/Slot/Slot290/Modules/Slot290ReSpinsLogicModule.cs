/*
 * Registers with Autofac the services behind the re-spin feature: the end-of-re-spins popup, the
 * sticky icon processing chain, the fake reels chain, paytable and idle-sync helpers, and the
 * positioned-item pipeline that shows re-spin trigger icons. Most registrations are
 * InstancePerLifetimeScope, so every consumer in one scope shares one instance. Registrations of
 * the same service type are told apart by string names, and later registrations pick the right one
 * through ResolvedParameter.ForNamed. Each sound player is paired with a node scene provider that
 * is built from a fixed scene string and registered under the same name.
 */
using Autofac;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Modules.Infra;
using TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.End;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using TelmeRia.Slot.Slot.Slot290.ReSpins;
using TelmeRia.Slot.Slot.Slot290.ReSpins.FakeReels;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.ExpandSlot;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Nudging;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Popup;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Synchronization;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;

namespace TelmeRia.Slot.Slot.Slot290.Modules
{
    public class Slot290ReSpinsLogicModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<ReSpinPopupsCommonModule>();

            builder.RegisterModule<SplitedPopupsReSpinsEndPopupModule>();
            builder.RegisterType<CollapsingWinEndReSpinsPopupDataProvider>().As<IEndReSpinsPopupDataProvider>().InstancePerLifetimeScope();
            // Not scoped, so each resolve builds a new controller. ExternallyOwned stops the
            // container from disposing it. Consumers asking for the base class receive this
            // subclass.
            builder.RegisterType<Slot290SplitedPopupsReSpinsEndPopupController>().As<SplitedPopupsReSpinsEndPopupController>().ExternallyOwned();

            builder.RegisterType<Slot290StickyIconProcessor>().As<ISlot290StickyIconProcessor>().InstancePerLifetimeScope();
            // Autofac applies decorators in registration order, so a resolve returns the upgrade
            // decorator, which wraps the cash trigger decorator, which wraps
            // Slot290StickyIconProcessor. Swapping these two lines changes which one runs
            // outermost.
            builder.RegisterDecorator<Slot290CashStickyIconTriggerProcessorDecorator, ISlot290StickyIconProcessor>();
            builder.RegisterDecorator<Slot290StickyUpgradeIconProcessorDecorator, ISlot290StickyIconProcessor>();

            builder.RegisterType<Slot290ReSpinsFakeReelsProvider>().As<IFakeReelsProvider>().InstancePerLifetimeScope();
            // A lambda is used here because the third argument is a value read from
            // Slot290ReSpinConfig at resolve time, not a service. It is registered only as its own
            // type, so it is reached through the decorator below.
            builder
                .Register(c => new SelectedMultiEngineFakeReelsController(c.Resolve<IMultiEngineIconEnumerators>(),
                                                                          c.Resolve<IFakeReelsProvider>(),
                                                                          c.Resolve<Slot290ReSpinConfig>().EngineIndexes))
                .InstancePerLifetimeScope();
            // Consumers of IFakeReelsController get this decorator, which wraps the selected
            // controller above, which in turn uses the provider registered as IFakeReelsProvider.
            // The chain is provider, then selected controller, then masker decorator.
            builder
                .Register(c => new Slot290ReSpinsFakeReelMaskerIconsControllerDecorator(c.Resolve<Config.FakeReels.Slot290FakeReelsConfig>(),
                                                                                        c.Resolve<SelectedMultiEngineFakeReelsController>(),
                                                                                        c.Resolve<IMultiReelEngine>(),
                                                                                        c.Resolve<Slot290ReSpinConfig>().EngineIndexes))
                .As<IFakeReelsController>()
                .InstancePerLifetimeScope();

            // One shared instance per scope answers all three service types, so code holding any
            // of them sees the same switcher state.
            builder.RegisterType<DefaultMultiModeSlotSwitcher>().AsSelf().As<MultiModeSlotSwitcherBase>().As<IMultiModeSlotSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290ReSpinsReelsCleaner>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290PaytableHolder>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290PaytableControler>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290PaytableStateProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290PaytableStateHolder>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290NudgingDataProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290ReSpinTransitionHolder>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290NodeIdleEventObserver>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290IconIdleSynchronizer>().InstancePerLifetimeScope();

            builder.RegisterType<Slot290StickyIconsFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290StickyIconsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290StickyIconsWinLinesCalculator>().InstancePerLifetimeScope();
            // Among the ISlot290SoundPlayer registrations, the constructor gets the one named
            // ReSpinsWinLine, which plays through the "icon_win_rs" scene provider.
            builder.RegisterType<Slot290StickyIconsWinLinesProcessor>().WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot290SoundPlayer>(Sounds.ReSpinsWinLine)).InstancePerLifetimeScope();
            // The holder named ReSpins is the one built below with "rs_trigger_holder".
            builder.RegisterType<Slot290StickyIconsHolder>().WithParameter(Autofac.Core.ResolvedParameter.ForNamed<Slot290PositionedItemSceneHolder>(Holders.ReSpins)).InstancePerLifetimeScope();

            builder.RegisterType<MultiModeSwitcherInitComponent>().InstancePerLifetimeScope();

            // TypedParameter.From supplies the string to the constructor's string parameter.
            // Because this registration is Named only, it is reached by that name, not by a plain
            // resolve of the type.
            builder
                .RegisterType<Slot290PositionedItemSceneHolder>()
                .WithParameter(TypedParameter.From("rs_trigger_holder"))
                .Named<Slot290PositionedItemSceneHolder>(Holders.ReSpins)
                .InstancePerLifetimeScope();

            // Gets the trigger sound player and is exposed only under the name "ReSpinTrigger" for
            // the controller below.
            builder.RegisterType<Slot290ReSpinTriggerIconProcessor>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot290SoundPlayer>(Sounds.ReSpinTrigger))
                .Named<ISlot280PositionedItemProcessor>("ReSpinTrigger")
                .InstancePerLifetimeScope();

            // Registered both as itself and under the "ReSpinTrigger" name. Both resolve to the
            // same instance within a scope.
            builder.RegisterType<Slot290ReSpinTriggerIconCalculator>()
                .AsSelf()
                .Named<ISlot280PositionedItemCalculator>("ReSpinTrigger")
                .InstancePerLifetimeScope();

            // The literal "ReSpinTrigger" must match the names on the processor and the calculator
            // above, or the named parameters cannot be resolved. Autofac keys services by name and
            // type, so reusing this name for three service types does not clash.
            builder
                .RegisterType<Slot280PositionedItemController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot280PositionedItemCalculator>("ReSpinTrigger"))
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot280PositionedItemProcessor>("ReSpinTrigger"))
                .Named<Slot280PositionedItemController>("ReSpinTrigger")
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290NodeSceneProvider>()
                .WithParameter(TypedParameter.From("icon_win_rs"))
                .Named<ISlot290NodeSceneProvider>(Sounds.ReSpinsWinLine)
                .InstancePerLifetimeScope();

            // The scene provider named ReSpinsWinLine is fed into this player, so playback targets
            // the "icon_win_rs" scene.
            builder.RegisterType<Slot290SoundPlayer>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>(Sounds.ReSpinsWinLine))
                .Named<ISlot290SoundPlayer>(Sounds.ReSpinsWinLine)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290NodeSceneProvider>()
                .WithParameter(TypedParameter.From("trigger_rs"))
                .Named<ISlot290NodeSceneProvider>(Sounds.ReSpinTrigger)
                .InstancePerLifetimeScope();

            // Same pairing as the win-line player, but using the "trigger_rs" scene provider.
            builder.RegisterType<Slot290SoundPlayer>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>(Sounds.ReSpinTrigger))
                .Named<ISlot290SoundPlayer>(Sounds.ReSpinTrigger)
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// nameof yields "ReSpins", which is used as the registration name for the scene holder.
        /// </summary>
        private static class Holders
        {
            public const string ReSpins = nameof(ReSpins);
        }

        /// <summary>
        /// Each name here is used for two service types, a node scene provider and a sound player.
        /// This works because named registrations are keyed by name and service type together.
        /// </summary>
        private static class Sounds
        {
            public const string ReSpinsWinLine = nameof(ReSpinsWinLine);
            public const string ReSpinTrigger = nameof(ReSpinTrigger);
        }
    }
}
