/*
 * Builds cash icon items for the shared cash icons controller, attaching a progress object picked
 * from configuration and showing prices with no prefix.
 */
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot320.Cash
{
    public class Slot320CashIconsController : TelmeRia.Shared.Slot.Components.CashIcons.CashIconsController<Slot221CashIconItem>
    {
        private readonly ISlot221CashIconConfig _config;

        private readonly Slot221IconProgressFactory _iconProgressFactory;

        protected override string PricePrefix => string.Empty;

        #region Ctors

        public Slot320CashIconsController(ISlot221CashIconConfig config, Slot221IconProgressFactory iconProgressFactory)
        {
            _config = config;
            _iconProgressFactory = iconProgressFactory;
        }

        #endregion

        protected override Slot221CashIconItem CreateItem(IIconModel iconModel, int iconId,
            IList<Monosyne.Scene.V3.AbstractTextRendererNode> text, double price, string prefix)
        {
            // An id missing from the progress map falls back to -1 and the factory is still
            // called, so an absent id 7 produces Create(-1).
            if (!_config.CashIconsProgressIds.TryGetValue(iconId, out var progressIconsId))
            {
                progressIconsId = -1;
            }

            return new Slot221CashIconItem(iconId, text, price, prefix, _iconProgressFactory.Create(progressIconsId));
        }
    }
}
