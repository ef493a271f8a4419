/*
 * Cash icons component that registers both regular and dynamic cash icon ids, hands the dynamic
 * ids to the shared provider after base initialization, and prices dynamic icons from that
 * provider instead of the base lookup. The companion controller creates DynamicCashIconItem
 * instances bound to the same provider, so their totals also follow it.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.CashIcons;
using ReelsEngine;

namespace TelmeRia.Shared.Slot.Components.DynamicCashIcons
{
    public class
        DynamicCashIconsComponent : TelmeRia.Shared.Slot.Components.CashIcons.CashIconsComponent<
            ICashIconsController>
    {
        private readonly IDynamicCashIconProvider _dynamicCashIconProvider;
        private readonly IList<int> _dynamicIconIds;

        /// <summary>
        /// Union drops duplicates and keeps first-seen order: cash ids [1, 2] with dynamic ids [2,
        /// 5] register [1, 2, 5], each once.
        /// </summary>
        public DynamicCashIconsComponent(
            IDynamicCashIconProvider dynamicCashIconProvider,
            ICashIconsController cashIconsController,
            IList<int> cashIconIds, IList<int> dynamicIconIds)
            : base(cashIconsController, cashIconIds.Union(dynamicIconIds).ToList())
        {
            _dynamicCashIconProvider = dynamicCashIconProvider;
            _dynamicIconIds = dynamicIconIds;
        }

        protected override void InitializeCashIcons()
        {
            base.InitializeCashIcons();
            // The provider's id list is replaced on every initialization rather than appended to.
            _dynamicCashIconProvider.AddIcons(_dynamicIconIds);
        }

        protected override double GetIconPrice(int iconId)
        {
            // Dynamic ids take this branch even when they also appear in the cash list, so their
            // initial price is 0 until SetPrice is called.
            if (_dynamicIconIds.Contains(iconId))
            {
                return _dynamicCashIconProvider.GetPrice(iconId);
            }

            return base.GetIconPrice(iconId);
        }
    }

    public class
        DynamicCashIconsController : DynamicCashIconsController<DynamicCashIconItem>
    {
        public DynamicCashIconsController(IDynamicCashIconProvider
            cashIconProvider, IBetManagerProvider betManager) : base(cashIconProvider, betManager)
        {
        }

        protected override DynamicCashIconItem CreateItem(
            IIconModel iconModel, int iconId, IList<Monosyne.Scene.V3.AbstractTextRendererNode> text, double price,
            string prefix)
        {
            // Passing the base CashIconProvider lets every created item read live prices from it.
            return new DynamicCashIconItem(CashIconProvider, iconId, text, price, prefix);
        }
    }
}
