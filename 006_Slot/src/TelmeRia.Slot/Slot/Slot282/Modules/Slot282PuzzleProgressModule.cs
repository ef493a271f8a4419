using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Slot.Components.PuzzleFeature;
using TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Slot.Slot282.Puzzle;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot282.Modules
{
    /// <summary>
    /// The puzzle feature of slot 282, registered as the puzzle slots 152 and 185 register theirs: its panel (the
    /// slot's own panel, view and component) on the regular engine, the puzzle's bonus (bonus id 31, as theirs: a
    /// guess), the activation factory, the extra-win listener and the end-of-bonus popup.
    /// </summary>
    public class Slot282PuzzleProgressModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot282PuzzleProgressPanelComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot282PuzzleProgressPanelView>().InstancePerLifetimeScope();
            builder.RegisterType<PuzzleFeatureActivationFactory>().As<IPuzzleFeatureActivationFactory>().InstancePerLifetimeScope();
            builder.Register(c => new PuzzleProgressBonus(c.Resolve<IStageHolder>(), c.Resolve<IEventAggregator>())
                    .WithBonusId(31)).As<ISlotBonus>()
                .InstancePerLifetimeScope();
            builder.Register(c => new Slot282PuzzleProgressPanel(
                    c.Resolve<Slot282PuzzleProgressPanelView>(),
                    c.Resolve<ISlotStateProvider>(),
                    new List<int>(),
                    c.Resolve<Slot277SlotSwitcherConfig>().RegularEngineIndex))
                .As<PuzzleProgressPanel>().InstancePerLifetimeScope();

            builder.RegisterType<Slot282BonusExtraWinEventListenerComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot282EndProgressBonusListenerComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot282EndProgressBonusPopupController>().ExternallyOwned();
        }
    }
}
