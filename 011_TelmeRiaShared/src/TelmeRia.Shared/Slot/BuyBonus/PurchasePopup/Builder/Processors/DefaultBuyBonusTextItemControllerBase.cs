namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors
{
    using System.Threading;
    using System.Threading.Tasks;
    using Slots.Common.Controllers;

    /// <summary>
    /// Creates the purchase popup's text item through the controller factory and keeps it, so that the
    /// machine's interaction controller can reach it (dim it while the purchase runs, dispose it).
    /// </summary>
    public abstract class DefaultBuyBonusTextItemControllerBase<TController> : IBuyBonusTextItemFactory
        where TController : ControllerBase, IBuyBonusContentItemHolder
    {
        private readonly IControllerFactory _controllerFactory;

        public TController TextItemController { get; private set; }

        protected DefaultBuyBonusTextItemControllerBase(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        public async Task<IBuyBonusContentItemHolder> CreateTextItemAsync(CancellationToken token)
        {
            TextItemController = await _controllerFactory.CreateEx<TController>().BuildAsync();
            return TextItemController;
        }
    }
}
