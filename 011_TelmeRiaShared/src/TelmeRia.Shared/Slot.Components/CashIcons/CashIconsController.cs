/*
 * Abstract registry of cash icon items keyed by icon id. RegisterIcon collects every "coin_txt"
 * text node from both forms of the icon that the icon model returns, asks the subclass to build
 * the item, and stores it. UpdateBet sets the bet on every registered item, and ApplyMultiplier
 * sets a multiplied bet on only the listed ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using Slots.Common;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Shared.Slot.Components.CashIcons
{
    public abstract class CashIconsController<TItem> : ICashIconsController<TItem>
        where TItem : CashIconItem
    {
        protected readonly IDictionary<int, TItem> IconsById = new Dictionary<int, TItem>();

        public IEnumerable<TItem> Icons => IconsById.Values;
        protected virtual string PriceTextName => "coin_txt";
        protected virtual string PricePrefix => "$";

        protected CashIconsController()
        {
        }

        public virtual void RegisterIcon(IIconModel iconModel, int iconId, double price)
        {
            // A repeated registration of the same id is ignored, so the first price registered for
            // an id is kept.
            if (IsIconExists(iconModel, iconId))
            {
                return;
            }

            // Texts from both icon forms are combined, so a single SetBet updates each copy.
            var texts = CollectTexts(iconModel.Icon(iconId, false))
                .Concat(CollectTexts(iconModel.Icon(iconId, true)))
                .ToList();
            var item = CreateItem(iconModel, iconId, texts, price, PricePrefix);
            IconsById[iconId] = item;
        }

        protected abstract TItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text,
            double price, string prefix);

        protected virtual bool IsIconExists(IIconModel iconModel, int iconId)
        {
            return Icons.Any(i => i.IconId == iconId);
        }

        private IEnumerable<AbstractTextRendererNode> CollectTexts(AbstractNode obj)
        {
            // A null icon node contributes an empty list instead of failing.
            return obj?.FindAllById<AbstractTextRendererNode>(PriceTextName) ??
                   Array.Empty<AbstractTextRendererNode>().ToList();
        }

        public virtual void UpdateBet(double bet)
        {
            foreach (var icon in Icons)
            {
                icon.SetBet(bet);
            }
        }

        /// <summary>
        /// Ids that were never registered are skipped. With a bet of 100 and a multiplier of 3,
        /// each listed item gets SetBet(300), which is then multiplied by the item's price.
        /// </summary>
        public void ApplyMultiplier(IList<int> icons, long bet, int multiplier)
        {
            foreach (var item in Icons.Where(x => icons.Contains(x.IconId)))
            {
                item.SetBet(bet*multiplier);
            }
        }
    }
}
