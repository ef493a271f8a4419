/*
 * Autofac module that registers the ticket API and the session service as singletons. Every
 * resolve of ISharedSlotSessionService therefore shares one cached ticket.
 */
using Autofac;
using TelmeRia.Shared.SharedSlot.Ticket.Api;
using TelmeRia.Shared.SharedSlot.Ticket.Service;

namespace TelmeRia.Shared.SharedSlot.Ticket
{
    public class SharedSlotTicketModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SharedSlotTicketApi>().SingleInstance();
            // Registered only as the interface, so the concrete type cannot be resolved directly.
            builder.RegisterType<SharedSlotSessionService>().As<ISharedSlotSessionService>().SingleInstance();
        }
    }
}
