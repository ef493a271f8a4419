/*
 * Supplies a portrait starting orientation and, for each lifetime scope passed in, a new
 * Slot370Builder wrapped around a SlotBootstrapper created from that scope.
 */
using Autofac;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;
using GameOrientation = Slots.Common.Screen.GameOrientation;

namespace TelmeRia.Slot.Slot.Slot370;

public class Slot370MaasBuilderFactory : TelmeRia.Slot.Factory.IComponentsBuilderFactory
{
	public GameOrientation InitialOrientation => GameOrientation.Portrait;

	public ICommonComponentsBuilder Create(ILifetimeScope scope)
	{
		return new Slot370Builder(new SlotBootstrapper(scope));
	}
}
