/*
 * Builds a MachineEnvironment from a load context.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents;


namespace TelmeRia.Slot.SlotCommon;

public interface IMachineEnvironmentFactory
{
    MachineEnvironment Create(LoadContext loadContext);
}
