using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Slot.Slot134.SubstituteWild
{
    /// <summary>
    /// Finds, on the reels of the current spin, the cells that hold any of the given icons (the icons that a substitute
    /// wild replaces); initialized with the machine's environment before the first search.
    /// </summary>
    public interface IIconsFinder
    {
        void Initialize(MachineEnvironment machineEnvironment);

        IList<IconIndex> FindIcons(params int[] icons);
    }
}
