/*
 * Links the farm market model to the popup. Init waits for the model to load, builds the popup
 * info, subscribes to the view's events and only then initializes the view. The buy and collect
 * handlers lock input, call the model, pass any result to the view and record the shown state.
 * Closing the view removes the handlers and disposes the model.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    internal class Slot185FarmMarketPresenter
    {
        private readonly Slot185FarmMarketPopup _view;
        private readonly Slot185FarmMarketModel _model;

        public Slot185FarmMarketPresenter(Slot185FarmMarketPopup view, Slot185FarmMarketModel model)
        {
            _view = view;
            _model = model;
        }

        public async void Init(SpinResponse response, int dropsAmount)
        {
            await _model.InitState(response, dropsAmount);

            var popupInfo = new Slot185FarmMarketPopupInfo {
                IsTutorialActive = _model.IsTutorialActive,
                PageItems = _model.PagesInfosList,
                Currencies = _model.Currencies.Values.ToList(),
                CurrentPageId = _model.CurrentPageId
            };
            // Handlers attach only after the model has loaded, just before the view is
            // initialized.
            _view.BuyItemClicked += OnBuyItemClicked;
            _view.CollectItemClicked += OnCollectItemClicked;
            _view.CloseFarmMarket += OnCloseView;

            _view.Init(popupInfo);
        }

        private async void OnBuyItemClicked(int pageId, int itemId)
        {
            // Input stays locked while the model request is pending.
            _view.PreventClicks();

            var buyItemInfo = await _model.BuyItem(pageId, itemId);

            if (buyItemInfo != null)
            {
                _view.BuyItem(buyItemInfo, _model.Currencies[FarmCurrencyType.Drop].Quantity, _model.BuyItemWinAmount);
                _model.SetItemStateWasShowed(pageId, itemId, 0, true);
            }

            // Runs whether or not the model returned a result, so a failed buy still re-enables
            // input.
            _view.RestoreClickState();
        }

        private async void OnCollectItemClicked(int pageId, int itemId)
        {
            _view.PreventClicks();

            var collectItemInfo = await _model.CollectItem(pageId, itemId);

            if (collectItemInfo != null)
            {
                // The view receives every currency and the market page's item list so it can
                // refresh the header and market after the crop animation.
                _view.CollectItem(collectItemInfo, _model.Currencies.Values.ToList(), _model.PagesInfosList[(int)Pages.Market]);
                _model.SetItemStateWasShowed(pageId, itemId, -1, false);
            }

            _view.RestoreClickState();
        }

        /// <summary>
        /// Raised by the popup's ClosePopup; it detaches all three handlers so the closed view no
        /// longer calls back into this presenter.
        /// </summary>
        private void OnCloseView()
        {
            _view.BuyItemClicked -= OnBuyItemClicked;
            _view.CollectItemClicked -= OnCollectItemClicked;
            _view.CloseFarmMarket -= OnCloseView;
            _model.Dispose();
        }
    }
}
