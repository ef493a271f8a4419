/*
 * Builds Slot221 cash icon items for the shared icon value provider. Each item gets a progress
 * model bound to the progress id configured for its icon id. The base is constructed with the
 * configured inactive cash icon id duplicate interval.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot178;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot221.ScatterPay
{
    public class Slot221CashIconController : Slot178IconsValueProvider<Slot221CashIconItem>
    {
        private readonly ISlot221CashIconConfig _config;

        private readonly Slot221IconProgressFactory _iconProgressFactory;

        public Slot221CashIconController(ISlot221CashIconConfig config, Slot221IconProgressFactory iconProgressFactory) : base(config.InactiveCashIconIdDuplicateInterval)
        {
            _config = config;
            _iconProgressFactory = iconProgressFactory;
        }

        protected override Slot221CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price, string prefix)
        {
            // Icon ids missing from the progress map get progress id -1 rather than failing the
            // lookup.
            if (!_config.CashIconsProgressIds.TryGetValue(iconId, out var progressId))
            {
                progressId = -1;
            }
            return new Slot221CashIconItem(iconId, text, price, prefix, _iconProgressFactory.Create(progressId));
        }
    }
}
