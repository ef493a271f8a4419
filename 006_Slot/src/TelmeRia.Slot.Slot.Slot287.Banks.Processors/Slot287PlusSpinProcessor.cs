/*
 * Builds the bank animation for plus-spin icons. Every new icon plays its disappear animation, and
 * in the same parallel group the base processor's respin retrigger callback runs. The stuck list
 * is neither read nor changed.
 */
namespace TelmeRia.Slot.Slot.Slot287.Banks.Processors
{
    using System.Collections.Generic;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Config;
    using Slot.Slot242.Sticky;
    using Slots.Common;
    using static Monosyne.Ext.CommonNodeExtensions;

    internal class Slot287PlusSpinProcessor : Slot287BaseBankProcessor
    {
        public Slot287PlusSpinProcessor(Slot287Config slotConfig, IEventAggregator eventAggregator) : base(slotConfig, eventAggregator)
        {
        }

        public override AbstractIntervalAction GetBankIconAnimation(
            ref List<Slot242StickedIcon> alreadyStickedIcons, 
            List<Slot242StickedIcon> icons)
        {
            if (icons.Count == 0)
            {
                // With no new icons there is no animation and no retrigger.
                return new EmptyIntervalAction(0);
            }

            List<AbstractIntervalAction> anims = new List<AbstractIntervalAction>();
            foreach (var icon in icons)
            {
                // An icon without a disappear animation still adds a zero-length action.
                var anim = icon.IconScene.GetAnimation("disappear") ?? new EmptyIntervalAction(0);

                anims.Add(anim);
            }

            // The retrigger sits in the parallel group rather than after it, so it runs alongside
            // the disappear animations instead of waiting for them.
            anims.Add(new FuncIntervalAction(this.OnRespinRetrigger));

            return new ParallelInterval(anims);
        }
    }
}
