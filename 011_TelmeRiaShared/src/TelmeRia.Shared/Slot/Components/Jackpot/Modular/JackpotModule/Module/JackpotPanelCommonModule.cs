using Autofac;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell.Builders;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Condition;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Controller;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module
{
    /// <summary>
    /// What the jackpot panel's items (JackpotPanelItemModule, one per jackpot) share: the default panel configs
    /// (a machine's own registrations after this module replace them), the panel's nodes, the item controls'
    /// holder and their lifetime, the panel's controller (updates its items), the counting cells and the panel's conditions.
    /// </summary>
    public class JackpotPanelCommonModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelConfigModule>();

            builder.RegisterType<JackpotControlHolder>()
                .AsSelf()
                .As<IJackpotControlProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<JackpotPanelLifetimeController>()
                .AsSelf()
                .InstancePerLifetimeScope();

            builder.RegisterType<JackpotPanelController>()
                .As<IJackpotPanelController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<JackpotPanelDataProvider>()
                .As<IJackpotPanelDataProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<JackpotCommonPanelUiHolder>().InstancePerLifetimeScope();
            // the panel shown (base game, re-spins, free spins...), which a machine's own registration replaces
            builder.RegisterType<TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher.ActiveJackpotPanelController>()
                .As<TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher.IActiveJackpotPanelController>()
                .As<TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher.IActiveJackpotPanelProvider>()
                .InstancePerLifetimeScope();
            builder.RegisterType<JackpotPanelCountingUiElementsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<JackpotPanelStaticTextUiProvider>().InstancePerLifetimeScope();
            builder.RegisterType<JackpotPanelItemAnimationController>().InstancePerLifetimeScope();

            builder.RegisterType<ConfigJackpotCellPropsProvider>()
                .As<IJackpotCellPropsProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<JackpotLineCellsBuilder>()
                .As<IJackpotLineCellsBuilder>()
                .InstancePerLifetimeScope();

            // the panel's update on a bet change, which the builders add (AddDefaultJackpotComponents)
            builder.RegisterType<TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Component.JackpotPanelBetUpdateComponent>().InstancePerLifetimeScope();

            builder.RegisterType<JackpotPanelConditionRegistrar>()
                .As<IConditionRegistrar>()
                .InstancePerLifetimeScope();
        }
    }
}
