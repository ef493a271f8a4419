/*
 * Builds a sequence with one segment per collecting pig. The stuck list is sorted by position, the
 * subclass chooses which stuck icons the pig collects, and the pig's price grows as their prices
 * are added. Each collected icon gives one step. After those steps, the win and respin win
 * handlers get the pig's total, its "show" animation plays, and a delay follows. The pig then
 * joins the stuck list, so a later pig in the same batch can collect it if GetCollectedIcons
 * selects it.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.SlotCommon.Slot242;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot242.PigProcessors
{
    /// <summary>
    /// A pig that collects the prices of pigs stuck before it (in their order on the reels): each price is counted into
    /// its text, then it shows its win (as 287's green and black emeralds).
    /// </summary>
    internal abstract class Slot242CollectingPigProcessor : Slot242PigProcessorBase
    {
        protected Slot242CollectingPigProcessor(Slot242Config slotConfig, IEventAggregator eventAggregator) : base(slotConfig, eventAggregator)
        {
        }

        /// <summary>
        /// Chooses, from the already sorted stuck list, the icons whose prices this pig adds up.
        /// </summary>
        protected abstract List<Slot242StickedIcon> GetCollectedIcons(List<Slot242StickedIcon> alreadyStickedIcons);

        /// <summary>
        /// Gets the pig's total collected price once all of its collection steps have played.
        /// </summary>
        protected abstract void OnPigWinUpdate(double win);

        public override AbstractIntervalAction GetPigAnimation(ref List<Slot242StickedIcon> alreadyStickedIcons, List<Slot242StickedIcon> icons)
        {
            if (icons.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            var anims = new List<AbstractIntervalAction>();
            foreach (var icon in icons)
            {
                // The sort is redone for every pig because the pig before it was appended at the
                // end. Since the list is passed by ref, the caller also ends up with the sorted
                // list.
                alreadyStickedIcons = alreadyStickedIcons.SortByPosition();
                // The price starts at zero so it holds only what this pig collects.
                icon.Price = 0;

                var texts = icon.IconScene.FindAllById<AbstractTextRendererNode>("coin_txt");
                var startAction = icon.IconScene.GetAnimation("number_update") ?? new EmptyIntervalAction(0);
                var collectedPrices = new List<AbstractIntervalAction>();
                foreach (var collected in GetCollectedIcons(alreadyStickedIcons))
                {
                    icon.Price += collected.Price;
                    // The running sum is captured per step: collected prices 2 then 3 make the
                    // text show 2, then 5, instead of 5 twice.
                    var priceClosure = icon.Price;

                    var priceUpdate = collected.IconScene.GetAnimation("number_update") ?? new EmptyIntervalAction(0);
                    var priceShow = collected.IconScene.GetAnimation("show") ?? new EmptyIntervalAction(0);
                    // In each step the collected icon plays its update and show in sequence, while
                    // the collector's update animation, the price handler and the text update run
                    // alongside.
                    collectedPrices.Add(new ParallelInterval(
                        new SequenceInterval(priceUpdate, priceShow),
                        startAction,
                        new FuncIntervalAction(OnPigPriceUpdate),
                        new FuncIntervalAction(() => texts?.ForEach(t => t.TextRenderer.Text = priceClosure.ToShortenedStringEx()))));
                }

                var showAction = icon.IconScene.GetAnimation("show") ?? new EmptyIntervalAction(0);
                // Both handlers read icon.Price when the action plays. All sums are finished while
                // building, so they get the final total.
                anims.Add(new SequenceInterval(
                    new SequenceInterval(collectedPrices),
                    new FuncIntervalAction(() => OnPigWinUpdate(icon.Price)),
                    new FuncIntervalAction(() => OnRespinWinUpdate(icon.Price)),
                    showAction,
                    new Actions.DelayAction(1500)));
                // Adding the pig after its own collection keeps it from collecting its own price.
                alreadyStickedIcons.Add(icon);
            }

            return new SequenceInterval(anims);
        }
    }
}
