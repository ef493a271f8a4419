using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.CashIcons;

namespace TelmeRia.Shared.Slot.Components.DynamicCashIcons
{
    /// <summary>
    /// The cash icons whose prices can change during the game (the dynamic cash icon provider holds them): after a
    /// change, UpdateIcons shows the icons' prices again at the current bet.
    /// </summary>
    public abstract class DynamicCashIconsController<TItem> : CashIconsController<TItem>
        where TItem : CashIconItem
    {
        protected readonly IDynamicCashIconProvider CashIconProvider;

        private readonly IBetManagerProvider _betManagerProvider;

        protected DynamicCashIconsController(IDynamicCashIconProvider cashIconProvider, IBetManagerProvider betManagerProvider)
        {
            CashIconProvider = cashIconProvider;
            _betManagerProvider = betManagerProvider;
        }

        public void UpdateIcons()
        {
            UpdateBet(_betManagerProvider.BetManager.FeatureValue);
        }
    }
}
