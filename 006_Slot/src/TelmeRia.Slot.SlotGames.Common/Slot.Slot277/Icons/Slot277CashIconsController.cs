/*
 * Cash icons controller that creates Slot277CashIconItem items. Every item gets the single
 * "IsSuperFreeSpins" condition fetched in the constructor, so all items share that one condition
 * object.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot277.Icons
{
    public class Slot277CashIconsController : CashIconsController<Slot277CashIconItem>
    {
        private readonly ICondition _superFreeSpinsCondition;

        public Slot277CashIconsController(IConditionProvider conditionProvider)
        {
            _superFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
        }

        protected override Slot277CashIconItem CreateItem(IIconModel iconModel,
            int iconId,
            IList<AbstractTextRendererNode> text,
            double price,
            string prefix)
        {
            return new Slot277CashIconItem(_superFreeSpinsCondition, iconId, text, price, prefix);
        }
    }
}
