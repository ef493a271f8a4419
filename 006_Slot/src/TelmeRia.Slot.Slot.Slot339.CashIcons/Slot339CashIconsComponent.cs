/*
 * Cash icons component for Slot339 that gives the base CashIconsComponent the shared cash icons
 * controller and the CashIconIds list from Slot339IconsConfig.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;

namespace TelmeRia.Slot.Slot.Slot339.CashIcons
{
    internal class Slot339CashIconsComponent : CashIconsComponent<ICashIconsController<CashIconItem>>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot339CashIconsComponent(
            IResponseProvider<SpinResponse> responseProvider, 
            ICashIconsController<CashIconItem> cashIconsController,
            Slot339IconsConfig config) 
            : base(cashIconsController, config.CashIconIds)
        {
            _responseProvider = responseProvider;
        }
    }
}
