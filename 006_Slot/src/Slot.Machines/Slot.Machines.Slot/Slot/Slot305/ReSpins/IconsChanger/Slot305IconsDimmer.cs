/*
 * Dims the configured icon nodes by posting "dimmed" to their state machines and restores them by
 * posting "default".
 */
namespace TelmeRia.Slot.Slot.Slot305.ReSpins.IconsChanger
{
    using System.Collections.Generic;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using Monosyne.Ext;
    using Slots.Common.Utils;

    internal class Slot305IconsDimmer : Slot305IconsChangerBase
    {
        public Slot305IconsDimmer(IMultiIconModel multiIconModel, int engineIndex, IList<int> iconsIds)
            : base(multiIconModel, engineIndex, iconsIds)
        {
        }

        public void DimIcons()
        {
            Icons.ForEach(x => x.PostStateMachineEvent("dimmed"));
        }

        public void UndimIcons()
        {
            Icons.ForEach(x => x.PostStateMachineEvent("default"));
        }
    }
}
