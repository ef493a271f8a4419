/*
 * Wraps the time-bonus, regular-bonus and new-user bonus APIs in one service that reads, claims
 * and collects player bonuses and turns inbox entries into feature-specific DTOs. Hourly and
 * daily-store state is built from fresh API calls into Bonus objects. After a collect, the
 * matching info is fetched again so that a UserBonusCollectedEvent can carry the new time to the
 * next bonus. Every inbox getter goes through GetInboxWithBonusServiceV2, which reads the bonus
 * list through one shared ResponseWithCache, filters it by a SKU id or bonus type, and projects
 * each match; ResetBonusCache clears that shared cache. Collect methods mostly log failures and
 * return a fallback such as 0, -1, false, null or an empty sequence, though several catch only
 * AppException and the two claim methods rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using XLog;
using Monosyne.Ext;
using Slots.Common.API;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Bonus;
using Slots.Common.API.Model.Bonus.NewBonusDto;
using Slots.Common.API.Model.Cashback;
using Slots.Common.API.Model.Challenges2;
using Slots.Common.API.Model.Common;
using Slots.Common.API.Model.ExternalBonusGame;
using Slots.Common.API.Model.NewBonus;
using Slots.Common.Events;
using Slots.Common.ExternalBonus;
using Slots.Common.Lobby.Model;
using Slots.Common.PaymentsV2;
using Slots.Common.Utils;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// Keeps no state besides the cached bonus list; every other call goes straight to the injected
    /// APIs, so two calls in a row can see different server data.
    /// </summary>
    public class BonusService : IBonusService
    {
        /// <summary>
        /// Receives the loaded and collected bonus events; every send in this class is started
        /// without being awaited.
        /// </summary>
        private readonly IEventPublisher _eventAggregator;
        private readonly ITimeBonusApi _timeBonusApi;
        private readonly IRegularBonusApi _regularBonusApi;
        /// <summary>
        /// Serves listing, single collect and batch collect of SKU bonuses, and is also the fetch
        /// source handed to the shared cache.
        /// </summary>
        private readonly INewUserBonusApi _newNewBonusApi;
        /// <summary>
        /// Shared by every inbox getter through GetInboxWithBonusServiceV2, so they all read the
        /// same fetched list. GetNewUserBonusesAsync and the collect methods bypass it, and a
        /// collect does not reset it; ResetBonusCache is the only reset in this class.
        /// </summary>
        private readonly ResponseWithCache<IEnumerable<BonusWithSkuDataResponse>> _bonusWithSkuData;

        /// <summary>
        /// One static logger for all instances; each catch block logs through it with the exception
        /// attached.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BonusService));

        public BonusService(IEventPublisher eventAggregator, ITimeBonusApi timeBonusApi, IRegularBonusApi regularBonusApi, INewUserBonusApi newBonusApi)
        {
            _eventAggregator = eventAggregator;
            _timeBonusApi = timeBonusApi;
            _regularBonusApi = regularBonusApi;
            _newNewBonusApi = newBonusApi;

            // The cache is built with the argument 5; how that value limits reuse is decided
            // inside ResponseWithCache.
            _bonusWithSkuData = new ResponseWithCache<IEnumerable<BonusWithSkuDataResponse>>(5);
        }

        /// <summary>
        /// Returns the same combined hourly info that the bonus list uses, so it yields null when
        /// either time-bonus call throws.
        /// </summary>
        public Task<Bonus> CheckForHourlyBonusAsync()
        {
            return GetTimeBonusInfoAsync();
        }

        /// <summary>
        /// Builds the list in a fixed order, hourly bonus first and daily store bonus second. Each
        /// helper turns any exception into null, so the result holds zero, one or two entries and a
        /// failing API never makes this method throw.
        /// </summary>
        public async Task<IReadOnlyCollection<Bonus>> GetUserBonusesAsync()
        {
            IList<Bonus> bonuses = new List<Bonus>();

            var timeBonus = await GetTimeBonusInfoAsync();
            if (timeBonus != null)
            {
                bonuses.Add(timeBonus);
            }

            var dailyBonus = await GetDailyStoreBonusAsync();
            if (dailyBonus != null)
            {
                bonuses.Add(dailyBonus);
            }

            // A new list typed as read-only; this single instance is both handed to the event and
            // returned to the caller.
            IReadOnlyCollection<Bonus> result = new List<Bonus>(bonuses);

            // The publish task is not awaited, so the list is returned as soon as the send has
            // started, and a failure inside the send is not observed here.
            _eventAggregator.SendMessageAsync(new UserBonusesLoadedEvent(result));
            return result;
        }

        /// <summary>
        /// Unlike the collect methods, this logs and then rethrows, so the caller must handle claim
        /// failures. On success only the BonusId from the response is returned.
        /// </summary>
        public async Task<int> ClaimDailyStoreBonusAsync(NewUserBonusType bonusType)
        {
            try
            {
                var response = await _regularBonusApi.ClaimBonusAsync(bonusType);
                return response.BonusId;
            }
            catch (Exception e)
            {
                Log.Error("Claim daily store bonus error", e);
                throw;
            }
        }
        
        /// <summary>
        /// Collects first and only then re-reads the daily store info, because the event needs the
        /// time to the next bonus as it stands after the collect. CollectBonusWithAmountAsync
        /// returns 0 on failure, so the event can still go out with a reward of 0. If the re-read
        /// fails, the event is skipped but the amount is still returned.
        /// </summary>
        public async Task<long> CollectRegularBonusAsync(int bonusId)
        {
            var rewardResult = await CollectBonusWithAmountAsync(bonusId);
            var dailyStoreBonus = await GetDailyStoreBonusAsync();
            
            if (dailyStoreBonus != null) 
                _eventAggregator.SendMessageAsync(new UserBonusCollectedEvent(dailyStoreBonus.BonusType, dailyStoreBonus.BonusInfo.TimeToNextBonus, rewardResult));

            return rewardResult;
        }

        /// <summary>
        /// Same order as the regular collect, but the bonus type in the event comes from the caller
        /// and not from the fetched info. A null hourly info returns the reward early without any
        /// event.
        /// </summary>
        public async Task<long> CollectHourlyBonusAsync(NewUserBonusType bonusType, int bonusId)
        {
            var rewardResult = await CollectBonusWithAmountAsync(bonusId);
            var hourlyBonus = await GetTimeBonusInfoAsync();

            if (hourlyBonus == null)
                return rewardResult;

            _eventAggregator.SendMessageAsync(new UserBonusCollectedEvent(bonusType, hourlyBonus.BonusInfo.TimeToNextBonus, rewardResult));

            return rewardResult;
        }

        /// <summary>
        /// Claims through the time API's special-bonus call; failures are logged and rethrown in
        /// the same way as the daily claim.
        /// </summary>
        public async Task<int> ClaimHourlyBonusAsync(NewUserBonusType bonusType)
        {
            try
            {
                var response = await _timeBonusApi.ClaimSpecialBonusAsync(bonusType);
                return response.BonusId;
            }
            catch (Exception e)
            {
                Log.Error("Claim hourly bonus error", e);
                throw;
            }
        }

        /// <summary>
        /// Calls the API directly rather than through the shared cache, so this always fetches a
        /// fresh list. Keys are each bonus Id as text; Id 42 becomes key "42". Dictionary.Add
        /// throws ArgumentException on a repeated Id, and since that is not an AppException it
        /// reaches the caller. An AppException gives null rather than an empty dictionary.
        /// </summary>
        public async Task<Dictionary<string, BonusWithSkuDataResponse>> GetNewUserBonusesAsync()
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method continue without going back to
                // the captured context.
                var response = await _newNewBonusApi.GetBonusWithSkuDataAsync().ConfigureAwait(false);

                var result = new Dictionary<string, BonusWithSkuDataResponse>();

                response.ForEach(x => result.Add(x.Id.ToString(),x));
                
                return result;
            }
            catch (AppException e)
            {
                Log.Error("New bonus service error", e);
                return null;
            }
        }

        /// <summary>
        /// Selects bonuses holding a unit with SkuId 70. The projection looks that unit up again
        /// with the same SkuId condition used by the filter and reads PackageId through Value. When
        /// AdditionalData is null, the image, message and sender fields stay null.
        /// </summary>
        public async Task<IEnumerable<CollectiblesInboxBonusDto>> GetInboxCollectibleBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits?.FirstOrDefault(u => u.SkuId == 70) != null), x => new CollectiblesInboxBonusDto
            {
                ImageUrl = x.AdditionalData?.ImageUrl,
                PackageId = x.SkuUnits.First(u => u.SkuId == 70).SkuData.PackageId.Value,
                MessageTemplate = x.AdditionalData?.MessageTemplate,
                SenderName = x.AdditionalData?.SenderName,
                BonusId = x.Id,
                BonusTypeId = x.BonusTypeId
            });
        }

        /// <summary>
        /// Same shape as the collectibles inbox getter, keyed on SkuId 156 instead of 70.
        /// </summary>
        public async Task<IEnumerable<CraftingInboxBonusDto>> GetInboxCraftingBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits?.FirstOrDefault(u => u.SkuId == 156) != null), x => new CraftingInboxBonusDto
            {
                ImageUrl = x.AdditionalData?.ImageUrl,
                PackageId = x.SkuUnits.First(u => u.SkuId == 156).SkuData.PackageId.Value,
                MessageTemplate = x.AdditionalData?.MessageTemplate,
                SenderName = x.AdditionalData?.SenderName,
                BonusId = x.Id,
                BonusTypeId = x.BonusTypeId
            });
        }

        /// <summary>
        /// GameType is parsed from the SKU 117 data with ExternalBonusGameType.Undefined passed as
        /// the fallback value to ParseValuedEnum.
        /// </summary>
        public async Task<IEnumerable<ExternalBonusGameGiftDto>> GetExternalBonusGamesAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits?.FirstOrDefault(u => u.SkuId == 117) != null), x => new ExternalBonusGameGiftDto()
            {
                BonusId = x.Id,
                BonusTypeId = x.BonusTypeId,
                SenderName = x.AdditionalData?.SenderName,
                MessageTemplate = x.AdditionalData?.MessageTemplate,
                ImageUrl = x.AdditionalData?.ImageUrl,
                GameType = x.SkuUnits.First(u => u.SkuId == 117).SkuData.GameType.ParseValuedEnum(ExternalBonusGameType.Undefined, true)
            });
        }

        /// <summary>
        /// Only clears the shared inbox cache; the next inbox getter then reaches GetValue with a
        /// cleared cache. No other member here calls it.
        /// </summary>
        public void ResetBonusCache()
        {
            _bonusWithSkuData.Reset();
        }
        
        public Task<IEnumerable<CoinsInboxBonusDto>> GetInboxCashbackBonusAsync(CashbackType type)
        {
            // Starting from CashbackLoseSpins makes that the fallback for any CashbackType the
            // switch does not list. For example, MaxWin selects CashbackMaxWin, while PetWashMe
            // maps to PetWashMe, which has no Cashback prefix.
            var newType = NewUserBonusType.CashbackLoseSpins;
            switch (type)
            {
                case CashbackType.LoseSpins:
                    newType = NewUserBonusType.CashbackLoseSpins;
                    break;
                case CashbackType.MaxWin:
                    newType =  NewUserBonusType.CashbackMaxWin;
                    break;
                case CashbackType.XLWins:
                    newType =  NewUserBonusType.CashbackXLWins;
                    break;
                case CashbackType.Leprechaun:
                    newType =  NewUserBonusType.CashbackLeprechaun;
                    break;
                case CashbackType.PetWashMe:
                    newType =  NewUserBonusType.PetWashMe;
                    break;
            }
            
            return GetInboxCoinsBonusAsync(newType);
        }

        /// <summary>
        /// Converted tickets are read as a coins inbox entry filtered by the ConvertedTickets bonus
        /// type.
        /// </summary>
        public Task<IEnumerable<CoinsInboxBonusDto>> GetInboxConvertedTicketsBonusAsync()
        {
            return GetInboxCoinsBonusAsync(NewUserBonusType.ConvertedTickets);
        }

        /// <summary>
        /// Passes the caller's bonus type straight through, so any type whose first SKU unit
        /// carries the amount can be read this way.
        /// </summary>
        public Task<IEnumerable<CoinsInboxBonusDto>> GetInboxFeatureMapRewardBonusAsync(NewUserBonusType bonusType) =>
            GetInboxCoinsBonusAsync(bonusType);

        public Task<IEnumerable<CoinsInboxBonusDto>> GetPalaceTimeBonusAsync() =>
            GetInboxCoinsBonusAsync(NewUserBonusType.PalaceTimeBonus);

        /// <summary>
        /// The object result type means the reward payload is ignored; success just means the call
        /// returned. Only AppException turns into false, and any other exception reaches the
        /// caller.
        /// </summary>
        public async Task<bool> CollectNewUserBonusAsync(int bonusId)
        {
            try
            {
                await _newNewBonusApi.CollectBonusWithSkuData<object>(bonusId);

                return true;
            }
            catch (AppException e)
            {
                Log.Error("Bonus service error", e);
                return false;
            }
        }
        
        /// <summary>
        /// Returns the SkuId of the first unit result, not an amount. An empty result list makes
        /// First throw, and the general catch turns that into -1, the same value given for a null
        /// response or an API failure.
        /// </summary>
        public async Task<long> CollectBonusWithSkuAsync(int bonusId)
        {
            try
            {
                var response = await _newNewBonusApi.CollectBonusWithSkuData<long>(bonusId);

                if (response != null)
                {
                    return response.SkuUnitResults.First().SkuUnit.SkuId;
                }
            }
            catch (Exception e)
            {
                Log.Error("New bonus service error", e);
            }
            
            return -1;
        }

        /// <summary>
        /// Starts from an empty list, so a null response or any exception returns an empty sequence
        /// rather than null. ToList materialises the results inside the try.
        /// </summary>
        public async Task<IEnumerable<SkuUnitResult<object>>> CollectBonusWithFullRewardsAsync(int bonusId)
        {
            var result = new List<SkuUnitResult<object>>();
            try
            {
                var response = await _newNewBonusApi.CollectBonusWithSkuData<object>(bonusId);

                if (response != null)
                {
                    result = response.SkuUnitResults.ToList();
                }
            }
            catch (Exception e)
            {
                Log.Error("New bonus service error", e);
            }

            return result;
        }

        /// <summary>
        /// Returns one inner sequence of unit results per collected bonus, in the order of
        /// CollectResults. The outer Select is lazy, so CollectDetails is read when the caller
        /// enumerates, outside this try. On null or failure an empty outer sequence is returned.
        /// </summary>
        public async Task<IEnumerable<IEnumerable<SkuUnitResult<object>>>> CollectBonusBatchAsync(IEnumerable<int> bonusId)
        {

            try
            {
                var response = await _newNewBonusApi.CollectBonusBatchAsync<object>(bonusId);

                if (response != null)
                {
                    return response.CollectResults.Select(x => x.CollectDetails.SkuUnitResults);
                }
            }
            catch (Exception e)
            {
                Log.Error("New bonus service error", e);
            }

            return new List<List<SkuUnitResult<object>>>();
        }

        /// <summary>
        /// The card ids come from the first unit result whose Result list has at least one entry;
        /// units with empty lists are skipped. For example, results [[], [5, 9]] give CardIds [5,
        /// 9]. Null SkuUnitResults, no non-empty list, a null response or an AppException all give
        /// an empty CardIds rather than null; other exception types are not caught.
        /// </summary>
        public async Task<InboxBonusCollectResultDto> CollectInboxBonusAsync(int bonusId)
        {
            try
            {
                var response = await _newNewBonusApi.CollectBonusWithSkuData<IEnumerable<int>>(bonusId);

                if (response != null)
                {
                    return new InboxBonusCollectResultDto
                    {
                        CardIds = response.SkuUnitResults
                            ?.FirstOrDefault(r => r.RewardResult.Result.Any())?.RewardResult?.Result ??
                            Enumerable.Empty<int>()
                    };
                }
            }
            catch (AppException e)
            {
                Log.Error("New bonus service error", e);
            }

            return new InboxBonusCollectResultDto
            {
                CardIds = Enumerable.Empty<int>()
            };
        }

        /// <summary>
        /// Used by both the hourly and the regular collect. Amount is read from the first unit
        /// result only, so a bonus with several units reports just the first one's amount. A null
        /// response, an empty result list (First throws) or any API error give 0, which cannot be
        /// told apart from a real reward of 0.
        /// </summary>
        public async Task<long> CollectBonusWithAmountAsync(int bonusId)
        {
            try
            {
                var response = await _newNewBonusApi.CollectBonusWithSkuData<long>(bonusId);

                if (response != null)
                {
                    return response.SkuUnitResults.First().SkuUnit.SkuData.Amount;
                }
            }
            catch (Exception e)
            {
                Log.Error("New bonus service error", e);
            }
            
            return 0;
        }
        
        /// <summary>
        /// When the response or its results are null, the null-conditional chain makes the
        /// comparison null &gt; 0, which C# evaluates as false. Those cases and an empty list all
        /// fall through to the null return.
        /// </summary>
        public async Task<Challenges2BarDataResponse> CollectChallenges2BarDataBonusAsync(int bonusId)
        {
            try
            {
                var response = await _newNewBonusApi.CollectBonusWithSkuData<Challenges2BarDataResponse>(bonusId);

                if (response?.SkuUnitResults?.Count() > 0)
                {
                    return response.SkuUnitResults.First().RewardResult.Result;
                }
            }
            catch (Exception e)
            {
                Log.Error("New bonus service error", e);
            }
            
            return null;
        }

        /// <summary>
        /// Rewrites each unit's RewardResult.Result in place with BundlesExtension.ParseSkuData,
        /// choosing the parser by that unit's SkuId cast to the SkuId enum, and returns the same
        /// sequence it changed. Returns null, not an empty sequence, when there are no results or
        /// an AppException occurs.
        /// </summary>
        public async Task<IEnumerable<SkuUnitResult<object>>> CollectBonusAsync(int bonusId)
        {
            try
            {
                var response = await _newNewBonusApi.CollectBonusWithSkuData<object>(bonusId);
            
                if (response.SkuUnitResults?.Count() > 0)
                {
                    foreach (var result in response.SkuUnitResults)
                    {
                        result.RewardResult.Result =
                            BundlesExtension.ParseSkuData((SkuId) result.SkuUnit.SkuId, result.RewardResult.Result);
                    }

                    return response.SkuUnitResults;
                }
            }
            catch (AppException e)
            {
                Log.Error("New bonus service error",e);
            }

            return null;
        }

        /// <summary>
        /// Filters by bonus type alone, without ExclusiveBonusTypePredicate. Amount comes from the
        /// first SKU unit, or 0 when there is none. Enum.Parse on the numeric text accepts any
        /// integer, so for every match the parsed BonusTypeId equals the requested bonusType.
        /// </summary>
        public async Task<IEnumerable<ConnectBonusDto>> GetConnectBonusAsync(NewUserBonusType bonusType)
        {
            return await GetInboxWithBonusServiceV2(x => x.BonusTypeId == (int)bonusType, x => new ConnectBonusDto
            {
                Amount = x.SkuUnits.FirstOrDefault()?.SkuData?.Amount ?? 0,
                BonusId = x.Id,
                BonusTypeId = (NewUserBonusType)Enum.Parse(typeof(NewUserBonusType), x.BonusTypeId.ToString())
            });
        }
        
        /// <summary>
        /// Coins compensation needs both a unit with SkuId 0 and BonusTypeId 30. The amount is
        /// taken from that same unit and falls back to 0 when its SkuData is null.
        /// </summary>
        public async Task<IEnumerable<CompensationBonusDto>> GetCompensationCoinsBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 0) != null && x.BonusTypeId == 30, x => new CompensationBonusDto
            {
                Amount = x.SkuUnits.First(u => u.SkuId == 0).SkuData?.Amount ?? 0,
                BonusId = x.Id,
                BonusTypeId = x.BonusTypeId,
                ImageUrl = x.AdditionalData?.ImageUrl,
                MessageTemplate = x.AdditionalData?.MessageTemplate,
                SenderName = x.AdditionalData?.SenderName,
            });
        }
        
        /// <summary>
        /// PickAmount is copied from the unit with SkuId 76; no game type or expiry is carried for
        /// this older grant.
        /// </summary>
        public async Task<IEnumerable<ExtraPickBonusDto>> GetExtraPicksBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 76) != null), x => new ExtraPickBonusDto
            {
                PickAmount = x.SkuUnits.First(u => u.SkuId == 76).SkuData.PickAmount,
                BonusId = x.Id,
                BonusTypeId = x.BonusTypeId,
            });
        }

        /// <summary>
        /// SKU 169 is the newer extra-picks grant; unlike SKU 76 it also carries a game type, which
        /// falls back to ExtraPicksGameType.None, and an expiry.
        /// </summary>
        public async Task<IEnumerable<NewExtraPickBonusDto>> GetNewExtraPicksBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 169) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 169).SkuData;
                // ActiveToTs is read as Unix milliseconds; a value of 0 or below gives
                // DateTime.UtcNow instead. Because the projection is lazy, that time is taken when
                // the caller enumerates, so enumerating twice gives a later ActiveTo the second
                // time.
                return new NewExtraPickBonusDto
                {
                    PickAmount = skuData.PickAmount,
                    GameType = skuData.GameType.ParseValuedEnum(ZALVETIA.Common.MemoryBoardGame.ExtraPicksGameType.None, true),
                    ActiveTo = x.ActiveToTs > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(x.ActiveToTs).UtcDateTime : DateTime.UtcNow, // active forever is now set for those bonuses 
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                };
            });
        }

        /// <summary>
        /// A collect counts as successful only when the first unit result has a RewardResult. A
        /// null response or empty results give false, and so does an AppException.
        /// </summary>
        public async Task<bool> CollectCraftingInboxBonusAsync(int bonusId)
        {
            try
            {
                var response = await _newNewBonusApi.CollectBonusWithSkuData<object>(bonusId);
                
                return response?.SkuUnitResults?.FirstOrDefault()?.RewardResult != null;
            }
            catch (AppException e)
            {
                Log.Error("Bonus service error when collecting crafting bonuses",e);
                return false;
            }
        }

        /// <summary>
        /// Treat points arrive as a fractional amount and are floored before the int cast, so 12.7
        /// becomes 12.
        /// </summary>
        public async Task<IEnumerable<TreatPointsBonusDto>> GetTreatPointsBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 194) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 194).SkuData;
                return new TreatPointsBonusDto
                {
                    Amount = (int)Math.Floor(skuData.TreatAmount),
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                };
            });
        }

        /// <summary>
        /// The amount of unit 400024 is copied as-is.
        /// </summary>
        public async Task<IEnumerable<SnapsBoosterBonusDto>> GetSnapsBoosterBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400024) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400024).SkuData;
                return new SnapsBoosterBonusDto
                {
                    Amount = skuData.Amount,
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                };
            });
        }

        /// <summary>
        /// Only the ItemId of unit 400025 is carried over, with no amount.
        /// </summary>
        public async Task<IEnumerable<SnapsAnimalBonusDto>> GetSnapsAnimalBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(
                InboxBonusPredicate.ExclusiveBonusTypePredicate(x =>
                    x.SkuUnits.FirstOrDefault(u => u.SkuId == 400025) != null), x =>
                {
                    var skuData = x.SkuUnits.First(u => u.SkuId == 400025).SkuData;
                    return new SnapsAnimalBonusDto
                    {
                        ItemId = skuData.ItemId,
                        BonusId = x.Id,
                        BonusTypeId = x.BonusTypeId,
                    };
                });
        }

        /// <summary>
        /// Uses a plain SkuId 125 filter without ExclusiveBonusTypePredicate, so the projection's
        /// First lookup repeats the exact filter condition. The whole SKU data is handed to the
        /// PersonalJackpotBonus constructor.
        /// </summary>
        public async Task<IEnumerable<PersonalJackpotBonus>> GetPersonalJackpotBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 125) != null, x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 125).SkuData;
                return new PersonalJackpotBonus(x.Id,skuData);
            });
        }

        /// <summary>
        /// Shared by the cashback, converted-ticket, feature-map and palace-time getters. It
        /// matches on bonus type only and takes the amount from the first SKU unit, whatever that
        /// unit's SkuId. CreatedTs is passed through unconverted.
        /// </summary>
        private async Task<IEnumerable<CoinsInboxBonusDto>> GetInboxCoinsBonusAsync(NewUserBonusType bonusType)
        {
            return await GetInboxWithBonusServiceV2(x => x.BonusTypeId == (int) bonusType, x => new CoinsInboxBonusDto
            {
                ImageUrl = x.AdditionalData?.ImageUrl,
                CoinsAmout = x.SkuUnits.First().SkuData.Amount,
                MessageTemplate = x.AdditionalData?.MessageTemplate,
                SenderName = x.AdditionalData?.SenderName,
                BonusId = x.Id,
                BonusTypeId = x.BonusTypeId,
                CreatedTs = x.CreatedTs
            });
        }
        
        /// <summary>
        /// The accessory and feature ids both come from the SKU data of unit 400010.
        /// </summary>
        public async Task<IEnumerable<PetAccessoryBonusDto>> GetPetAccessoryBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400010) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400010).SkuData;
                return new PetAccessoryBonusDto
                {
                    ImageUrl = x.AdditionalData?.ImageUrl,
                    MessageTemplate = x.AdditionalData?.MessageTemplate,
                    SenderName = x.AdditionalData?.SenderName,
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    PetAccessoryId = skuData.AccessoryId,
                    FeatureId = skuData.FeatureId,
                };
            });
        }

        /// <summary>
        /// SKU 400003 is split by AssetKey: units without one become collectible scratch cards
        /// here, and units with one become winner scratch cards in the next getter.
        /// </summary>
        public async Task<IEnumerable<CollectiblesScratchCardInboxBonusDto>> GetCollectiblesScratchCardInboxBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400003 && u.SkuData.AssetKey == null) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400003 && u.SkuData.AssetKey == null).SkuData;
                return new CollectiblesScratchCardInboxBonusDto
                {
                    ImageUrl = x.AdditionalData?.ImageUrl,
                    MessageTemplate = x.AdditionalData?.MessageTemplate,
                    SenderName = x.AdditionalData?.SenderName,
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    CardId = skuData.CardId
                };
            });
        }
        
        /// <summary>
        /// Winner cards keep the AssetKey and add an ActiveTo computed by the same Unix-millisecond
        /// rule, with the current-time fallback, as the newer extra picks.
        /// </summary>
        public async Task<IEnumerable<WinnerScratchCardInboxBonusDto>> GetWinnerScratchCardInboxBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400003 && u.SkuData.AssetKey != null) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400003 && u.SkuData.AssetKey != null).SkuData;
                return new WinnerScratchCardInboxBonusDto
                {
                    ImageUrl = x.AdditionalData?.ImageUrl,
                    MessageTemplate = x.AdditionalData?.MessageTemplate,
                    SenderName = x.AdditionalData?.SenderName,
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    AssetKey = skuData.AssetKey,
                    ActiveTo = x.ActiveToTs > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(x.ActiveToTs).UtcDateTime : DateTime.UtcNow, // active forever is now set for those bonuses 
                };
            });
        }

        /// <summary>
        /// The amount of unit 400002 is copied into the bar points DTO.
        /// </summary>
        public async Task<IEnumerable<Challenges2BarPointsBonusDto>> GetChallenges2BarPointsBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400002) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400002).SkuData;
                return new Challenges2BarPointsBonusDto
                {
                    Amount = skuData.Amount,
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                };
            });
        }

        /// <summary>
        /// Copies the duration, progress multiplier and feature from unit 268. ActiveTo follows the
        /// same Unix-millisecond rule with a current-time fallback, read at enumeration.
        /// </summary>
        public async Task<IEnumerable<ReelTravelersBoosterBonusDto>> GetReelTravelerBoosterBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 268) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 268).SkuData;
                return new ReelTravelersBoosterBonusDto
                {
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    Duration = skuData.Duration,
                    ProgressMultiplier = skuData.ProgressMultiplier,
                    Feature = skuData.Feature,
                    ActiveTo = x.ActiveToTs > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(x.ActiveToTs).UtcDateTime : DateTime.UtcNow, // active forever is now set for those bonuses 
                };
            });
        }

        /// <summary>
        /// The ball amount is taken from unit 400041.
        /// </summary>
        public async Task<IEnumerable<PrizePrickerBallsBonusDto>> GetPrizePickerBallsBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x =>
                x.SkuUnits.FirstOrDefault(u => u.SkuId == 400041) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400041).SkuData;
                return new PrizePrickerBallsBonusDto
                {
                    Amount = skuData.Amount,
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                };
            });
        }

        /// <summary>
        /// Matches both milestone types without ExclusiveBonusTypePredicate. AdditionalData is read
        /// without a null check, so every matching entry needs it set. SkuUnits is passed through
        /// whole rather than being reduced to one unit.
        /// </summary>
        public async Task<IEnumerable<LegionsMilestoneBonusDto>> GetLegionsMilestoneBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(x =>
                x.BonusTypeId == (int) NewUserBonusType.LegionMilestone ||
                x.BonusTypeId == (int) NewUserBonusType.LegionMilestoneFinal, x =>
                new LegionsMilestoneBonusDto
                {
                    BonusId = x.Id,
                    RunId = x.AdditionalData.RunId,
                    MilestoneTarget = x.AdditionalData.MilestoneTarget,
                    BonusTypeId = x.BonusTypeId,
                    UserPlace = x.AdditionalData.UserPosition,
                    SkuUnits = x.SkuUnits
                });
        }

        /// <summary>
        /// Same filter narrowed to one run using ordinal string equality on RunId. Unlike the
        /// general milestone getter, it leaves UserPlace unset.
        /// </summary>
        public async Task<IEnumerable<LegionsMilestoneBonusDto>> GetLegionsMilestoneBonusForRunAsync(string runId)
        {
            return await GetInboxWithBonusServiceV2(x =>
                (x.BonusTypeId == (int) NewUserBonusType.LegionMilestone ||
                 x.BonusTypeId == (int) NewUserBonusType.LegionMilestoneFinal) && x.AdditionalData.RunId == runId, x =>
                new LegionsMilestoneBonusDto
                {
                    BonusId = x.Id,
                    RunId = x.AdditionalData.RunId,
                    MilestoneTarget = x.AdditionalData.MilestoneTarget,
                    BonusTypeId = x.BonusTypeId,
                    SkuUnits = x.SkuUnits,
                });
        }

        /// <summary>
        /// Adds the clan finish reward type to the two milestone types, and carries the legion rank
        /// alongside the run and the place.
        /// </summary>
        public async Task<IEnumerable<LegionsGeneralBonusDto>> GetLegionsInboxBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(x =>
                x.BonusTypeId == (int) NewUserBonusType.LegionMilestone ||
                x.BonusTypeId == (int) NewUserBonusType.LegionMilestoneFinal ||
                x.BonusTypeId == (int) NewUserBonusType.LegionClanFinishReward, x =>
                new LegionsGeneralBonusDto
                {
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    SkuUnits = x.SkuUnits,
                    RunId = x.AdditionalData.RunId,
                    UserPlace = x.AdditionalData.UserPosition,
                    LegionRank = x.AdditionalData.LegionRank
                });
        }

        /// <summary>
        /// Only the SkinId of unit 400045 is carried over.
        /// </summary>
        public async Task<IEnumerable<SkinSpinBonusDto>> GetSkinSpinBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400045) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400045).SkuData;
                return new SkinSpinBonusDto
                {
                    SkinId = skuData.SkinId,
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                };
            });
        }
        
        /// <summary>
        /// BoxId comes from the SkuBoxId of unit 400047.
        /// </summary>
        public async Task<IEnumerable<SkuBoxBonusDto>> GetSkuBoxBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400047) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400047).SkuData;
                return new SkuBoxBonusDto
                {
                    BoxId = skuData.SkuBoxId,
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                };
            });
        }

        /// <summary>
        /// The amount of unit 400006 is copied as-is.
        /// </summary>
        public async Task<IEnumerable<PalaceGoldiesBonusDto>> GetPalaceGoldiesBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400006) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400006).SkuData;
                return new PalaceGoldiesBonusDto
                {
                    Amount = skuData.Amount,
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                };
            });
        }
        
        /// <summary>
        /// Compensation tickets carry no amount; only the bonus ids and the inbox texts are copied.
        /// </summary>
        public async Task<IEnumerable<SpotTheDiffBonusDto>> GetStdCompensationTicketAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400068) != null), x =>

                new SpotTheDiffBonusDto
                {
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    MessageTemplate = x.AdditionalData?.MessageTemplate,
                    SenderName = x.AdditionalData?.SenderName,
                    ImageUrl = x.AdditionalData?.ImageUrl,
                });
        }

        /// <summary>
        /// Makes two calls in sequence, current time-bonus info and then special-bonus settings,
        /// and merges them. Timing and the collected count come from the first call; the interval,
        /// multipliers and coin amount come from the second. Amount is the SkuId 0 unit's amount,
        /// or 0 when that unit is absent. Any exception from either call, or from a missing nested
        /// object, is logged and becomes null.
        /// </summary>
        private async Task<Bonus> GetTimeBonusInfoAsync()
        {
            try
            {
                var timeBonusResponse = await _timeBonusApi.GetTimeBonusInfoAsync();
                var specialBonusResponse = await _timeBonusApi.GetSpecialBonusSettingAsync();
                var timeBonus = new Bonus
                {
                    BonusType = (NewUserBonusType) timeBonusResponse.CurrentBonus.BonusTypeId,
                    BonusInfo = new BonusInfo
                    {
                        TimeToNextBonus = timeBonusResponse.SpecialBonusInfo.TimeToNextBonusInSec,
                        SpecialBonusCounter = timeBonusResponse.SpecialBonusInfo.CollectedCount,
                        Interval = specialBonusResponse.IntervalInfo.IntervalInSec,
                        Amount = specialBonusResponse.SkuUnits.FirstOrDefault(x => x.SkuId == 0)?.SkuData.Amount ?? 0,
                        Multipliers = specialBonusResponse.IntervalInfo.IntervalMultipliers
                    }
                };

                return timeBonus;
            }
            catch (Exception e)
            {
                Log.Error("Getting time bonus info exception", e);
            }

            return null;
        }

        /// <summary>
        /// Picks the regular bonus with BonusTypeId 43. If there is none, FirstOrDefault gives
        /// null, the next dereference throws, and the catch turns that into a logged null, just as
        /// for an API failure.
        /// </summary>
        private async Task<Bonus> GetDailyStoreBonusAsync()
        {
            try
            {
                var regularBonusResponse = await _regularBonusApi.GetRegularBonusesInfoAsync();

                var dailyBonus = regularBonusResponse.Bonuses.FirstOrDefault(x => x.BonusTypeId == 43);

                var bonus = new Bonus
                {
                    BonusType = (NewUserBonusType) dailyBonus.BonusTypeId,
                    BonusInfo = new BonusInfo
                    {
                        TimeToNextBonus = dailyBonus.TimeToNextBonusInSec,
                        Amount = dailyBonus.SkuUnits.FirstOrDefault(x => x.SkuId == 0)?.SkuData.Amount ?? 0,
                        Interval = dailyBonus.IntervalInSec,
                    }
                };

                return bonus;
            }
            catch (Exception e)
            {
                Log.Error("Getting daily store bonus info exception", e);
            }

            return null;
        }

        /// <summary>
        /// Central reader for every inbox getter. The list comes from the shared cache's GetValue,
        /// which is handed the API fetch method. Filtering and projection are deferred: they run
        /// when the caller enumerates, after this try has ended, so an exception in a predicate or
        /// projection reaches the caller unlogged, and each enumeration runs them again. Only
        /// AppException from the fetch is caught; it and a null list both give an empty sequence.
        /// </summary>
        private async Task<IEnumerable<T>> GetInboxWithBonusServiceV2<T>(Func<BonusWithSkuDataResponse, bool> bonusTypePredicate, Func<BonusWithSkuDataResponse, T> skuDataToDtoFunc)
        {
            try
            {
                var bonuses = await _bonusWithSkuData.GetValue(_newNewBonusApi.GetBonusWithSkuDataAsync);
                
                if (bonuses != null)
                {
                   return bonuses.Where(bonusTypePredicate).Select(skuDataToDtoFunc);
                }
            }
            catch (AppException e)
            {
                Log.Error("New bonus service error",e);
            }

            return Enumerable.Empty<T>();
        }
        
        /// <summary>
        /// Title and Text come from SenderName and MessageTemplate, and AdditionalData is
        /// dereferenced here without a null check. ActiveTo uses the same Unix-millisecond rule as
        /// the other timed grants.
        /// </summary>
        public async Task<IEnumerable<InboxGameRoomTokenDto>> GetGameRoomTokensBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400060) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400060).SkuData;
                return new InboxGameRoomTokenDto
                {
                    ItemId = skuData.ItemId,
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    Text = x.AdditionalData.MessageTemplate,
                    Title = x.AdditionalData.SenderName,
                    ActiveTo = x.ActiveToTs > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(x.ActiveToTs).UtcDateTime : DateTime.UtcNow, // active forever is now set for those bonuses 
                };
            });
        }
        
        /// <summary>
        /// The amount of unit 400074 is stored in Value rather than in an Amount field.
        /// </summary>
        public async Task<IEnumerable<GemsBonusDto>> GetGemsCompensationAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400074) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400074).SkuData;
                return new GemsBonusDto
                {
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    MessageTemplate = x.AdditionalData?.MessageTemplate,
                    SenderName = x.AdditionalData?.SenderName,
                    ImageUrl = x.AdditionalData?.ImageUrl,
                    Value = skuData.Amount,
                };
            });
        }

        /// <summary>
        /// The amount of unit 400070 is copied along with the standard inbox texts.
        /// </summary>
        public async Task<IEnumerable<CoinDozerInboxDto>> GetCoinDozerCompensationAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400070) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400070).SkuData;
                return new CoinDozerInboxDto
                {
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    MessageTemplate = x.AdditionalData?.MessageTemplate,
                    SenderName = x.AdditionalData?.SenderName,
                    ImageUrl = x.AdditionalData?.ImageUrl,
                    Amount = skuData.Amount,
                };
            });
        }
        
        /// <summary>
        /// Same mapping as the coin dozer compensation, keyed on unit 400082.
        /// </summary>
        public async Task<IEnumerable<CratesBonusDto>> GetCratesCompensationAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400082) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400082).SkuData;
                return new CratesBonusDto
                {
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    MessageTemplate = x.AdditionalData?.MessageTemplate,
                    SenderName = x.AdditionalData?.SenderName,
                    ImageUrl = x.AdditionalData?.ImageUrl,
                    Amount = skuData.Amount,
                };
            });
        }
        
        /// <summary>
        /// Same mapping again, keyed on unit 400081.
        /// </summary>
        public async Task<IEnumerable<MasksInboxDto>> GetMasksCompensationAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400081) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400081).SkuData;
                return new MasksInboxDto
                {
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    MessageTemplate = x.AdditionalData?.MessageTemplate,
                    SenderName = x.AdditionalData?.SenderName,
                    ImageUrl = x.AdditionalData?.ImageUrl,
                    Amount = skuData.Amount,
                };
            });
        }

        /// <summary>
        /// Toga tokens follow the same compensation mapping, keyed on unit 400111.
        /// </summary>
        public async Task<IEnumerable<TogaTokensBonusDto>> GetTogaTokensBonusAsync()
        {
            return await GetInboxWithBonusServiceV2(InboxBonusPredicate.ExclusiveBonusTypePredicate(x => x.SkuUnits.FirstOrDefault(u => u.SkuId == 400111) != null), x =>
            {
                var skuData = x.SkuUnits.First(u => u.SkuId == 400111).SkuData;
                return new TogaTokensBonusDto
                {
                    BonusId = x.Id,
                    BonusTypeId = x.BonusTypeId,
                    MessageTemplate = x.AdditionalData?.MessageTemplate,
                    SenderName = x.AdditionalData?.SenderName,
                    ImageUrl = x.AdditionalData?.ImageUrl,
                    Amount = skuData.Amount,
                };
            });
        }
    }
}
