/*
 * Wires the progress panel and average bet pieces into an Autofac container, so each lifetime
 * scope gets one shared instance of every registered provider, controller, worker and component,
 * and whatever that scope resolves receives those same instances.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot277.AverageBet;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Slot.Slot.Slot339.Progress.AverageBet.Component;
using TelmeRia.Slot.Slot.Slot339.Progress.AverageBet.Controller;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.Worker;

namespace TelmeRia.Slot.Slot.Slot339.Modules
{
	public class Slot339ProgressPanelModule : Module
	{
		protected override void Load( ContainerBuilder builder )
		{
			builder.RegisterType<Slot339ProgressPanelDataProvider>().As<ISlot339ProgressPanelDataProvider>().InstancePerLifetimeScope();
			// Registered without As, so these types can be resolved only by their concrete class,
			// not through an interface.
			builder.RegisterType<Slot339ProgressBarController>().InstancePerLifetimeScope();
			builder.RegisterType<Slot339UpdateProgressPanelWorker>().InstancePerLifetimeScope();
			builder.RegisterType<Slot339RecoverProgressPanelWorker>().InstancePerLifetimeScope();
			builder.RegisterType<Slot339ResetProgressPanelWorker>().InstancePerLifetimeScope();
			builder.RegisterType<Slot339AverageBetIndicatorController>().As<ISlot339AverageBetIndicatorController>().InstancePerLifetimeScope();
			// The average bet data comes from the Slot277 provider type, exposed here under the
			// shared interface.
			builder.RegisterType<Slot277AverageBetProvider>().As<IAverageBetDataProvider>().InstancePerLifetimeScope();
			builder.RegisterType<Slot339AverageBetController>().As<IAverageBetController>().InstancePerLifetimeScope();
			builder.RegisterType<Slot339AverageBetInitComponent>().InstancePerLifetimeScope();
			builder.RegisterType<Slot339AverageBetUpdateComponent>().InstancePerLifetimeScope();
		}
	}
}
