/*
 * Registers with Autofac a composite start-slot controller named CompositeStartSlotController,
 * built from the named progress and play-bonus controllers resolved in that order.
 */
using Autofac;
using TelmeRia.Shared.Popups.StartSlot;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus.Service;

public class Slot376BuyBonusStartConfigurationModule : Autofac.Module
{
    protected override void Load(ContainerBuilder builder)
    {
        base.Load(builder);
        builder.Register(c => new CompositeStartSlotController(c.ResolveNamed<IStartSlotController>("ProgressStartSlotController"),
                c.ResolveNamed<IStartSlotController>("PlayBonusStartSlotController")))
            .Named<IStartSlotController>("CompositeStartSlotController");
    }
}
