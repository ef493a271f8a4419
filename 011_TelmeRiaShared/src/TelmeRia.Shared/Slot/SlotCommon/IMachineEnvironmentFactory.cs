using TelmeRia.Shared.Slot.EnvironmentComponents;

using Slots.Common.Machines.Miscellaneous;

namespace TelmeRia.Slot.SlotCommon;

public interface IMachineEnvironmentFactory
{
    MachineEnvironment Create(LoadContext loadContext);
}
