/*
 * Registers the bonus game's controllers, providers, data filters and game mechanics with Autofac.
 * Controllers are created fresh on every resolve, while providers, filters, mechanics and the
 * storage data provider are shared within a lifetime scope. Three mechanics and three filters each
 * share one interface, and a processor is registered beside each group, so consumers can resolve
 * each group as a collection.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot384.Bonus.Controllers;
using TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders;
using TelmeRia.Slot.Slot.Slot384.Bonus.GameMechanics;
using TelmeRia.Slot.Slot.Slot384.Bonus.Providers;
using TelmeRia.Slot.Slot.Slot384.Bonus.Filters;

namespace TelmeRia.Slot.Slot.Slot384.Module
{
    public class Slot384BonusGameModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The four helpers register disjoint types, so the order of these calls does not
            // change what resolves.
            RegisterControllers(builder);
            RegisterProviders(builder);
            RegisterFilters(builder);
            RegisterGameMechanics(builder);

            // Registered only as its concrete type, so consumers must depend on the class, not an
            // interface.
            builder
                .RegisterType<Slot384BonusStorageDataProvider>()
                .InstancePerLifetimeScope();
        }

        private void RegisterGameMechanics(ContainerBuilder builder)
        {
            // Blue, red and green all register as ISlot384GameMechanic. Resolving
            // IEnumerable<ISlot384GameMechanic> yields the three in this order, while a single
            // resolve returns the last one registered, green.
            builder
                .RegisterType<Slot384BlueGameMechanic>()
                .As<ISlot384GameMechanic>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot384RedGameMechanic>()
                .As<ISlot384GameMechanic>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot384GreenGameMechanic>()
                .As<ISlot384GameMechanic>()
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot384GameMechanicProcessor>()
                .As<ISlot384GameMechanicProcessor>()
                .InstancePerLifetimeScope();
        }

        private void RegisterFilters(ContainerBuilder builder)
        {
            // Follows the same pattern as the mechanics but in green, red, blue order, so a single
            // ISlot384GameMechanicDataFilter resolve returns the blue filter.
            builder
                .RegisterType<Slot384GreenGameMechanicDataFilter>()
                .As<ISlot384GameMechanicDataFilter>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot384RedGameMechanicDataFilter>()
                .As<ISlot384GameMechanicDataFilter>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot384BlueGameMechanicDataFilter>()
                .As<ISlot384GameMechanicDataFilter>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot384GameMechanicsDataFilterProcessor>()
                .As<ISlot384GameMechanicDataFilterProcessor>()
                .InstancePerLifetimeScope();
        }

        private void RegisterProviders(ContainerBuilder builder)
        {
            // Providers are concrete-type registrations shared within a scope, so every consumer
            // in one scope gets the same instance.
            builder
                .RegisterType<Slot384HolderProvider>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot384StartBonusPopupDataProvider>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot384BonusGameDataProvider>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot384BoardPositionProvider>()
                .InstancePerLifetimeScope();
            
            builder
                .RegisterType<Slot384FakeRewardGenerator>()
                .InstancePerLifetimeScope();
        }

        private void RegisterControllers(ContainerBuilder builder)
        {
            // InstancePerDependency gives each consumer a new controller, so controllers share
            // nothing through the container except their scoped dependencies.
            builder
                .RegisterType<TelmeRia.Slot.Slot.Slot384.Bonus.Controllers.Slot384BonusMainController>()
                .InstancePerDependency();

            builder
                .RegisterType<Slot384BonusPopupController>()
                .InstancePerDependency();

            builder
                .RegisterType<TelmeRia.Slot.Slot.Slot384.Bonus.Controllers.Slot384MegaWinPopupController>()
                .InstancePerDependency();
            
            builder
                .RegisterType<Slot384GameController>()
                .InstancePerDependency();
            
            builder
                .RegisterType<Slot384BonusStateController>()
                .InstancePerDependency();
            
            builder
                .RegisterType<Slot384BonusUiController>()
                .InstancePerDependency();

            builder
                .RegisterType<Slot384GameController>()
                .InstancePerDependency();
        }
    }
}
