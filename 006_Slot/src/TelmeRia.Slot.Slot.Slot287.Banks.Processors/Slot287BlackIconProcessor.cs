/*
 * Builds the bank animation for this processor's icons. Each new icon's price becomes the running
 * sum of the prices of icons already stuck, shown step by step on its coin text. It then reports
 * that price through the base processor's win callbacks and joins the stuck list, so later new
 * icons in the same call add it in. Per-icon animations are chained in order. Through ref, the
 * caller receives the sorted stuck list with the new icons appended.
 */
namespace TelmeRia.Slot.Slot.Slot287.Banks.Processors
{
    using System;
    using System.Collections.Generic;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;
    using Config;
    using Slot.Slot242;
    using Slot.Slot242.Sticky;
    using Slots.Common;
    using Slots.Common.Utils;

    using XLog;

    internal class Slot287BlackIconProcessor : Slot287BaseBankProcessor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot287BlackIconProcessor));

        public Slot287BlackIconProcessor(Slot287Config slotConfig, IEventAggregator eventAggregator) : base(slotConfig, eventAggregator)
        {
        }

        public override AbstractIntervalAction GetBankIconAnimation(
            ref List<Slot242StickedIcon> alreadyStickedIcons, 
            List<Slot242StickedIcon> icons)
        {
            // With no new icons this returns a zero-length action, and the caller's list is left
            // as passed.
            if (icons.Count == 0)
            {
                return new EmptyIntervalAction(0);
            }

            List<AbstractIntervalAction> anims = new List<AbstractIntervalAction>();

            try
            {
                foreach (var icon in icons)
                {
                    // The price is rebuilt from zero, discarding any value the icon already had.
                    icon.Price = 0;

                    var texts = icon.IconScene.FindAllById<AbstractTextRendererNode>("coin_txt");
                    List<AbstractIntervalAction> collectedPrices = new List<AbstractIntervalAction>();

                    // The list is sorted again for each icon because the previous iteration
                    // appended one at the end. Sums therefore accumulate in position order, and
                    // the sorted list goes back to the caller through ref.
                    alreadyStickedIcons = alreadyStickedIcons.SortByPosition();

                    var startAction= icon.IconScene.GetAnimation("number_update") ?? new EmptyIntervalAction(0);
                    foreach (var alreadyStickedIcon in alreadyStickedIcons)
                    {
                        // Running total example: stuck prices 2, 5 and 3 in position order show 2,
                        // 7 and 10, and the icon ends at 10.
                        icon.Price += alreadyStickedIcon.Price;

                        // This copy is needed because the text lambda runs later. Capturing
                        // icon.Price instead would show the final total at every step.
                        var priceClosure = icon.Price;

                        var priceUpdate = alreadyStickedIcon.IconScene.GetAnimation("number_update") ?? new EmptyIntervalAction(0);
                        var priceShow = alreadyStickedIcon.IconScene.GetAnimation("show") ?? new EmptyIntervalAction(0);

                        // Each step plays the stuck icon's update and show in sequence, alongside
                        // the new icon's number_update, the bank price callback and the text
                        // change.
                        collectedPrices.Add(
                            new ParallelInterval(
                                new SequenceInterval(priceUpdate, priceShow),
                                startAction,
                                new FuncIntervalAction(this.OnBankPriceUpdate),
                                new FuncIntervalAction(() => texts?.ForEach(x =>
                                {
                                    x.TextRenderer.Text = priceClosure.ToShortenedStringEx();
                                }))));
                    }

                    var adaptAction = icon.IconScene.GetAnimation("show") ?? new EmptyIntervalAction(0);

                    // After all count steps, both win callbacks receive the final price. Then the
                    // icon's show animation plays, followed by DelayAction(1500).
                    var iconAnim = new SequenceInterval(
                        new SequenceInterval(collectedPrices),
                        new FuncIntervalAction(() => this.OnBlackIconWinUpdate(icon.Price)),
                        new FuncIntervalAction(() => this.OnRespinWinUpdate(icon.Price)),
                        adaptAction,
                        new Actions.DelayAction(1500));

                    anims.Add(iconAnim);
                    // The icon is added after its own sum, so it never counts itself, but later
                    // icons in this call include its price.
                    alreadyStickedIcons.Add(icon);
                }
            }
            catch (Exception exc)
            {
                // An exception ends the loop early. Animations built before it are still returned,
                // and only the message is logged.
                Log.Error(exc.Message);
            }

            return new SequenceInterval(anims);
        }
    }
}
