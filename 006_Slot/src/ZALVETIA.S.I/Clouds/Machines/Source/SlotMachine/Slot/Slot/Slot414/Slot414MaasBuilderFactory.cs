/*
 * Builds this game's components through a Slot414Builder over a bootstrapper for the given Autofac
 * scope, starting in portrait orientation.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot414
{
   public class Slot414MaasBuilderFactory : IComponentsBuilderFactory
   {
      public GameOrientation InitialOrientation { get => GameOrientation.Portrait; }
      
      public ICommonComponentsBuilder Create(ILifetimeScope scope)
      {
         return new Slot414Builder(new SlotBootstrapper(scope));
      }
   }
}
