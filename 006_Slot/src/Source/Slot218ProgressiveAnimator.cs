/*
 * Drives the scene nodes that show egg progress for each colour: one progress node per colour, a
 * shared basket node, and a panel that can be dimmed. Initialize finds all these nodes by id and
 * must run before any other method. Progress is shown by posting step_N state events. Each colour
 * maps to a number used both in the progress node ids and in the basket animation events.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot218.DataProvider;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot218.Progressive
{
    public class Slot218ProgressiveAnimator : SlotComponent, ISlot218ProgressiveAnimator
    {
        private AbstractNode _progression;
        private AbstractNode _basket;
        private Dictionary<ColoredEggsEnum, AbstractNode> _eggsProgressions;
        /// <summary>
        /// Pink maps to 0 and Red to 4. The number builds both the node id progression_N and the
        /// basket event anim_N.
        /// </summary>
        private readonly Dictionary<ColoredEggsEnum, int> _colorToIdMap = new Dictionary<ColoredEggsEnum, int>
        {
            {ColoredEggsEnum.Pink, 0},
            {ColoredEggsEnum.Green, 1},
            {ColoredEggsEnum.Blue, 2},
            {ColoredEggsEnum.Purple, 3},
            {ColoredEggsEnum.Red, 4},
        };

        public override void Initialize()
        {
            base.Initialize();

            _progression = MachineEnvironment.SlotScene.FindById<AbstractNode>("progression_panel");
            _basket = MachineEnvironment.SlotScene.FindById<AbstractNode>("progression_basket");

            _eggsProgressions = new Dictionary<ColoredEggsEnum, AbstractNode>();

            foreach (KeyValuePair<ColoredEggsEnum, int> item in _colorToIdMap)
            {
                _eggsProgressions.Add(item.Key, MachineEnvironment.SlotScene.FindById<AbstractNode>($"progression_{item.Value}"));
            }
        }

        public void SetProgress(ColoredEggsEnum egg, int value)
        {
            // Posts the state event without awaiting it. This is the instant counterpart to
            // UpdateProgressAsync and does not animate the basket.
            _eggsProgressions[egg].PostStateMachineEvent($"step_{value}");
        }

        public async Task UpdateProgressAsync(ColoredEggsEnum egg, int value)
        {
            // The basket task is started before the egg step is awaited, so the two animations run
            // side by side. Awaiting it afterwards makes the method wait for both.
            Task basketTask = _basket.PostStateMachineEventAsync($"anim_{_colorToIdMap[egg]}");
            await _eggsProgressions[egg].PostStateMachineEventAsync($"step_{value}");
            await basketTask;
        }

        public void DimProgress()
        {
            _progression.PostStateMachineEvent("dimmed");
        }

        public void UnDimProgress()
        {
            _progression.PostStateMachineEvent("default");
        }

        public void Clear()
        {
            // Resets each colour to step_0 through the non-awaiting SetProgress.
            foreach (ColoredEggsEnum egg in _eggsProgressions.Keys)
            {
                SetProgress(egg, 0);
            }
        }
    }
}
