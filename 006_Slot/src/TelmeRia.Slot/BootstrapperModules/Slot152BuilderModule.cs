/*
 * Runs Slot119BuilderModule's registrations first, then adds slot 152's jackpot component, a
 * progress-popup event sender and a puzzle progress feature, each one instance per lifetime scope.
 */
using System.Collections.Generic;
using Autofac;
using Slots.Common;
using Slots.Common.Slot;
using Slots.Common.StagesBase;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Slot.Slot152;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot152: Slot119's machine with its own jackpot popup and a free spins popup on each scatter that gives free spins.
    /// </summary>
    public class Slot152BuilderModule : Slot119BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot152JackpotComponent>().InstancePerLifetimeScope();
            // For single resolves this replaces any PopupEventSenderComponent registered by the
            // base modules.
            builder.RegisterType<Slot152ProgressPopupEventSenderComponent>().As<PopupEventSenderComponent>().InstancePerLifetimeScope();

            // The puzzle feature that Slot152Builder inserts, registered as Slot185BuilderModule registers its own.
            builder.RegisterType<PuzzleProgressPanelComponent>().InstancePerLifetimeScope();
            // Registered by its full name and as itself only; no constructor arguments are given,
            // so Autofac autowires them.
            builder.RegisterType<TelmeRia.Slot.MultiEngine.MultiEngineDefaultReelEngineComponent>().InstancePerLifetimeScope();
            builder.RegisterType<PuzzleConditionRegistrar>().As<IConditionRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<PuzzleProgressPanelView>().InstancePerLifetimeScope();
            builder.RegisterType<PuzzleFeatureActivationFactory>().As<IPuzzleFeatureActivationFactory>().InstancePerLifetimeScope();
            // The bonus gets id 31 through WithBonusId on the freshly built object and is exposed
            // only as ISlotBonus.
            builder.Register(c => new PuzzleProgressBonus(c.Resolve<IStageHolder>(), c.Resolve<IEventAggregator>())
                    .WithBonusId(31)).As<ISlotBonus>()
                .InstancePerLifetimeScope();
            // The panel takes the per-scope view and slot state provider, an empty list and the
            // literal 1.
            builder.Register(c => new PuzzleProgressPanel(c.Resolve<PuzzleProgressPanelView>(), c.Resolve<ISlotStateProvider>(), new List<int>(), 1))
                .InstancePerLifetimeScope();
        }
    }
}
