/*
 * Registers the Slot320 jackpot services with Autofac, reusing the Slot291 jackpot data provider
 * and component plus a generic jackpot panel; most are one instance per lifetime scope, so
 * consumers in a scope share them.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using TelmeRia.Slot.Slot.Slot291.Jackpots;
using TelmeRia.Slot.Slot.Slot320.Jackpot;

namespace TelmeRia.Slot.Slot.Slot320.Modules
{
    public class Slot320JackpotModule: Module
    {
        #region Overrides of Module

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot320JackpotDataProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot320JackpotShowPopupProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot320JackpotPopupListenerComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot320JackpotPopupController>().As<ISlot320JackpotPopupController>()
                   .InstancePerLifetimeScope();
            // Gets a new instance on each resolve, and the container never disposes it, so whoever
            // resolves it must.
            builder.RegisterType<Slot320JackpotPopupShowController>().ExternallyOwned();

            // Both the concrete type and IJackpotDataProvider resolve to the same instance within
            // a scope.
            builder.RegisterType<Slot291JackpotDataProvider>().AsSelf().As<IJackpotDataProvider>().InstancePerLifetimeScope();
            // Its animation controller argument comes from the registration keyed Jackpot, not the
            // default one.
            builder.RegisterType<Slot291JackpotComponent>()
                   .WithParameter(ResolvedParameter.ForKeyed<ISlot221CashIconAnimationController>(
                                      Slot221CashIconAnimationType.Jackpot));

            builder.RegisterType<JackpotTooltipComponent>().InstancePerLifetimeScope();

            builder.RegisterType<JackpotPanel<DefaultJackpotPanelItem>>()
                   .As<IJackpotPanel<DefaultJackpotPanelItem>>()
                   .InstancePerLifetimeScope();
        }

        #endregion
    }
}
