/*
 * Autofac module that registers the reservation API and the reservation service as single
 * instances. The API is registered under its concrete type, which the service takes directly; the
 * service is registered behind its interface.
 */
using Autofac;
using TelmeRia.Shared.SharedSlot.Balance.Api;
using TelmeRia.Shared.SharedSlot.Balance.Service;

namespace TelmeRia.Shared.SharedSlot.Balance
{
    public class SharedSlotBalanceModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SharedSlotBalanceReservationApi>()
                .SingleInstance();
            
            builder.RegisterType<SharedSlotBalanceReservationService>()
                .As<ISharedSlotBalanceReservationService>()
                .SingleInstance();
        }
    }
}
