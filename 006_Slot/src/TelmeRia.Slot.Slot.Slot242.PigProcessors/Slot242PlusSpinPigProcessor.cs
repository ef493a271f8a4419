/*
 * Plus spin pig processor: for the icons passed in, it builds one parallel action that plays each
 * icon's "disappear" animation and sends the re-spin retrigger event. The list of icons stuck
 * before is not read.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.SlotCommon.Slot242;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot242.PigProcessors
{
    /// <summary>A plus spin pig disappears and gives one more re-spin (as 287's plus spin processor).</summary>
    internal class Slot242PlusSpinPigProcessor : Slot242PigProcessorBase
    {
        public Slot242PlusSpinPigProcessor(Slot242Config slotConfig, IEventAggregator eventAggregator) : base(slotConfig, eventAggregator)
        {
        }

        public override AbstractIntervalAction GetPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            // With no icons, a zero-length action is returned and the retrigger event is never
            // sent.
            if (icons.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            var anims = new List<AbstractIntervalAction>();
            foreach (var icon in icons)
            {
                // An icon whose scene has no "disappear" animation adds a zero-length action, so
                // the parallel group never gets a null member.
                anims.Add(icon.IconScene.GetAnimation("disappear") ?? new EmptyIntervalAction(0));
            }

            // The retrigger call is one more member of the parallel group, not a step queued after
            // the animations.
            anims.Add(new FuncIntervalAction(OnRespinRetrigger));
            return new ParallelInterval(anims);
        }
    }
}
