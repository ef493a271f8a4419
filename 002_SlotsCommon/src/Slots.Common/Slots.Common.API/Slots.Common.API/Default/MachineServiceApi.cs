/*
 * Sends slot-machine requests to the game service and returns the responses with their raw JSON
 * values turned into typed objects or ints. Each public method formats a URL from a machine id or
 * from game type ids, and creates an RpcAddress for it only when the cached one has a different
 * URL. It then sends the request through the inherited RequestConveyor. Request bodies come from
 * local functions passed as factories and are serialized with Json.NET, while the GET calls send
 * an empty object with no serializer. Responses are then changed in place: feature values that
 * Json.NET left as JObject, JArray or long become model objects, nested int lists or ints, chosen
 * by each feature group's triggerType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Network;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Ext;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Slots.Common.API.Abstract;
using Slots.Common.API.CheatValueProvider;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.API.Model.Machine.Features.ByBet;
using Slots.Common.API.Model.Machine.Features.ReSpins;
using Slots.Common.API.Model.Machine.Features.Wheel;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot.Model;

namespace Slots.Common.API
{
    public class MachineServiceApi : ApiBaseWithSessionCheck, IMachineServiceApi
    {
        /// <summary>
        /// Read only by CollectAsync, which takes the device cheat value from the session instead
        /// of from the provider.
        /// </summary>
        private readonly IGameSession _gameSession;
        /// <summary>
        /// Gives the cheatValue sent with spin and extended-spin bodies, asked once for each
        /// request it builds.
        /// </summary>
        private readonly ICheatValueProvider _cheatValueProvider;

        #region Addresses

        /// <summary>
        /// In each format string {0} is the slot machine id, so id 12 gives "slots/12/spin".
        /// </summary>
        private const string SpinUrl = "slots/{0}/spin";
        private const string ExtendedSpinUrl = "slots/{0}/extendedSpin";
        private const string BonusUrl = "slots/{0}/bonus";
        private const string StateUrl = "slots/{0}/state";
        private const string StartGameUrl = "slots/{0}/startGame";

        /// <summary>
        /// {0} is the game type id and {1} the game sub type id, so 3 and 5 give
        /// "machines/actualFeatures/3/5".
        /// </summary>
        private const string FeaturesInfoUrl = "machines/actualFeatures/{0}/{1}";
        private const string CollectUrl = "slots/{0}/collect";
        private const string CollectItemUrl = "slots/{0}/collectItems";

        /// <summary>
        /// Cached addresses stay null until first use and are shared. SpinAsync and CollectAsync
        /// use _spinAddress, StateAsync and GetFeaturesInfoAsync use _stateAddress, and both
        /// collect-item calls use _collectAddress, so alternating between methods that share a
        /// field rebuilds the address on each switch.
        /// </summary>
        private RpcAddress _spinAddress;
        private RpcAddress _extendedSpinAddress; 
        private RpcAddress _bonusAddress;
        private RpcAddress _stateAddress;
        private RpcAddress _startGameAddress;
        private RpcAddress _collectAddress;

        #endregion

        #region Constructor

        /// <summary>
        /// The base gets the conveyor and a communicator bound to ServerType.GameService; no
        /// address is created here, because every URL depends on an argument of the call.
        /// </summary>
        public MachineServiceApi(
            IGameSession gameSession, 
            IRequestConveyorWithSessionCheck requestConveyor,
            ICheatValueProvider cheatValueProvider) 
            : base(requestConveyor, new BaseServerCommunicator(ServerType.GameService))
        {
            _gameSession = gameSession;
            _cheatValueProvider = cheatValueProvider;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Posts a spin and returns T with spinResult converted, so callers receive typed feature
        /// values rather than JObjects.
        /// </summary>
        public async Task<T> SpinAsync<T, TSpinResult>(
            int linesCount, 
            int betId, 
            int slotMachineId, 
            string requestGuid,
            MultiplierData multiplier,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse
            where TSpinResult : SpinResult
        {
            var url = string.Format(SpinUrl, slotMachineId);
            // On the first call the null-conditional compares null with the URL, so an address is
            // created; a call for machine 7 after one for machine 7 reuses it, one for machine 8
            // replaces it.
            if (_spinAddress?.RpcMethod != url)
            {
                _spinAddress = CreateAddressPost(url);
            }

            // The body is passed as a factory rather than built here, so each time the conveyor
            // invokes it a new SpinRequest, with a new cheat value, is produced.
            object Request() => GetSpinRequest(linesCount, betId, requestGuid, multiplier, cheat);

            var response = await RequestConveyor.MakeRequestWithWrapExceptionAsync<T>(
                _spinAddress, Request, JsonConvert.SerializeObject, "application/json");
            // A null spinResult or a null features list makes this a no-op.
            FixSpinResultAmfLegacy(response.spinResult);
            
            return response;
        }

        /// <summary>
        /// Same address caching and conversion as SpinAsync, but the body nests the standard spin
        /// request under requestVideoslot next to the caller's game-specific data.
        /// </summary>
        public async Task<T> ExtendedSpinAsync<T>(
            int linesCount, 
            int betId, 
            int slotMachineId, 
            string requestGuid,
            MultiplierData multiplier,
            IExtendedSpinData requestData,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse
        {
            var url = string.Format(ExtendedSpinUrl, slotMachineId);
            if (_extendedSpinAddress?.RpcMethod != url)
            {
                _extendedSpinAddress = CreateAddressPost(url);
            }

            object Request() => new ExtendedSpinRequest
            {
                requestVideoslot = GetSpinRequest(linesCount, betId, requestGuid, multiplier, cheat),
                videoslotGameRequestData = requestData
            };

            var response = await RequestConveyor.MakeRequestWithWrapExceptionAsync<T>(
                _extendedSpinAddress, Request, JsonConvert.SerializeObject, "application/json");
            
            FixSpinResultAmfLegacy(response.spinResult);
            
            return response;
        }

        /// <summary>
        /// Builds the spin body shared by SpinAsync and ExtendedSpinAsync. A null multiplier sends
        /// betMultiplierId 0, and the cheat goes out both as its string form and with the
        /// provider's value for it.
        /// </summary>
        private SpinRequest GetSpinRequest(
            int linesCount,
            int betId,
            string requestGuid,
            MultiplierData multiplier,
            ApiRequest.Cheat cheat)
        {
            return new SpinRequest
            {
                linesCount = linesCount,
                betId = betId,
                cheat = cheat.String(),
                requestGUID = requestGuid,
                cheatValue = _cheatValueProvider.GetCheatValue(cheat),
                betMultiplierId = multiplier?.betMultiplierId ?? 0,
            };
        }

        /// <summary>
        /// Posts a bonus action with the player's choice; here additionalValues, not spin features,
        /// is what gets normalized.
        /// </summary>
        public async Task<T> BonusAsync<T>(
            int choice, 
            int slotMachineId,
            BonusAction action,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : BonusLevelResponse
        {
            var url = string.Format(BonusUrl, slotMachineId);
            if (_bonusAddress?.RpcMethod != url)
            {
                _bonusAddress = CreateAddressPost(url);
            }

            object Request() => new BonusActionRequest
            {
                action = action.String(),
                cheat = cheat.String(),
                choice = choice,
            };

            var response = await RequestConveyor.MakeRequestWithWrapExceptionAsync<T>(_bonusAddress, Request, 
                JsonConvert.SerializeObject, "application/json");
            
            FixAdditionalValuesAmfLegacy(response.additionalValues);
            return response;
        }

        /// <summary>
        /// Reads the current machine state with a GET and converts lastSpinResult; StartGameAsync
        /// does the same with a POST.
        /// </summary>
        public async Task<StartGameResponse> StateAsync<TSpinResult>(int slotMachineId) 
            where TSpinResult : SpinResult
        {
            var url = string.Format(StateUrl, slotMachineId);
            if (_stateAddress?.RpcMethod != url)
            {
                _stateAddress = CreateAddressGet(url);
            }

            // The factory yields only an empty object and the serializer is null, so the request
            // goes out with the form content type and no JSON body.
            var stateResponse = await RequestConveyor.MakeRequestWithWrapExceptionAsync<StartGameResponse>(_stateAddress, () => new object(), null, "application/x-www-form-urlencoded");
            FixSpinResultAmfLegacy(stateResponse.lastSpinResult);
            return stateResponse;
        }
        
        public async Task<StartGameResponse> StartGameAsync<TSpinResult>(int slotMachineId) 
            where TSpinResult : SpinResult
        {
            var url = string.Format(StartGameUrl, slotMachineId);
            if (_startGameAddress?.RpcMethod != url)
            {
                _startGameAddress = CreateAddressPost(url);
            }

            // The empty object is serialized by Json.NET as "{}" and sent as the JSON body.
            var stateResponse = await RequestConveyor.MakeRequestWithWrapExceptionAsync<StartGameResponse>(_startGameAddress, () => new object(), JsonConvert.SerializeObject, "application/json");
            FixSpinResultAmfLegacy(stateResponse.lastSpinResult);
            return stateResponse;
        }
        
        /// <summary>
        /// Not async: no post-processing is needed, so the conveyor's task is returned as it is.
        /// </summary>
        public Task<List<GameFeature>> GetFeaturesInfoAsync(int gameTypeId, int gameSubTypeId)
        {
            var url = string.Format(FeaturesInfoUrl, gameTypeId, gameSubTypeId);
            // Uses _stateAddress, so a later StateAsync call sees a different URL and builds its
            // own address again, and the reverse.
            if (_stateAddress?.RpcMethod != url)
            {
                _stateAddress = CreateAddressGet(url);
            }

            return RequestConveyor.MakeRequestWithWrapExceptionAsync<List<GameFeature>>(
                _stateAddress, () => new object(), null, "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// Posts to the collect URL with a spin-style body that has no requestGUID.
        /// </summary>
        public async Task<T> CollectAsync<T>(
            int linesCount,
            int betId,
            int slotMachineId,
            MultiplierData multiplier,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse
        {
            var url = string.Format(CollectUrl, slotMachineId);
            // Shares _spinAddress with SpinAsync; as the two URLs differ, each switch between spin
            // and collect creates a new address.
            if (_spinAddress?.RpcMethod != url)
            {
                _spinAddress = CreateAddressPost(url);
            }

            object Request() => new SpinRequest
            {
                linesCount = linesCount,
                betId = betId,
                cheat = cheat.String(),
                cheatValue = cheat == ApiRequest.Cheat.CheatConfigFromDevice ? _gameSession.CheatValue : null,
                betMultiplierId = multiplier?.betMultiplierId ?? 0,
            };

            var response = await RequestConveyor.MakeRequestWithWrapExceptionAsync<T>(
                _spinAddress, Request, JsonConvert.SerializeObject, "application/json");
            
            FixSpinResultAmfLegacy(response.spinResult);
            
            return response;
        }

        /// <summary>
        /// Posts a single collect choice to the collectItems URL and converts the returned
        /// spinResult.
        /// </summary>
        public async Task<T> CollectItemAsync<T>(int slotMachineId, int choice,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse
        {
            var url = string.Format(CollectItemUrl, slotMachineId);
            if (_collectAddress?.RpcMethod != url)
            {
                _collectAddress = CreateAddressPost(url);
            }

            object Request() => new CollectRequest
            {
                choice = choice,
            };
            
            var response = await RequestConveyor.MakeRequestWithWrapExceptionAsync<T>(_collectAddress, Request, 
                JsonConvert.SerializeObject, "application/json");
            
            FixSpinResultAmfLegacy(response.spinResult);
            return response;
        }

        /// <summary>
        /// Same URL and cached address as CollectItemAsync, with pageId added to the body.
        /// </summary>
        public async Task<T> CollectItemOnPageAsync<T>(int slotMachineId, int choice, int pageId,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse
        {
            var url = string.Format(CollectItemUrl, slotMachineId);
            if (_collectAddress?.RpcMethod != url)
            {
                _collectAddress = CreateAddressPost(url);
            }

            object Request() => new CollectOnPageRequest
            {
                choice = choice,
                pageId = pageId
            };
            
            var response = await RequestConveyor.MakeRequestWithWrapExceptionAsync<T>(_collectAddress, Request, 
                JsonConvert.SerializeObject, "application/json");
            
            FixSpinResultAmfLegacy(response.spinResult);
            return response;
        }

        #endregion

        #region FixLegacyMessagesForAmf

        /// <summary>
        /// Normalizes bonus additionalValues in place. The keys are copied to a list first, so the
        /// loop can write through the indexer without enumerating the dictionary it is changing.
        /// </summary>
        private void FixAdditionalValuesAmfLegacy(Dictionary<string, object> additionalValues)
        {
            if (additionalValues == null) return;
            var keysToFix = additionalValues.Keys.ToList();
            foreach (var key in keysToFix)
            {
                var item = additionalValues[key];
                
                // EXCLUDES must hold a JObject, which becomes a map from string to int list, e.g.
                // {"a":[1,2]} becomes key "a" with list 1, 2.
                if (key == "EXCLUDES")
                {
                    additionalValues[key] = ((JObject)item).ToObject<Dictionary<string, List<int>>>();
                    continue;
                }

                // Json.NET reads an integer stored as object as a long; it is narrowed to int
                // here.
                if (item is long)
                {
                    additionalValues[key] = (int)(long)additionalValues[key];
                    continue;
                }

                // Strings, JObjects under other keys and nulls are left unchanged.
                if (!(item is JArray))
                    continue;

                // An array becomes List<object>, then an int list or nested lists if its first
                // element is a long or a JArray.
                additionalValues[key] = FixIfIntArrayAmfLegacy(((JArray) item).ToObject<List<object>>());
            }
        }

        /// <summary>
        /// Only each group's values list is replaced; the group objects and their order are kept.
        /// </summary>
        private void FixSpinResultAmfLegacy(SpinResult spinResult)
        {
            if (spinResult?.features == null) return;

            foreach (var featuresGroup in spinResult.features)
            {
                featuresGroup.values = ConvertFeature(featuresGroup.values, featuresGroup.triggerType);
            }
        }

        /// <summary>
        /// Chooses the model type from triggerType. Most cases expect each value to be a JObject,
        /// but DENOMINATION_PAYTABLE, BETS_REEL_WHEEL_FEATURE and FALLEN_BALLS expect each value to
        /// be a JArray and produce a list. Several triggers share a type, e.g. PROGRESS_FEATURE and
        /// DEFAULT_PROGRESS_FEATURE both give ProgressItem, and an unlisted or null triggerType
        /// falls to the int-array fix.
        /// </summary>
        private List<object> ConvertFeature(List<object> values, string triggerType)
        {
            switch (triggerType)
            {
                case "MIN_BET":
                    return ConvertFeatureObject<BetInfo>(values);
                case "AVERAGE_BET":
                    return ConvertFeatureObject<AverageBetItem>(values);
                case "BINGO":
                    return ConvertFeatureObject<BingoTicket>(values);
                case "BONUS_BOOST_FEATURE":
                    return ConvertFeatureObject<BonusBoostItem>(values);
                case "BOOK":
                    return ConvertFeatureObject<BookItem>(values);
                case "COUNT_FEATURE":
                    return ConvertFeatureObject<CountItem>(values);
                case "COMMUNAL_JACKPOT_FEATURE":
                    return ConvertFeatureObject<SocialJackpotFeatureItem>(values);
                case "CURRENCY_BALANCE":
                    return ConvertFeatureObject<Currency>(values);
                case "DENOMINATION_PAYTABLE":
                    return ConvertFeatureObject<List<PaytableItem>, JArray>(values);
                case "DOMINO_FEATURE":
                    return ConvertFeatureObject<DominoFeatureItem>(values);
                case "DYNAMIC_ICON":
                    return ConvertFeatureObject<DynamicIcon>(values);
                case "TRANSFER_DYNAMIC_ICON":
                    return ConvertFeatureObject<TransferDynamicIcon>(values);
                case "MULTI_FALLEN_ICONS":
                    return ConvertFeatureObject<Model.Machine.MultiFallenIcons.MultiFallenIcons>(values);
                case "FREE_SPIN_FEATURES_WIN":
                    return ConvertFeatureObject<FreeSpinFeaturesWin>(values);
                case "FREE_SPIN_FEATURES_NEXT_FEATURE":
                    return ConvertFeatureObject<FreeSpinFeaturesNextFeature>(values);
                case "FREE_SPIN_FEATURES_FREESPINS_WON":
                    return ConvertFeatureObject<FreeSpinFeaturesFreeSpinsWon>(values);
                case "EXPLOSIVE_ICONS_FEATURE_MINES":
                    return ConvertFeatureObject<Model.Machine.Features.ExplosiveIconsFeature.ExplosionTimersSpinMode>(values);
                case "FEATURE_BET_MULTIPLIER":
                    return ConvertFeatureObject<FeatureBetMultiplierItem>(values);
                case "TOTAL_BET_MULTIPLIER":
                    return ConvertFeatureObject<TotalBetMultiplierItem>(values);
                case "GROWING_ICON_FEATURE":
                    return ConvertFeatureObject<GrowingIconInfo>(values);
                case "ICONS_INFO":
                    return ConvertFeatureObject<IconsInfoItem>(values);
                case "GAME_ZONE_WIN_INDEX":
                    return ConvertFeatureObject<GameZoneWinIndexItem>(values);
                case "MAPPING_FEATURE":
                    return ConvertFeatureObject<MappingItem>(values);
                case "FREE_SPINS_INFO":
                    return ConvertFeatureObject<FreeSpinsInfo>(values);
                case "JACKPOT_BOOST":
                    return ConvertFeatureObject<JackpotBoostItem>(values);
                case "JACKPOTS":
                    return ConvertFeatureObject<Model.Machine.Jackpot.JackpotMessage>(values);
                case "JACKPOT_ON_GAME_FIELD":
                    return ConvertFeatureObject<Model.Machine.Jackpot.JackpotOnGameFieldMessage>(values);
                case "JACKPOT_WIN":
                    return ConvertFeatureObject<Model.Machine.JackpotWin.JackpotWinItemMessage>(values);
                case "CUMULATIVE_JACKPOTS":
                    return ConvertFeatureObject<Model.Machine.CumulativeJackpot.CumulativeJackpotsState>(values);
                case "CUMULATIVE_JACKPOTS_INCREASED_PROGRESSES":
                    return ConvertFeatureObject<Model.Machine.CumulativeJackpot.CumulativeJackpotsProgressiveMessage>(
                        values);
                case "CUMULATIVE_JACKPOTS_WINS":
                    return ConvertFeatureObject<Model.Machine.CumulativeJackpot.CumulativeJackpotWinMessage>(values);
                case "CUMULATIVE_JACKPOTS_EXPECTED_WINS":
                    return ConvertFeatureObject<Model.Machine.CumulativeJackpot.JackpotExpectedWinMessage>(values);
                case "CURRENT_RESPIN_NUMBER":
                    return ConvertFeatureObject<ReSpinCounter>(values);
                case "STACKED_ICONS":
                    return ConvertFeatureObject<LockItLinkStackItem>(values);
                case "MINI_GAME_CHOICES":
                    return ConvertFeatureObject<FreeSpinsWithWildsItem>(values);
                case "BOARD_GAME":
                    return ConvertFeatureObject<MonopolyItem>(values);
                case "BETS_REEL_WHEEL_FEATURE":
                    return ConvertFeatureObject<List<WheelPrizes>, JArray>(values);
                case "NUDGING_ICONS":
                    return ConvertFeatureObject<ReelNudgingItem>(values);
                case "PROGRESS_FEATURE":
                    return ConvertFeatureObject<ProgressItem>(values);
                case "PROGRESS_FEATURE_BY_BET":
                    return ConvertFeatureObject<ProgressByBet>(values);
                case "PER_REEL_PROGRESS_FEATURE_BY_BET":
                    return ConvertFeatureObject<PerReelProgressByBet>(values);
                case "DEFAULT_PROGRESS_FEATURE":
                    return ConvertFeatureObject<ProgressItem>(values);
                case "QUEST_FEATURE":
                    return ConvertFeatureObject<QuestInfoResponse>(values);
                case "FALLEN_BALLS":
                    return ConvertFeatureObject<List<RandomFeatureType>, JArray>(values);
                case "REEL_MOVEMENT_FEATURE":
                    return ConvertFeatureObject<ReelMovementInfo>(values);
                case "REEL_ANTICIPATION_FEATURE":
                    return ConvertFeatureObject<ReelAnticipationInfo>(values);
                case "SPECIAL_ICONS_WIN":
                    return ConvertFeatureObject<SpecialIconWinItem>(values);
                case "SPREAD_ICONS":
                    return ConvertFeatureObject<SpreadIconsItem>(values);
                case "WIN_MULTIPLIER":
                    return ConvertFeatureObject<MultiplierMessageItem>(values);
                case "STICKY_ICONS_BY_BET":
                    return ConvertFeatureObject<StickyIconsByBet>(values);
                case "STICKY_ICONS":
                    return ConvertFeatureObject<Model.Machine.Features.StickyIconsFeature.StickyIcons>(values);
                case "DIVINE_WHEEL_FEATURE":
                    return ConvertFeatureObject<DivineWheelPrize>(values);
                case "WHEEL_FEATURE":
                    return ConvertFeatureObject<WheelPrize>(values);
                case "MAP_FEATURE_MAP_STATE":
                    return ConvertFeatureObject<Model.Machine.TileMap.TileMapDto>(values);
                case "MAP_FEATURE_MOVES_RESULT":
                    return ConvertFeatureObject<Model.Machine.TileMapMovement.TileMapWithMovementDto>(values);
                case "TRANSFER_ICONS_ON_GAME_FIELD":
                    return ConvertFeatureObject<TransferIconsFeature>(values);
                case "EXTERNAL_BONUS_GAME":
                    return ConvertFeatureObject<MachineExternalBonusGame>(values);
                case "SUPER_FREE_SPINS":
                    return ConvertFeatureObject<SuperFreeSpins>(values);
                case "DYNAMIC_MAX_BETS":
                    return ConvertFeatureObject<DynamicMaxBetInfo>(values);
                case "ITEMS_ON_REELS_BY_BET":
                    return ConvertFeatureObject<ItemsOnReelsByBet>(values);
                case "PROGRESSIVE_PRIZES":
                    return ConvertFeatureObject<BonusProgressivePrizeResponse>(values);
                case "EL_DORADO_PUZZLE_ITEMS_FEATURE":
                    return ConvertFeatureObject<Model.Machine.Features.FinalPuzzleItem>(values);
                case "NEXT_RESPIN_MODE_ID":
                    return ConvertFeatureObject<Model.Machine.Features.NextRespinModeIdItem>(values);
                case "GOLDEN_KITE_BONUS_FEATURE":
                    return ConvertFeatureObject<GoldenKiteFeatureInfo>(values);
                case "FRENZY_MODE":
                    return ConvertFeatureObject<FrenzyFeatureInfo>(values);
                case "COMMUNAL_JACKPOT_BONUS_FEATURE":
                    return ConvertFeatureObject<CommunalJackpotsBonusMessage>(values);
                case "GRID_WIN_PROCESS_ORDER_FEATURE":
                    return ConvertFeatureObject<GridWinProcessOrderDto>(values);

                default:
                    return FixIfIntArrayAmfLegacy(values);
            }
        }

        /// <summary>
        /// Casts each value to U and deserializes it to T. An element of another kind, such as a
        /// long or a JObject where U is JArray, throws InvalidCastException, and a null element
        /// throws NullReferenceException.
        /// </summary>
        private List<object> ConvertFeatureObject<T, U>(List<object> values) where U : JContainer
        {
            return values.Select(x => (object) ((U) x).ToObject<T>()).ToList();
        }
        
        /// <summary>
        /// Single-object shortcut: U is fixed to JObject.
        /// </summary>
        private List<object> ConvertFeatureObject<T>(List<object> values)
        {
            return ConvertFeatureObject<T, JObject>(values);
        }

        /// <summary>
        /// Decides from the first element only. Nested arrays recurse, so [[1,2],[3]] becomes two
        /// List&lt;object&gt; holding ints. A list that starts with a long has every element cast
        /// to int, so a later non-long element throws. Empty lists and lists starting with anything
        /// else come back unchanged.
        /// </summary>
        private List<object> FixIfIntArrayAmfLegacy(List<object> values)
        {
            if (values.FirstOrDefault() is JArray)
            {
                return values.Select(x => (object) FixIfIntArrayAmfLegacy(((JArray) x).ToObject<List<object>>())).ToList();
            }

            if (values.FirstOrDefault() is long)
            {
                return values.Select(x => (object) (int) (long) x).ToList();
            }

            return values;
        }
        #endregion
    }
}
