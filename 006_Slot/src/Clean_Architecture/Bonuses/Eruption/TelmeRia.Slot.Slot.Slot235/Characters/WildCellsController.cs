/*
 * Plays "show" on one wild holder node for each replaceable icon and returns a task that completes
 * when all these animations have finished.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
    internal class WildCellsController
    {
        private readonly List<ControlNode> _holders;
        
        public WildCellsController(ContainerNode scene)
        {
            var holder = scene.FindById<ContainerNode>("wild_holder");
            _holders = holder.FindAllByPattern<ControlNode>("wild_{0}");
        }

        public Task ShowAnimationsAsync(List<ReplaceableIcon> icons)
        {
            var tasks = new List<Task>();
            foreach (var icon in icons)
            {
                // icon.Position indexes the "wild_{0}" list, so it must be within that list.
                tasks.Add(_holders[icon.Position].PostStateMachineEventAsync("show"));
            }

            // An empty icon list gives a task that completes at once.
            return Task.WhenAll(tasks);
        }
    }
}
