/*
 * Registers Slot 355's server API, service, response converter and request route configuration. It
 * also registers one shared writable response holder for start-game models and one for spin
 * models.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.Slot355.Api;
using TelmeRia.Slot.Slot.Slot355.Api.ApiService;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Services;

namespace TelmeRia.Slot.Slot.Slot355.Module
{
	public class Slot355MaasModule : Autofac.Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			base.Load(builder);

			// ExternallyOwned means the container never disposes these instances.
			builder.RegisterType<Slot355MaasApi>().As<ISlot355MaasApi>().ExternallyOwned();
			builder.RegisterType<Slot355Service>().As<ISlot355Service>().ExternallyOwned();
			builder.RegisterType<VellaTixResponseConverter>().As<IVellaTixResponseConverter>().ExternallyOwned();
			builder.RegisterType<Slot355MaasRequestConfiguration>().As<IMaasRequestRouteConfiguration>().SingleInstance();
			// One instance is exposed through both the read and the write interface, so a response
			// written through one is read through the other.
			builder.RegisterType<WritableResponseProvider<Slot355MaasStartGameModel>>()
				   .As<IResponseProvider<Slot355MaasStartGameModel>>()
				   .As<IWritableResponseProvider<Slot355MaasStartGameModel>>()
				   .SingleInstance();
			builder.RegisterType<WritableResponseProvider<Slot355MaasSpinModel>>()
				   .As<IResponseProvider<Slot355MaasSpinModel>>()
				   .As<IWritableResponseProvider<Slot355MaasSpinModel>>()
				   .SingleInstance();
		}
	}
}
