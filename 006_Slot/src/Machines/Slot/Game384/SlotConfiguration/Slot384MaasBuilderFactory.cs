/*
 * Supplies the Slot384 component builder over a bootstrapper for the given scope, with landscape
 * as the starting orientation.
 */
using Autofac;
using Slots.Common.Screen;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;

namespace TelmeRia.Slot.Slot.Slot384
{
    public class Slot384MaasBuilderFactory: IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Landscape;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot384Builder(new SlotBootstrapper(scope));            
        }
    }
}
