/*
 * Defines the cash icons for slot 336. Each item's price is scaled by the bet over a fixed 75
 * lines and shown as a shortened number after a prefix. The controller builds those items and
 * gives an empty price prefix. The component is handed the configured cash icon ids with
 * duplicates removed. A small info type pairs a grid position with a colour id.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using System.Linq;
using ReelsEngine;
using Monosyne;
using Slots.Common.Utils;
using Monosyne.Scene.V3;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.CashIcons
{
    public class Slot336CashIconInfo
    {
        public Point Position { get; set; }
        public int ColorId { get; set; }

        public Slot336CashIconInfo(Point position, int colorId)
        {
            Position = position;
            ColorId = colorId;
        }

    }
    public class Slot336CashIconItem : CashIconItem
    {
        private const int LinesCount = 75;

        public Slot336CashIconItem(int iconId, IList<AbstractTextRendererNode> texts, double price, string prefix)
            : base(iconId, texts, price, prefix)
        {
        }

        protected override double GetTotalPrice(double bet)
        {
            // Worked example: Price 150 at bet 10 gives 150 * 10 / 75 = 20; the arithmetic is in
            // double, so a fraction survives until formatting.
            return Price * bet / LinesCount;
        }

        protected override string Format(long value)
        {
            return Prefix + value.ToShortenedStringEx();
        }
    }

    public class Slot336CashIconsComponent : CashIconsComponent<ICashIconsController<CashIconItem>>
    {
        public Slot336CashIconsComponent(
            ICashIconsController<CashIconItem> cashIconsController,
            ISlot336CashIconsConfig config
        )
            : base(
                cashIconsController,
                config.CashIconIds.Distinct().ToList()
            )
        {
        }
    }

    public class Slot336CashIconsController : CashIconsController<Slot336CashIconItem>
    {
        protected override string PricePrefix => string.Empty;
        protected override Slot336CashIconItem CreateItem(
            IIconModel iconModel,
            int iconId,
            IList<AbstractTextRendererNode> text,
            double price, string prefix
        )
        {
            return new Slot336CashIconItem(iconId, text, price, prefix);
        }
    }
}
