/*
 * Registers the anticipation services for this slot, each shared within its lifetime scope: a
 * component, a provider, a slot-specific calculator, a controller and a reel anticipator factory.
 * The controller and the factory are built by hand so that each gets the scatter icon indices,
 * made by converting every scatter icon in IGraphicsSlotParams to its IconIndex. The controller
 * also takes the calculator and provider registered above, so those must stay resolvable as
 * IAnticipatorCalculator and IAnticipationProvider.
 */
using Autofac;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot332.Animations.Anticipation;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;


namespace TelmeRia.Slot.Slot.Slot332.Module
{
    public class Slot332AnticipationModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder
                .RegisterType<AnticipationComponent>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<AnticipationProvider>()
                .As<IAnticipationProvider>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot332AnticipationCalculator>()
                .As<IAnticipatorCalculator>()
                .InstancePerLifetimeScope();

            // The scatter index list is read from IGraphicsSlotParams when this controller is
            // first resolved in a scope, not when the container is built.
            builder
                .Register(c => new AnticipationController(c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i=>i.IconIndex), c.Resolve<IAnticipatorCalculator>(), c.Resolve<IAnticipationProvider>()))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();

            // The factory builds its own scatter index list in the same way as the controller, so
            // both see the same icons for a given graphics params instance.
            builder
                .Register(c => new Slot332AnticipatorFactory(
                    c.Resolve<TelmeRia.Core.IReelEngine>(), 
                    c.Resolve<ISlotUiControlFactory>(), 
                    c.Resolve<ISlotSceneProvider>(),
                    c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i=>i.IconIndex)))
                .As<IReelAnticipatorFactory>()
                .InstancePerLifetimeScope();
        }
    }
}
