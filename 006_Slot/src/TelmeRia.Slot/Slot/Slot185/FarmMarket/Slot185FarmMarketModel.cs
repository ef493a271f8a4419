/*
 * Keeps the farm market's client state: the player's currency amounts, the farm plots and market
 * cards of the book's current page, and whether each of them can be bought. InitState must run
 * first, because it fills Currencies for every FarmCurrencyType and builds PagesInfosList for the
 * farm and market pages, which the other methods index directly. BuyItem and CollectItem send a
 * collect request through the request helper. They then copy the server's balances and card
 * progress into the item infos and recompute the buy states. Dispose flushes the storage that
 * records which state changes were shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    /// <summary>
    /// The farm market's state: the drops and vegetables the player holds, the farm's plots and the market's cards of
    /// the book's current page (BOOK feature: farmCardMessages, farmMarketCardMessages), and the plots bought and
    /// cropped through the request helper. Which changes the player has seen is kept in the items' storage.
    /// </summary>
    internal class Slot185FarmMarketModel : IDisposable
    {
        private readonly SlotStoreItemsStorage _storage;
        private readonly Slot185RequestHelperComponent _requestHelper;
        private readonly CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Raised with true when any farm plot is ReadyToCrop, at the end of InitState and after
        /// every successful BuyItem or CollectItem.
        /// </summary>
        public event Action<bool> UpdateCropState;

        public bool IsTutorialActive { get; private set; }
        public int CurrentPageId { get; private set; }
        public double BuyItemWinAmount { get; private set; }
        public Dictionary<int, List<SlotStoreItemInfo>> PagesInfosList { get; } = new Dictionary<int, List<SlotStoreItemInfo>>();
        public Dictionary<FarmCurrencyType, FarmCurrencyInfo> Currencies { get; } = new Dictionary<FarmCurrencyType, FarmCurrencyInfo>();

        private List<FarmCardMessage> _marketCards = new List<FarmCardMessage>();

        public Slot185FarmMarketModel(SlotStoreItemsStorage storage, Slot185RequestHelperComponent requestHelper, CancellationTokenSource cancellationTokenSource)
        {
            _storage = storage;
            _requestHelper = requestHelper;
            _cancellationTokenSource = cancellationTokenSource;
        }

        public Task InitState(SpinResponse response, int dropsAmount)
        {
            IsTutorialActive = response.IsTutorialActive;
            CurrentPageId = (int)Pages.Farm;

            // Every currency starts at zero so that later lookups by type never miss. Drops come
            // from the caller, because UpdateCurrencies never writes them.
            foreach (FarmCurrencyType type in Enum.GetValues(typeof(FarmCurrencyType)))
            {
                Currencies[type] = new FarmCurrencyInfo(type, 0);
            }
            Currencies[FarmCurrencyType.Drop].Quantity = dropsAmount;
            UpdateCurrencies(response.GetCurrencyBalanceFeature());

            var page = response.GetBookFeatureCurrentPage();
            // The market card messages are kept so that market states can be recomputed from their
            // ComplexPrice after each purchase or collect.
            _marketCards = page?.farmMarketCardMessages ?? new List<FarmCardMessage>();

            PagesInfosList[(int)Pages.Farm] = (page?.farmCardMessages ?? new List<FarmCardMessage>())
                .Select(card => (SlotStoreItemInfo)CreateFarmItemInfo(card)).ToList();
            PagesInfosList[(int)Pages.Market] = _marketCards
                .Select(CreateMarketItemInfo).ToList();

            UpdateFarmItemsState();
            UpdateCropState?.Invoke(CanCrop());

            return Task.CompletedTask;
        }

        public async Task<SlotStoreItemInfo> BuyItem(int pageId, int itemId)
        {
            var response = await _requestHelper.CollectItemOnPageAsync<FarmCollectResponse>(itemId, pageId, _cancellationTokenSource.Token);
            var itemInfo = FindItem(pageId, itemId);

            // A null response or an unknown item leaves all state unchanged and returns null.
            if (response == null || itemInfo == null)
            {
                return null;
            }

            // Drops are taken from gemsCount, since the currency balance skips them.
            Currencies[FarmCurrencyType.Drop].Quantity = response.gemsCount;
            UpdateCurrencies(response.CurrencyBalance);
            BuyItemWinAmount = response.collectWin;

            itemInfo.ItemState = StoreItemState.WasBought;
            if (itemInfo is Slot185FarmPageItemInfo farmItem)
            {
                // A bought plot never shows as Empty. With no card, or a progress of 0, it becomes
                // Growing. CardProgress 0.4 gives Growing and 1.0 gives ReadyToCrop.
                var progress = response.CardMessage != null ? GetProgress(response.CardMessage.CardProgress) : FarmPageItemProgress.Empty;
                farmItem.ProgressState = progress == FarmPageItemProgress.Empty ? FarmPageItemProgress.Growing : progress;
                // Without a card message the plot keeps its old crop amount.
                farmItem.CropAmount = (int)(response.CardMessage?.PrizeValue ?? farmItem.CropAmount);
            }

            // The bought item keeps WasBought. Every other market item is rechecked against the
            // new balances, and one without a matching card becomes CanNotBuy.
            PagesInfosList[(int)Pages.Market].Where(item => item != itemInfo).ToList().ForEach(item => item.ItemState = GetMarketItemState(_marketCards.Find(card => card.CardId == item.ItemId)));
            UpdateFarmItemsState();
            UpdateCropState?.Invoke(CanCrop());

            return itemInfo;
        }

        public async Task<Slot185FarmPageItemInfo> CollectItem(int pageId, int itemId)
        {
            var response = await _requestHelper.CollectItemOnPageAsync<FarmCollectResponse>(itemId, pageId, _cancellationTokenSource.Token);

            if (response == null || !(FindItem(pageId, itemId) is Slot185FarmPageItemInfo itemInfo))
            {
                return null;
            }

            UpdateCurrencies(response.CurrencyBalance);

            if (response.CardMessage != null)
            {
                itemInfo.CropAmount = (int)response.CardMessage.PrizeValue;
                itemInfo.ProgressState = GetProgress(response.CardMessage.CardProgress);
            }
            else
            {
                // With no card message the plot is treated as emptied, so UpdateFarmItemsState
                // makes it buyable again if the drops allow.
                itemInfo.ProgressState = FarmPageItemProgress.Empty;
            }

            UpdateFarmItemsState();
            // Unlike in BuyItem, every market item is rechecked here, including items already
            // bought.
            PagesInfosList[(int)Pages.Market].ForEach(item => item.ItemState = GetMarketItemState(_marketCards.Find(card => card.CardId == item.ItemId)));
            UpdateCropState?.Invoke(CanCrop());

            return itemInfo;
        }

        public void SetItemStateWasShowed(int pageId, int itemId, int state, bool stateWasShowed)
        {
            // The state and its shown flag are written to storage first, so they are kept even
            // when the item is not in the current pages.
            _storage.SetItemState(itemId, pageId, state);
            _storage.SetItemStateWasShowed(itemId, pageId, stateWasShowed, true);

            var itemInfo = FindItem(pageId, itemId);
            if (itemInfo != null)
            {
                itemInfo.ChangeOfStateWasShown = stateWasShowed;
            }
        }

        public void Dispose()
        {
            _storage.Flush();
        }

        private SlotStoreItemInfo FindItem(int pageId, int itemId)
        {
            // Returns null for an unknown page or item id.
            return PagesInfosList.TryGetValue(pageId, out var items) ? items.Find(item => item.ItemId == itemId) : null;
        }

        private Slot185FarmPageItemInfo CreateFarmItemInfo(FarmCardMessage card)
        {
            // A plot with any progress counts as already bought. An empty plot starts as CanNotBuy
            // until UpdateFarmItemsState checks its price against the drops.
            var progress = GetProgress(card.CardProgress);

            return new Slot185FarmPageItemInfo
            {
                ItemId = card.CardId,
                ItemPrice = (int)card.CardPrice,
                Type = ParseCurrencyType(card.PrizeType),
                CropAmount = (int)card.PrizeValue,
                ProgressState = progress,
                ItemState = progress == FarmPageItemProgress.Empty ? StoreItemState.CanNotBuy : StoreItemState.WasBought,
                ChangeOfStateWasShown = _storage.GetStoreItemInfo(card.CardId, (int)Pages.Farm).StateWasShowed
            };
        }

        private SlotStoreItemInfo CreateMarketItemInfo(FarmCardMessage card)
        {
            return new SlotStoreItemInfo
            {
                ItemId = card.CardId,
                ItemPrice = (int)card.CardPrice,
                ItemState = GetMarketItemState(card),
                ChangeOfStateWasShown = _storage.GetStoreItemInfo(card.CardId, (int)Pages.Market).StateWasShowed
            };
        }

        private void UpdateFarmItemsState()
        {
            var drops = Currencies[FarmCurrencyType.Drop].Quantity;

            foreach (var item in PagesInfosList[(int)Pages.Farm].OfType<Slot185FarmPageItemInfo>())
            {
                // Only plots that are unbought or empty get a buy state. With 12 drops, a plot
                // priced 10 becomes CanBuy and one priced 15 becomes CanNotBuy.
                if (item.ItemState != StoreItemState.WasBought || item.ProgressState == FarmPageItemProgress.Empty)
                {
                    item.ItemState = item.ItemPrice <= drops ? StoreItemState.CanBuy : StoreItemState.CanNotBuy;
                }
            }
        }

        private StoreItemState GetMarketItemState(FarmCardMessage card)
        {
            // A missing card or a missing price makes the item unbuyable.
            if (card?.ComplexPrice == null)
            {
                return StoreItemState.CanNotBuy;
            }

            // Every part of the price must be covered. Prices of 3 Corn and 2 Tomato, held against
            // 5 Corn and 1 Tomato, give CanNotBuy. An empty price list passes All and gives
            // CanBuy.
            var canBuy = card.ComplexPrice.All(price =>
                Currencies.TryGetValue(ParseCurrencyType(price.type), out var currency) && currency.Quantity >= price.balance);

            return canBuy ? StoreItemState.CanBuy : StoreItemState.CanNotBuy;
        }

        private void UpdateCurrencies(IEnumerable<Currency> balance)
        {
            if (balance == null)
            {
                return;
            }

            foreach (var currency in balance)
            {
                var type = ParseCurrencyType(currency.type);
                if (type != FarmCurrencyType.Drop)
                {
                    // The balance is cast to int, and any entry whose type falls back to Drop is
                    // ignored.
                    Currencies[type].Quantity = (int)currency.balance;
                }
            }
        }

        private bool CanCrop()
        {
            return PagesInfosList[(int)Pages.Farm].OfType<Slot185FarmPageItemInfo>().Any(item => item.ProgressState == FarmPageItemProgress.ReadyToCrop);
        }

        private static FarmPageItemProgress GetProgress(float cardProgress)
        {
            // A progress of 1 or more is ready to crop, a progress above 0 is growing, and a
            // progress of 0 or less is empty.
            if (cardProgress >= 1f)
            {
                return FarmPageItemProgress.ReadyToCrop;
            }

            return cardProgress > 0f ? FarmPageItemProgress.Growing : FarmPageItemProgress.Empty;
        }

        private static FarmCurrencyType ParseCurrencyType(string type)
        {
            // The match ignores case. An unknown or null name falls back to Drop.
            return Enum.TryParse(type, true, out FarmCurrencyType result) ? result : FarmCurrencyType.Drop;
        }
    }
}
