/*
 * Drives one marketing banner in the in-app lobby. It loads the banner sprite and binds the banner
 * to an MCA UI control. For store messages it also looks up a coin offer on the double-price
 * payment page and shows its price, coin amount and any status-point bonus. LoadAsync builds the
 * HandleSwitchComplete action that writes this text onto the control, and InitializeMca ends by
 * invoking it; if InitializeMca runs first, the action is still null and nothing is applied then.
 * HandleEnterAction attaches optional overlay content under an async lock, and Dispose unhooks
 * events, drops the overlay and removes the control's root node from the scene.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.Images;
using ZALVETIA.Common.UI.Model.Payment;
using ZALVETIA.Common.UserInterface.Lobby.InApp;
using ZALVETIA.Common.UserInterface.Panels.Mca;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Helpers;
using Slots.Common.Lobby.Assets;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.Screen;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.InApp
{
    /// <summary>
    /// Subclasses decide where the banner is placed at first (Init) and how it moves between items
    /// (UpdatePlaceItem).
    /// </summary>
    public abstract class MarketingAreaBase : InAppContainer
    {
        private readonly BuyCoinsCache _buyCoinsCache;

        /// <summary>
        /// Lets only one HandleEnterAction run create overlay content at a time; a wait that ends
        /// in OperationCanceledException is swallowed there.
        /// </summary>
        private LockWithCancellation _initContentLock = new LockWithCancellation();
        /// <summary>
        /// Set only by LoadAsync for store messages; otherwise it stays null, so SetTrsStatusPoints
        /// and TrsManagerInitialized do nothing.
        /// </summary>
        private CurrencyInfoBase _currencyInfo;
        private int _paymentPageId;
        private readonly ITrsController _totalRewardController;
        private UserMessage _linkedMessage;
        /// <summary>
        /// Writes this banner's offer text and label visibility onto the control; LoadAsync
        /// replaces it and InitializeMca invokes it.
        /// </summary>
        protected Action HandleSwitchComplete;
        private readonly IMarketingAreaContentController _marketingAreaContentController;
        protected IMcaUiControl _mcaUiControl;
        private IDisposable _overlayContent;
        private static readonly Logger Log = LogManager.Default.GetLogger("MarketingAreaBase");

        public event Action OnClicked;
        public event Action<Monosyne.Input.SwipeDirection> OnSwiped;

        public MarketingAreaBase(Game game,
            UserMessage message,
            UserMessage linkedMessage,
            BuyCoinsCache buyCoinsCache,
            ITrsController totalRewardController,
            ILoadImageHelperV2 loadImageHelper,
            IMarketingAreaContentController marketingAreaContentController)
            : base(game, message, loadImageHelper)
        {
            _buyCoinsCache = buyCoinsCache;
            _totalRewardController = totalRewardController;
            // Removed again in Dispose; lets the bonus label appear if the reward controller
            // finishes initializing after the offer is shown.
            _totalRewardController.Initialized += TrsManagerInitialized;
            _marketingAreaContentController = marketingAreaContentController;
            _linkedMessage = linkedMessage;
        }

        public int PaymentPageId => _paymentPageId;

        public CurrencyInfoBase CurrencyInfo => _currencyInfo;

        public UserMessage LinkedMessage => _linkedMessage;

        internal virtual void InitializeMca(IMcaUiControl mca)
        {
            _mcaUiControl = mca;

            // The control's events are forwarded through lambdas that are never unsubscribed here;
            // Dispose clears this class's own subscribers instead.
            _mcaUiControl.OnClicked += () => { OnClicked?.Invoke(); };
            _mcaUiControl.OnSwiped += (direction) => { OnSwiped?.Invoke(direction); };

            var trs = _mcaUiControl.TrsPoints;
            // All three offer labels start hidden; HandleSwitchComplete then shows only the ones
            // this banner needs.
            trs.Visible = _mcaUiControl.Coins.Visible = _mcaUiControl.Price.Visible = false;
            
            HandleSwitchComplete?.Invoke();
        }

        public async Task<bool> LoadAsync()
        {
            // A failed sprite load makes the banner report failure, and HandleSwitchComplete is
            // left unset.
            if (!await LoadSprite())
            {
                return false;
            }

            // Default for banners without a store offer: every offer label stays hidden.
            HandleSwitchComplete = () =>
            {
                var price = _mcaUiControl.Price;
                _mcaUiControl.TrsPoints.Visible = _mcaUiControl.Coins.Visible = price.Visible = false;
            };
            // ActionData holds a 1-based index into the page's coin offers, e.g. "2" selects the
            // second CoinsCurrencyInfo through ElementAt(1).
            if (Message.Data.Action == MessageAction.Store &&
                !string.IsNullOrEmpty(Message.Data.ActionData))
            {
                var paymentPage = _buyCoinsCache.GetPaymentPage(PaymentType.DoublePrices);
                var currencyId = Convert.ToInt32(Message.Data.ActionData);
                var currencyInfo = paymentPage.GetCurrencyInfos<CoinsCurrencyInfo>().ElementAt(currencyId - 1);
                _currencyInfo = currencyInfo;
                _paymentPageId = paymentPage.PaymentPageId;
                // Formatted with the current culture, e.g. a cost of 4.99 in a culture with a dot
                // separator gives "For only $4.99".
                string price = "For only $" + currencyInfo.cost.ToString(System.Globalization.CultureInfo.CurrentCulture);
                string coins = currencyInfo.quantityWithDiscount.ToCommaSeparatedString();
                // The status-point label is hidden first and shown again only when the reward
                // controller is enabled and the bonus is above zero.
                HandleSwitchComplete = () =>
                {
                    _mcaUiControl.TrsPoints.Visible = false;
                    if (_totalRewardController.IsEnabled)
                    {
                        SetTrsStatusPoints();
                    }

                    _mcaUiControl.Price.TextRenderer.Text = price;
                    _mcaUiControl.Coins.TextRenderer.Text = coins;
                    _mcaUiControl.Price.Visible = _mcaUiControl.Coins.Visible = true;
                };
            }

            return true;
        }

        /// <summary>
        /// async void, so callers get no result. Errors while creating content are logged and
        /// cancellation is swallowed. The previous overlay is always removed first, so a call with
        /// isActiveMca false just clears it.
        /// </summary>
        public async void HandleEnterAction(bool isActiveMca)
        {
            try
            {
                using (await _initContentLock.ExecuteWithCancellationAsync())
                {
                    RemoveOverlayContent();
                    if (_mcaUiControl?.Content == null 
                        || !isActiveMca 
                        || !_marketingAreaContentController.HasContent(Message))
                    {
                        return;
                    }

                    try
                    {
                        var content = await _marketingAreaContentController.CreateContentAsync(_mcaUiControl.Content, Message);
                        // Dispose may clear the control while content is being created; the new
                        // content is then disposed instead of stored.
                        if (_mcaUiControl == null)
                        {
                            content?.Dispose();
                        }
                        else
                        {
                            _overlayContent = content;
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Error("Can not create overlay content", e);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void RemoveOverlayContent()
        {
            _overlayContent?.Dispose();
            _overlayContent = null;
        }

        protected void UpdateFrame(Monosyne.Scene.V3.ContainerNode node)
        {
            // Stretches the sprite over the place item's bounds. If the sprite is already under
            // node, it is drawn one above the highest DrawOrder (children at 0 and 3 give 4);
            // otherwise it is moved under node.
            if (Sprite != null && !Sprite.IsDisposed)
            {
                Sprite.BoundingRect = _mcaUiControl.PlaceItem.BoundingRect;
                Sprite.SpriteReferenceNode.SpriteRenderer.StretchMode = Monosyne.Renderers.StretchMode.Fill;
                if (Sprite.Parent == node)
                {
                    Sprite.DrawOrder = node.Children.Max(x => x.DrawOrder) + 1;
                }
                else
                {
                    node.AddChildWithRemoveParent(Sprite);
                }
            }
        }

        public override void Dispose()
        {
            _initContentLock.Dispose();
            OnClicked = null;
            OnSwiped = null;
            _totalRewardController.Initialized -= TrsManagerInitialized;
            RemoveOverlayContent();
            _mcaUiControl?.PlaceItem?.RemoveAllChildren();
            (_mcaUiControl?.RootObject.Parent as Monosyne.Scene.V3.ContainerNode)?.RemoveChild(_mcaUiControl.RootObject, Monosyne.Components.ComponentRemoveMode.Dispose);
            _mcaUiControl = null;
            base.Dispose();
        }

        private void TrsManagerInitialized()
        {
            // Needs both an offer and a bound control; before LoadAsync or InitializeMca, or after
            // Dispose, nothing happens.
            if (_currencyInfo != null && _mcaUiControl != null)
            {
                SetTrsStatusPoints();
            }
        }

        private void SetTrsStatusPoints()
        {
            if (_currencyInfo == null)
            {
                return;
            }

            // The bonus is derived from the offer's cost; zero or less leaves the label's
            // visibility unchanged.
            int totalTrs = _totalRewardController.GetStatusPointsAmountForPurchase(_currencyInfo.cost);
            if (totalTrs > 0)
            {
                _mcaUiControl.TrsPoints.TextRenderer.Text = " PURCHASE BONUS:\r\n" + totalTrs.ToCommaSeparatedString() + " Status Points";
                _mcaUiControl.TrsPoints.Visible = true;
            }
        }

        public abstract void UpdatePlaceItem(int currentItem, Monosyne.Input.SwipeDirection direction, Action updateLastFrame);

        public abstract void Init(int currentItem);
    }
}
