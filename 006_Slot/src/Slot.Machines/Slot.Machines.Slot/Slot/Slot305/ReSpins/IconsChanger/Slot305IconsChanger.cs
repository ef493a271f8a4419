/*
 * Switches the configured icon nodes to the respin look or the giant-respin look by posting
 * "green" or "red" to the state machine of each node.
 */
namespace TelmeRia.Slot.Slot.Slot305.ReSpins.IconsChanger
{
    using System.Collections.Generic;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using Monosyne.Ext;
    using Slots.Common.Utils;

    internal class Slot305IconsChanger : Slot305IconsChangerBase
    {
        public Slot305IconsChanger(IMultiIconModel multiIconModel, int engineIndex, IList<int> iconsIds)
            : base(multiIconModel, engineIndex, iconsIds)
        {
        }

        public void ChangeToReSpins()
        {
            Icons.ForEach(x => x.PostStateMachineEvent("green"));
        }

        public void ChangeToGiantReSpins()
        {
            Icons.ForEach(x => x.PostStateMachineEvent("red"));
        }
    }
}
