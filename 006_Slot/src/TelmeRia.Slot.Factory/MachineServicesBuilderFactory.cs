using System;
using Autofac;
using Slots.Common.Screen;
using TelmeRia.Slot.Factory.Components;

namespace TelmeRia.Slot.Factory
{
    /// <summary>
    /// A machine's builder factory whose machine brings services of its own (a Maas machine's module: its API, its
    /// service, its request routes and its response holders, registered once for the machine): the machine's
    /// components builder is made over a scope that holds them.
    /// </summary>
    public class MachineServicesBuilderFactory : IComponentsBuilderFactory
    {
        private readonly IComponentsBuilderFactory machineFactory;
        private readonly Action<ContainerBuilder> registerServices;

        public MachineServicesBuilderFactory(IComponentsBuilderFactory machineFactory, Action<ContainerBuilder> registerServices)
        {
            this.machineFactory = machineFactory;
            this.registerServices = registerServices;
        }

        public GameOrientation InitialOrientation => machineFactory.InitialOrientation;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return machineFactory.Create(scope.BeginLifetimeScope(registerServices));
        }
    }
}
