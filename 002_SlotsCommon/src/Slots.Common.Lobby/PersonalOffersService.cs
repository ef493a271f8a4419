/*
 * Loads the user's personal offer definitions from the lobby service and decides on the client
 * which offers a game trigger may show. It keeps the single active game offer returned by the
 * server in step with the game session and with subscribers. Definitions and their cooldowns are
 * refreshed together through TryReloadAllOfferDefinitions. A trigger is filtered by supported
 * type, client-side filters and cooldowns before the lobby service is asked for an offer. Changes
 * to the active offer pass through UpdateActiveGameOffer and OnActiveOfferChanged, which stamp its
 * end time, copy it to the session and raise ActiveOfferChanged.
 */
namespace Slots.Common.Lobby
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Core;
    using XLog;
    using Payments;
    using Network;
    using Model.PersonalOffers;
    using Events;
    using Helpers;
    using UserOffer = Slots.Common.API.Model.PersonalOffer.UserOffer;
    using GameOffer = Slots.Common.API.Model.PersonalOffer.GameOffer;

    public class PersonalOffersService : IPersonalOffersService
    {
        private static readonly Logger Log = XLog.LogManager.Default.GetLogger(typeof(PersonalOffersService).Name);

        /// <summary>
        /// TriggerOfferAsync rejects triggers outside this list before any server call.
        /// </summary>
        private static readonly TriggerType[] SupportedTriggerTypes = {
            TriggerType.UserClosePaymentPage,
            TriggerType.RunOutOfMoney,
            TriggerType.UserLogin,
            TriggerType.UserCloseLevelUpDialog,
            TriggerType.TimeFromLogin,
            TriggerType.ReturnToLobby,
            TriggerType.RunOutOfCoins,
            TriggerType.UserBoughtPersonalOffer
        };

        /// <summary>
        /// Filters of these types are not checked on the client; IsMatched counts them as passing.
        /// </summary>
        private static readonly FilterType[] ServerSideFilterTypes = {
            FilterType.TotalPayments,
            FilterType.AveragePayments,
            FilterType.DaysFromInstallationDate,
            FilterType.LastPaymentDate,
            FilterType.DaysFromLastPayment,
            FilterType.TransactionCount,
            FilterType.LastPaymentAmount,
            FilterType.AvailableSnCreditAmount,
            FilterType.Cheaters,
            FilterType.Optimove,
            FilterType.Unknown,
            FilterType.LastLogIn,
            FilterType.LoyaltyStatus,
            FilterType.LoyaltyPoints,
            FilterType.UserId
        };

        private readonly List<UserOffer> _userOffers = new List<UserOffer>();
        private readonly LobbyService _lobbyService;
        private readonly GameSession _gameSession;
        private readonly RequestFacadeBase _requestFacade;
        private readonly PersonalOffersCooldownController _cooldownController;

        private GameOffer _activeGameOffer;
        private bool _enabled;
        /// <summary>
        /// Set by PurchaseOffer and cleared by OnActiveOfferHide; while it is set, Reload does
        /// nothing.
        /// </summary>
        private bool _isBuying;
        /// <summary>
        /// Set only after definitions load successfully; Reset clears it so that Initialize can run
        /// again.
        /// </summary>
        private bool _isInited;
        /// <summary>
        /// Makes the UserLogin trigger act once until Reset.
        /// </summary>
        private bool _isLogined;
        /// <summary>
        /// Single slot, taken by Initialize, TriggerOfferAsync and ReloadOfferDefinitions so that
        /// offer loading and trigger handling do not interleave.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        /// <summary>
        /// The no-op default handler means raising the event needs no null check; with several
        /// handlers, the delegate call returns only the last handler's task.
        /// </summary>
        public event Func<ActiveOfferChangedEvent, Task> ActiveOfferChanged = _ => TaskHelpers.CompletedTask;

        public PersonalOffersService(LobbyService lobbyService, GameSession gameSession, RequestFacadeBase requestFacade, PersonalOffersCooldownController cooldownController)
        {
            _lobbyService = lobbyService;
            _gameSession = gameSession;
            _requestFacade = requestFacade;
            _cooldownController = cooldownController;
        }

        public ReadOnlyCollection<UserOffer> UserOffers
        {
            // Wraps the live list without copying, so a later reload shows through a collection
            // already handed out.
            get { return new ReadOnlyCollection<UserOffer>(_userOffers); }
        }

        public GameOffer ActiveGameOffer
        {
            get { return _activeGameOffer; }
        }

        /// <summary>
        /// Returns true only when definitions loaded and at least one offer exists; it returns
        /// false when already initialized, disabled, or when loading failed. State is cleared and
        /// subscribers are told there is no active offer before the feature flag is checked, so a
        /// disabled feature still hides a shown offer.
        /// </summary>
        public async Task<bool> Initialize(bool featureEnabled)
        {
            if (_isInited)
            {
                return false;
            }

            _enabled = false;
            _cooldownController.Clear();
            _userOffers.Clear();
            ActiveOfferChanged(new ActiveOfferChangedEvent(null, false));

            if (!featureEnabled)
            {
                _enabled = false;
                return false;
            }

            try
            {
                await _semaphore.WaitAsync();
                // Clears the active offer under the lock; this raises the event only if an offer
                // was set.
                await UpdateActiveGameOffer(null, false);
                var loaded = await TryReloadAllOfferDefinitions();
                if (!loaded)
                {
                    // _isInited stays false here, so a later call can retry the load.
                    return false;
                }

                // An empty offer list still marks the service initialized but disabled, so later
                // Initialize calls return false until Reset.
                _enabled = _userOffers.Count > 0;
                _isInited = true;

                if (_enabled)
                {
                    var response = await _requestFacade.SafeCall(() => _lobbyService.CheckActiveOfferAsync());
                    if (!response.Success)
                    {
                        // A failed active-offer check still counts as a successful start: the
                        // service is enabled with no active offer.
                        return true;
                    }

                    _activeGameOffer = response.Result;
                    // Restores an offer already running on the server; OnActiveOfferChanged stamps
                    // its end time from the remaining seconds.
                    await UpdateActiveGameOffer(response.Result, false);
                    return true;
                }
            }
            catch (Exception exc)
            {
                Log.Error("Initialize CRASHED", exc);
                // Errors are logged and rethrown, and the finally block still releases the
                // semaphore.
                throw;
            }
            finally
            {
                _semaphore.Release();
            }

            // Reached only when loading succeeded but no offers exist.
            return false;
        }

        /// <summary>
        /// Refreshes the active offer from the server silently. It is skipped during a purchase or
        /// before a successful Initialize, and it does not take the semaphore.
        /// </summary>
        public async Task Reload()
        {
            if (_isBuying || !_enabled || !_isInited)
            {
                return;
            }

            await GetActiveOfferAsync(true);
        }

        public async Task<bool> TriggerOfferAsync(TriggerType triggerType)
        {
            if (!_enabled)
            {
                return false;
            }

            // The flag is set before the later checks, so a login trigger rejected below is still
            // used up.
            if (triggerType == TriggerType.UserLogin)
            {
                if (_isLogined)
                {
                    return false;
                }

                _isLogined = true;
            }

            // An active offer that has not expired blocks any new trigger.
            if (_activeGameOffer != null && _activeGameOffer.EndTime >= DateTime.Now)
            {
                return false;
            }

            if (!SupportedTriggerTypes.Contains(triggerType))
            {
                return false;
            }

            // Offers tied to this trigger that pass the client-side filters; cooldowns are applied
            // only after the lock is taken.
            var matchingOffers = GetMatchingOffers(triggerType);
            if (matchingOffers.Count == 0)
            {
                return false;
            }

            await _semaphore.WaitAsync();
            try
            {
                // The cooldown filter may leave an empty id list, and the request is still sent
                // with it.
                var offerIds = _cooldownController.GetOfferWithoutActiveCooldownIds(triggerType, matchingOffers);
                var response = await _requestFacade.SafeCall(() => _lobbyService.HandleTriggeredEventAsync(triggerType, offerIds));
                if (!response.Success)
                {
                    return false;
                }

                // An offer needs more than one second left to become active; otherwise the current
                // active offer is cleared. Its cooldowns restart first, so it is not offered again
                // under any trigger until they end.
                if (response.Result != null && response.Result.timeToFinishInSeconds > 1)
                {
                    _cooldownController.RegisterActiveOffer(response.Result);
                    await UpdateActiveGameOffer(response.Result, false);
                    return true;
                }

                await UpdateActiveGameOffer(null, false);
                return false;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
            catch (AppException exc)
            {
                Log.Error("TriggerOfferAsync FAILED", exc);
                return false;
            }
            catch (Exception exc)
            {
                Log.Error("TriggerOfferAsync CRASHED", exc);
                throw;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Returns 0 when disabled, without calling the server; otherwise it returns the lobby
        /// service's result. _isBuying is set before the call and stays set until
        /// OnActiveOfferHide.
        /// </summary>
        public async Task<long> PurchaseOffer(int offerId, ulong? tranFunnelId, TransactionSource transactionSource = TransactionSource.PersonalizedOffer)
        {
            if (!_enabled)
            {
                return 0;
            }

            _isBuying = true;
            var purchaseResult = await _lobbyService.PurchaseOfferAsync(offerId, tranFunnelId, transactionSource);
            return purchaseResult;
        }

        public async Task ReloadOfferDefinitions()
        {
            await _semaphore.WaitAsync();
            try {
                await TryReloadAllOfferDefinitions();
                // Only an active offer that has not expired is checked against the new
                // definitions.
                if (ActiveGameOffer != null && ActiveGameOffer.EndTime > DateTime.Now)
                {
                    var updatedOfferDefinition = _userOffers.FirstOrDefault(o => o.offerId == ActiveGameOffer.offerId);

                    // A coin amount change beyond 0.01, e.g. 1000 against 1200, refetches the
                    // active offer silently, so its attached definition is refreshed.
                    if (updatedOfferDefinition != null
                        && ActiveGameOffer.Offer != null
                        && Math.Abs(updatedOfferDefinition.offerCoinsAmount - ActiveGameOffer.Offer.offerCoinsAmount) > 0.01f)
                    {
                        await GetActiveOfferAsync(true);
                    }
                    else if (updatedOfferDefinition == null
                        || !IsMatched(updatedOfferDefinition))
                    {
                        // Reached when the definition is gone, or when it fails IsMatched while
                        // the coin amount is unchanged or no Offer is attached; the active offer
                        // is then cleared.
                        await UpdateActiveGameOffer(null, false);
                    }
                }
            } finally {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Marks the purchase as finished. A successful transaction counts against the offer's
        /// limit: with a maximum of 2, the second success clears the offer and tells subscribers
        /// silently.
        /// </summary>
        public void OnActiveOfferHide(bool transactionSucceeded)
        {
            _isBuying = false;
            if (transactionSucceeded && ActiveGameOffer != null) {
                ActiveGameOffer.currentTransactionCount++;
                if (ActiveGameOffer.currentTransactionCount >= ActiveGameOffer.maxTransactionCount) {
                    UpdateActiveGameOffer(null, true);
                }
            }
        }

        /// <summary>
        /// Lets Initialize run again and re-arms the UserLogin trigger; the offers and the enabled
        /// flag are left as they are.
        /// </summary>
        public void Reset()
        {
            _isLogined = false;
            _isInited = false;
        }

        /// <summary>
        /// Cooldowns are rebuilt from the same response before the list is replaced; on failure
        /// both keep their previous contents.
        /// </summary>
        private async Task<bool> TryReloadAllOfferDefinitions()
        {
            var response = await _requestFacade.SafeCall(() => _lobbyService.GetPersonalOffersAsync());
            if (!response.Success)
            {
                return false;
            }

            _cooldownController.RegisterCooldowns(response.Result);
            _userOffers.Clear();
            _userOffers.AddRange(response.Result);
            return true;
        }

        /// <summary>
        /// Returns null when disabled or when the call fails, leaving the active offer untouched; a
        /// successful response, even a null one, replaces it.
        /// </summary>
        private async Task<GameOffer> GetActiveOfferAsync(bool silent)
        {
            if (!_enabled)
            {
                return null;
            }

            var response = await _requestFacade.SafeCall(() => _lobbyService.CheckActiveOfferAsync());
            if (!response.Success)
            {
                return null;
            }

            await UpdateActiveGameOffer(response.Result, silent);
            return _activeGameOffer;
        }

        private List<UserOffer> GetMatchingOffers(TriggerType triggerType)
        {
            var result = new List<UserOffer>();
            // An offer fits the trigger if any of its trigger entries has that type.
            foreach (var offer in _userOffers.Where(o => o.offerTriggersTypeId.Any(t => t.triggerType.triggerType == triggerType)))
            {
                if (IsMatched(offer))
                {
                    result.Add(offer);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false for an offer with no filters. Server-side and unrecognised filter types
        /// pass. Level and Balance need the session value within minValue..maxValue inclusive, e.g.
        /// level 12 passes 10..20. The first failing client-side filter stops the loop and returns
        /// false.
        /// </summary>
        private bool IsMatched(UserOffer offer)
        {
            var match = false;
            foreach (var filter in offer.filters)
            {
                if (ServerSideFilterTypes.Contains(filter.FilterType))
                {
                    match = true;
                }
                else
                {
                    switch (filter.FilterType)
                    {
                        case FilterType.Level:
                            match = filter.minValue <= _gameSession.CurrentLevel && _gameSession.CurrentLevel <= filter.maxValue;
                            break;
                        case FilterType.Balance:
                            match = filter.minValue <= _gameSession.CurrentCoins && _gameSession.CurrentCoins <= filter.maxValue;
                            break;
                        default:
                            match = true;
                            break;
                    }

                    if (!match)
                    {
                        break;
                    }
                }
            }

            return match;
        }

        private Task UpdateActiveGameOffer(GameOffer gameOffer, bool silent)
        {
            // When both the new and the current offer are null, nothing changes and no event is
            // raised.
            if (gameOffer != null || _activeGameOffer != null)
            {
                return OnActiveOfferChanged(gameOffer, silent);
            }

            return TaskHelpers.CompletedTask;
        }

        private Task OnActiveOfferChanged(GameOffer gameOffer, bool silent)
        {
            if (gameOffer != null)
            {
                // Attaches the matching definition, or null if none is loaded. EndTime counts from
                // now (600 seconds puts it ten minutes ahead) and is copied to the session.
                gameOffer.Offer = _userOffers.FirstOrDefault(o => o.offerId == gameOffer.offerId);
                gameOffer.EndTime = DateTime.Now.AddSeconds(gameOffer.timeToFinishInSeconds);
                _gameSession.PersonalOfferEndTime = gameOffer.EndTime;
            }
            else
            {
                // DateTime.MinValue tells the session that no offer is running.
                _gameSession.PersonalOfferEndTime = DateTime.MinValue;
            }

            _activeGameOffer = gameOffer;
            // The flag is true only when the call is not silent, an offer is set and more than one
            // second remains.
            return ActiveOfferChanged(new ActiveOfferChangedEvent(
                    _activeGameOffer,
                    !silent && gameOffer != null && gameOffer.timeToFinishInSeconds > 1));
        }
    }
}
