using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Maas.Request;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Maas.Response.Processing;
using TelmeRia.Shared.Managers;

namespace TelmeRia.Shared.Maas.Modules
{
    /// <summary>
    /// What every Maas slot shares: its bet manager, its spin (through its Maas routes), the guid of its requests, the request dto registry, the
    /// processing of the features of its raw responses and the converters of the Maas dtos to the slot's models.
    /// A slot's own module registered after it replaces any of them.
    /// </summary>
    public class MaasCommonSlotBuilderModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<MaasDefaultBetManager>().AsSelf().As<GameFeatureManager>().InstancePerLifetimeScope();

            builder.RegisterType<RequestGuidManager>().As<IRequestGuidManager>().InstancePerLifetimeScope();
            // the spin through the slot's Maas routes (the route the last response named), which the slots' spin requestor decorators wrap
            builder.RegisterType<TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor.MaasSpinRequestor>().AsSelf()
                .As<ISpinRequestor<SpinResponse>>().InstancePerLifetimeScope();
            builder.RegisterType<MaasRequestDtoProvider>().As<IMaasRequestDtoProvider>().As<IMaasRequestDtoRegistrar>().InstancePerLifetimeScope();
            builder.RegisterType<RawResponseProcessor>().As<IRawResponseProcessor>().InstancePerLifetimeScope();

            builder.RegisterType<DefaultSlotMysteryIconProvider>().As<ISlotMysteryIconProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ViewReelsProvider>().AsSelf().As<IProvider<GameField, List<List<int>>>>().InstancePerLifetimeScope();
            builder.RegisterType<WinLinesProvider>().AsSelf().As<IProvider<Combinations, List<Line>>>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressStateProvider>().AsSelf().As<IProvider<ProgressStateDto, MaasProgressStateModel>>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressUpdateProvider>().AsSelf().As<IProvider<ProgressUpdateDto, MaasProgressUpdateModel>>().InstancePerLifetimeScope();

            // the Maas listener components that the builders add (ConfigureMaasComponents)
            builder.RegisterType<TelmeRia.Shared.Slot.Components.Route.MaasRouteChangeEventListenerComponent>().InstancePerLifetimeScope();
            builder.RegisterType<TelmeRia.Shared.Slot.Components.Sku.MaasPowerPlaySkuFeatureListenerComponent>().InstancePerLifetimeScope();

            // the footer's common parts (its win amount controller and state workers) and the win line action factory
            // over the machine's win line action providers, which the Maas machines' workers take
            builder.RegisterModule<TelmeRia.Shared.Slot.Footer.Modules.FooterCommonModule>();
            builder.RegisterType<TelmeRia.Slot.Actions.Lines.WinLineActionFactory>().InstancePerLifetimeScope();

            // the extra win's worker (big, mega... win of the response) that the Maas machines' workers name "ExtraWin"
            builder.RegisterType<TelmeRia.Shared.Popups.ExtraWin.Worker.ExtraWinWorker>().AsSelf().Named<TelmeRia.Shared.Slot.WorkersInfra.Workers.IWorker>("ExtraWin").InstancePerLifetimeScope();
            // and the extra win controller it plays them with (the slot's big, mega and super win popups)
            builder.RegisterModule<TelmeRia.Shared.BootstrapperModules.CustomExtraWinModule>();

            builder.RegisterModule<MaasSlotRequestsModule>();
        }
    }
}
