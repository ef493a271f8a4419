namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors
{
    using System.Threading;
    using System.Threading.Tasks;
    using Slots.Common.Controllers;

    /// <summary>
    /// Creates the purchase popup's bonus items through the controller factory and keeps them, so that the
    /// machine's interaction controller can reach them (animate, show the won item, dispose).
    /// </summary>
    public abstract class DefaultBuyBonusBonusItemsControllerBase<TController> : IBuyBonusBonusItemsFactory
        where TController : ControllerBase, IBuyBonusContentItemHolder
    {
        private readonly IControllerFactory _controllerFactory;

        public TController BonusItemsController { get; private set; }

        protected DefaultBuyBonusBonusItemsControllerBase(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        public async Task<IBuyBonusContentItemHolder> CreateBonusItemsAsync(CancellationToken token)
        {
            BonusItemsController = await _controllerFactory.CreateEx<TController>().BuildAsync();
            return BonusItemsController;
        }
    }
}
