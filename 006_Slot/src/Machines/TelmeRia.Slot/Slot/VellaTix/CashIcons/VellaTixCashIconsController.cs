/*
 * Creates cash icon items for this slot. Every item gets the same super free spins condition and
 * the same price provider, both set in the constructor.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.VellaTix.CashIcons
{
    public class VellaTixCashIconsController : CashIconsController<VellaTixCashIconItem>
    {
        private readonly VellaTixCashIconsPriceDataProvider _priceDataProvider;
        private readonly ICondition _superFreeSpinsCondition;

        public VellaTixCashIconsController(IConditionProvider conditionProvider, VellaTixCashIconsPriceDataProvider priceDataProvider)
        {
            _priceDataProvider = priceDataProvider;
            // The condition is looked up once. Each item created later keeps a reference to it
            // rather than a snapshot of its value.
            _superFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
        }

        /// <summary>
        /// iconModel is not passed on. Only the id, texts, price and prefix reach the item,
        /// together with the two shared dependencies.
        /// </summary>
        protected override VellaTixCashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price, string prefix)
            => new VellaTixCashIconItem(_superFreeSpinsCondition, iconId, text, price, prefix, _priceDataProvider);
    }
}
