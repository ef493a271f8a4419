/*
 * Builds one parallel action for a batch of bank pigs. Each pig's "show" animation, or an empty
 * action when it has none, runs alongside a single call to the price update handler. Each pig
 * joins the caller's stuck list while the action is built, before it plays, so processors run
 * later for the same spin already see it.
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
    /// <summary>Bank pigs show their price as they stick and join the stuck icons (the copper and red pigs collect them).</summary>
    internal class Slot242BankPigProcessor : Slot242PigProcessorBase
    {
        public Slot242BankPigProcessor(Slot242Config slotConfig, IEventAggregator eventAggregator) : base(slotConfig, eventAggregator)
        {
        }

        public override AbstractIntervalAction GetPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            // An empty batch gives a zero-length action and leaves the stuck list unchanged.
            if (icons.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            var anims = new List<AbstractIntervalAction>();
            foreach (var icon in icons)
            {
                anims.Add(icon.IconScene.GetAnimation("show") ?? new EmptyIntervalAction(0));
                alreadyStickedIcons.Add(icon);
            }

            // OnPigPriceUpdate is called once per batch, running in parallel with the show
            // animations rather than after them.
            anims.Add(new FuncIntervalAction(OnPigPriceUpdate));
            return new ParallelInterval(anims);
        }
    }
}
