/*
 * Registers each cash icon under two ids: its own and its id shifted by a fixed interval, both
 * with the same price. The concrete controller creates Slot322CashIconItem instances with an empty
 * price prefix.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot322.CashIcons
{
    public class Slot322CashIconController : Slot322CashIconController<CashIconItem>
    {
        public Slot322CashIconController(int duplicateIconIndexInterval) : base(duplicateIconIndexInterval)
        {
        }


        /// <summary>
        /// The icon model is not passed to the item; only the id, texts, price and prefix are.
        /// </summary>
        protected override CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text,
            double price, string prefix)
        {
            return new Slot322CashIconItem(iconId, text, price, prefix);
        }
    }

    public abstract class Slot322CashIconController<T> : CashIconsController<T>
        where T : CashIconItem
    {
        #region [  Fields  ]

        [NotNull]
        private readonly int _duplicateIconIndexInterval;

        #endregion

        protected Slot322CashIconController(int duplicateIconIndexInterval)
        {
            _duplicateIconIndexInterval = duplicateIconIndexInterval;
        }

        /// <summary>
        /// The empty prefix means values are shown as bare numbers.
        /// </summary>
        protected override string PricePrefix => string.Empty;

        public override void RegisterIcon(IIconModel iconModel, int iconId, double price)
        {
            base.RegisterIcon(iconModel, iconId, price);
            // The second registration covers the shifted id. For example, with an interval of 40,
            // icon 16 is also registered as 56 at the same price.
            base.RegisterIcon(iconModel, iconId + _duplicateIconIndexInterval, price);
        }
    }
}
