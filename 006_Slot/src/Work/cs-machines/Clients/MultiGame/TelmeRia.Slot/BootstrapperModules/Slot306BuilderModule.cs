/*
 * Extends the slot 105 wiring for slot 306. After the base load, it swaps in a
 * FooterWithGameStateMachine footer over FooterWithTotalWinWithoutLines, a free-spins total-win
 * controller and the slot 256 footer event sender.
 */
using Autofac;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot256;
using TelmeRia.Slot.Slot.Slot256.SlotEventSenders;

namespace TelmeRia.Slot.BootstrapperModules
{
    public class Slot306BuilderModule : Slot105BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<FooterWithGameStateMachine<FooterWithTotalWinWithoutLines>>()
                .As<FooterComponent>().InstancePerLifetimeScope();
            
            // With no As or lifetime call, Autofac registers this type as itself and creates a new
            // instance on each resolve.
            builder.RegisterType<TotalWinAnimationComponentNew>();
            
            builder.RegisterType<FooterFreeSpinsTotalWinController>()
	            .As<IFooterFreeSpinsTotalWinController>()
	            .InstancePerLifetimeScope();
            builder.RegisterType<Slot256FooterEventSenderComponent>().As<FooterEventSenderComponent>()
				.InstancePerLifetimeScope();
        }
    }
}
