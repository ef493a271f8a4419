/*
 * Registers slot games, factories, storages, config managers and popup controllers with an Autofac
 * container builder, choosing ownership and sharing per type.
 */
using Autofac;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Slot.Slot.Slot111;
using TelmeRia.Slot.Slot.Slot83;
using TelmeRia.Slot.Slot.Slot159;
using TelmeRia.Slot.SlotCommon;


namespace TelmeRia.Slot.BootstrapperModules
{
    public class SlotsBaseModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // ExternallyOwned means the container never disposes these instances; disposal is left
            // to whoever resolves them.
            builder.RegisterType<ReelsGameFactory>().ExternallyOwned();
            builder.RegisterType<GraphicsSlotGame>().ExternallyOwned();
            // SingleInstance together with AsSelf and the interface means resolving either the
            // class or its interface returns the same shared instance.
            builder.RegisterType<CurrentSlotIdStorage>().AsSelf().As<ICurrentSlotIdStorage>().SingleInstance();
            builder.RegisterType<LastPlayedBetStorage>().AsSelf().As<ILastPlayedBetStorage>().SingleInstance();
            builder.RegisterType<MultiEngineSlotGame>().ExternallyOwned();
            builder.RegisterType<SlotBootstrapper>().ExternallyOwned();
            // These three can be resolved only through their interfaces, with one instance per
            // container.
            builder.RegisterType<SingleEngineConfigManager>().As<ISlotConfigManager>().SingleInstance();
            builder.RegisterType<SlotConfigLoadingController>().As<ISlotConfigLoadingController>().SingleInstance();
            builder.RegisterType<MultiEngineConfigManager>().As<IMultiEngineConfigManager>().SingleInstance();
            // These two are registered only under their own class.
            builder.RegisterType<SlotPopupController>().SingleInstance();
            builder.RegisterType<SlotStagePopupController>().SingleInstance();
            // One popup manager per lifetime scope, unlike the container-wide singletons above.
            builder.RegisterType<MachineOpenPopupManager>().As<IMachineOpenPopupManager>().InstancePerLifetimeScope();
            builder.RegisterType<SlotSomethingWentWrongPopupController>().ExternallyOwned();
            builder.RegisterType<Slot111SlotGame>().ExternallyOwned();
            builder.RegisterType<Slot111ReelsGame>().ExternallyOwned();
            builder.RegisterType<Slot83GraphicsSlotGame>().ExternallyOwned();
            builder.RegisterType<Slot159GraphicsSlotGame>().ExternallyOwned();
        }
    }
}
