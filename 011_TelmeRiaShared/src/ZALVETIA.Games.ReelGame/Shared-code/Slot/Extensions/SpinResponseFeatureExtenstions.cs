/*
 * Reads and writes the typed feature payloads carried in a spin response's Features list, where
 * each entry is keyed by a trigger-type string. Most readers pass a trigger type to the generic
 * feature-value lookups and return either every value or a single value with a fallback. Some then
 * pick one element: `First` and `[0]` throw when nothing is there, while `FirstOrDefault` returns
 * the type's default. The writers append `FeatureMessage` entries built from the response itself,
 * merge jackpot messages into one shared entry, or delete entries by trigger type. `ApplyNudging`
 * and the fallen-icons helpers turn feature data into reel layouts, and `ApplyNudging` changes the
 * response's `ViewReels` in place.
 */
using Autofac;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Components.FallenIcons;
using Monosyne.Ext;
using Monosyne.Ext.Collections;
using Monosyne.Ext.Collections.Deque;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.CumulativeJackpot;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.API.Model.Machine.Features.ByBet;
using Slots.Common.API.Model.Machine.Features.ExplosiveIconsFeature;
using Slots.Common.API.Model.Machine.Features.ReSpins;
using Slots.Common.API.Model.Machine.Features.StickyIconsFeature;
using Slots.Common.API.Model.Machine.Features.Wheel;
using Slots.Common.API.Model.Machine.Jackpot;
using Slots.Common.API.Model.Machine.JackpotWin;
using Slots.Common.API.Model.Machine.MultiFallenIcons;
using Slots.Common.API.Model.Machine.TileMap;
using Slots.Common.API.Model.Machine.TileMapMovement;
using Slots.Common.ExternalBonus;
using System;
using System.Collections.Generic;
using System.Linq;
using BingoTicket = Slots.Common.API.Model.Machine.Features.BingoTicket;
using SpreadIconsItem = Slots.Common.API.Model.Machine.Features.SpreadIconsItem;
using FeatureMessage = TelmeRia.Core.ReelNetAPI.Model.FeatureMessage;

namespace TelmeRia.Slot
{
    /// <summary>
    /// Holds no state of its own; every member is an extension method that reads or changes only
    /// the `SpinResponse` passed to it.
    /// </summary>
    public static class SpinResponseFeatureExtenstions
    {
        /// <summary>
        /// Adds external bonus game feature to response.
        /// </summary>
        /// <param name="response">Response to add feature.</param>
        /// <param name="bonusType">Bonus game type.</param>
        public static void AddExternalBonusGame(this SpinResponse response, ExternalBonusGameType bonusType)
        {
            // Wraps the fixed type in a provider that ignores its room argument, so both overloads
            // build the feature in the same way.
            response.AddExternalBonusGame(i => bonusType);
        }

        /// <summary>
        /// Adds external bonus game feature to response.
        /// </summary>
        /// <param name="response">Response to add feature.</param>
        /// <param name="bonusTypeProvider">Bonus game type provider for consecutive free spin.</param>
        public static void AddExternalBonusGame(this SpinResponse response, Func<int, ExternalBonusGameType> bonusTypeProvider)
        {
            // Appends a new entry on every call and does not check for an existing one, so two
            // calls leave two `EXTERNAL_BONUS_GAME` entries; `RemoveAllExternalBonusGames` clears
            // them all. `TriggerId` takes the response's `BonusNumber`.
            response.Features.Add(new FeatureMessage
            {
                TriggerType = "EXTERNAL_BONUS_GAME",
                TriggerId = response.BonusNumber,
                Values = new List<object>
                {
                    new MachineExternalBonusGame
                    {
                        // The provider receives the current `BonusRoom`, so the game type can vary
                        // from one free spin to the next; the same room number, as text, becomes
                        // the single game uid.
                        GameType = bonusTypeProvider(response.BonusRoom).String(),
                        GameUids = new List<string>
                        {
                            response.BonusRoom.ToString()
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Collects every jackpot placed on the game field into one shared `JACKPOT_ON_GAME_FIELD`
        /// entry rather than one entry per jackpot.
        /// </summary>
        public static void AddJackpotMessage(this SpinResponse response, int jackpotId, int position, double winAmount)
        {
            // Reuses the first existing entry with this trigger type. For example, calls for
            // jackpot 1 at position 3 and then jackpot 2 at position 7 give one entry holding two
            // messages.
            var feature = response.Features.FirstOrDefault(f => f.TriggerType == "JACKPOT_ON_GAME_FIELD");
            if (feature == null)
            {
                // Starts the entry with a `List<object>` so that the cast below succeeds for
                // entries created here.
                feature = new FeatureMessage
                {
                    TriggerType = "JACKPOT_ON_GAME_FIELD",
                    Values = new List<object>()
                };
                // The entry is registered before any message is added; later calls then find it
                // through the lookup above.
                response.Features.Add(feature);
            }

            ((List<object>)feature.Values).Add(new JackpotOnGameFieldMessage
            {
                Id = jackpotId,
                Position = position,
                Reward = winAmount
            });
        }

        public static IList<LockItLinkStackItem> GetLockItLink(this SpinResponse response)
        {
            return response.GetFeatureValues<LockItLinkStackItem>("STACKED_ICONS");
        }

        public static IList<BingoTicket> GetBingoTickets(this SpinResponse response)
        {
            return response.GetFeatureValues<BingoTicket>("BINGO");
        }

        public static DynamicIcon GetDynamicIcon(this SpinResponse response)
        {
            // Reads the same trigger type as `GetDynamicIcons`, but asks for a single value with
            // null as the fallback.
            return response.GetFeatureValue<DynamicIcon>("DYNAMIC_ICON", null);
        }

        public static IList<DynamicIcon> GetDynamicIcons(this SpinResponse response)
        {
            return response.GetFeatureValues<DynamicIcon>("DYNAMIC_ICON");
        }

        public static IList<FinalPuzzleItem> GetFinalPuzzleItems(this SpinResponse response)
        {
            return response.GetFeatureValues<FinalPuzzleItem>("EL_DORADO_PUZZLE_ITEMS_FEATURE");
        }

        public static NextRespinModeIdItem GetNextReSpinModeId(this SpinResponse response)
        {
            return response.GetFeatureValue<NextRespinModeIdItem>("NEXT_RESPIN_MODE_ID", null);
        }

        public static GridWinProcessOrderDto GetGridWinProcessOrder(this SpinResponse response)
        {
            return response.GetFeatureValue<GridWinProcessOrderDto>("GRID_WIN_PROCESS_ORDER_FEATURE", null);
        }

        public static FinalPuzzleItem GetFinalPuzzleItem(this SpinResponse response)
        {
            // Returns the first puzzle item, or null when the list is empty.
            var items = response.GetFinalPuzzleItems();
            return items.FirstOrDefault();
        }

        /// <summary>
        /// Gets only dynamic icons.
        /// Dangerous for dev purpose!!
        /// </summary>
        /// <returns>List of dynamic icons.</returns>
        public static IList<DynamicIcon> GetAllDynamicIcons(this SpinResponse response)
        {
            // Uses `GetAllFeaturesValues` instead of `GetFeatureValues`, so it may gather values
            // that the plain `GetDynamicIcons` lookup does not return.
            return response.GetAllFeaturesValues<DynamicIcon>("DYNAMIC_ICON");
        }

        public static IList<IconIndex> GetDynamicIconIndexes(this SpinResponse response)
        {
            // Builds one icon index per dynamic icon, in the same order as the feature values.
            var dynamicIconResult = response.GetDynamicIcons();

            var dynamicIconIndexes = new List<IconIndex>(dynamicIconResult.Count);
            foreach (var dynamicIcon in dynamicIconResult)
            {
                // The index comes from the icon's grid position, and its `DrawableIndex` is then
                // overwritten with the dynamic icon's id. The result points at the cell but draws
                // the dynamic icon.
                var iconIndex = response.GetIconIndex(dynamicIcon.position);
                iconIndex.DrawableIndex = dynamicIcon.id;
                dynamicIconIndexes.Add(iconIndex);
            }

            return dynamicIconIndexes;
        }

        public static FreeSpinFeaturesWin GetFreeSpinFeaturesWin(this SpinResponse response)
        {
            // `FirstOrDefault` gives the type's default when the feature has no values. The two
            // getters below follow the same rule.
            return response.GetFeatureValues<FreeSpinFeaturesWin>("FREE_SPIN_FEATURES_WIN").FirstOrDefault();
        }

        public static FreeSpinFeaturesNextFeature GetFreeSpinFeaturesNextFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<FreeSpinFeaturesNextFeature>("FREE_SPIN_FEATURES_NEXT_FEATURE").FirstOrDefault();
        }

        public static FreeSpinFeaturesFreeSpinsWon GetFreeSpinFeaturesFreeSpinsWon(this SpinResponse response)
        {
            return response.GetFeatureValues<FreeSpinFeaturesFreeSpinsWon>("FREE_SPIN_FEATURES_FREESPINS_WON").FirstOrDefault();
        }

        public static IList<RandomFeatureType> GetRandomFeature(this SpinResponse response)
        {
            // Each value under this trigger type is itself a list, and only the first one is
            // returned. If no values are present, the indexer throws.
            return response.GetFeatureValues<IList<RandomFeatureType>>("FALLEN_BALLS")[0];
        }

        public static IList<WheelPrize> GetWheelFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<WheelPrize>("WHEEL_FEATURE");
        }

        public static TileMapDto GetTileMapFeature(this SpinResponse response)
        {
            return response.GetFeatureValue<TileMapDto>("MAP_FEATURE_MAP_STATE", null);
        }

        public static TileMapWithMovementDto GetTileMapMovementFeature(this SpinResponse response)
        {
            return response.GetFeatureValue<TileMapWithMovementDto>("MAP_FEATURE_MOVES_RESULT", null);
        }

        public static IList<IList<WheelPrizes>> GetMultiWheelFeature(this SpinResponse response)
        {
            // Each value is a list of wheel prizes, so the result is a list of lists.
            return response.GetFeatureValues<IList<WheelPrizes>>("BETS_REEL_WHEEL_FEATURE");
        }

        public static DivineWheelPrize GetDivineWheelFeature(this SpinResponse response)
        {
            return response.GetFeatureValue<DivineWheelPrize>("DIVINE_WHEEL_FEATURE", null);
        }

        public static IList<ReelAnticipationInfo> GetReelAnticipationFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<ReelAnticipationInfo>("REEL_ANTICIPATION_FEATURE");
        }

        public static IList<ReelMovementInfo> GetReelMovementFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<ReelMovementInfo>("REEL_MOVEMENT_FEATURE");
        }

        public static IList<AverageBetItem> GetAverageBetFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<AverageBetItem>("AVERAGE_BET");
        }

        public static double GetAverageBet(this SpinResponse response)
        {
            // `First` throws `InvalidOperationException` when no average-bet item is present;
            // callers need the feature to be in the response.
            return response.GetAverageBetFeature().First().AverageBet;
        }

        public static BetInfo GetMinBetInfo(this SpinResponse response)
        {
            return response.GetFeatureValue<BetInfo>("MIN_BET", null);
        }

        public static IList<CountItem> GetCountFeatures(this SpinResponse response)
        {
            return response.GetFeatureValues<CountItem>("COUNT_FEATURE");
        }

        public static CountItem GetCountFeature(this SpinResponse response)
        {
            // Throws when the response has no count item. The social-jackpot and game-zone single
            // getters below follow the same rule.
            return response.GetCountFeatures().First();
        }

        public static IList<SocialJackpotFeatureItem> GetSocialJackpotFeatures(this SpinResponse response)
        {
            return response.GetFeatureValues<SocialJackpotFeatureItem>("COMMUNAL_JACKPOT_FEATURE");
        }

        public static SocialJackpotFeatureItem GetSocialJackpotFeature(this SpinResponse response)
        {
            return response.GetSocialJackpotFeatures().First();
        }

        public static IList<GameZoneWinIndexItem> GetGameZoneWinIndexFeatures(this SpinResponse response)
        {
            return response.GetFeatureValues<GameZoneWinIndexItem>("GAME_ZONE_WIN_INDEX");
        }

        public static GameZoneWinIndexItem GetGameZoneWinIndexFeature(this SpinResponse response)
        {
            return response.GetGameZoneWinIndexFeatures().First();
        }

        public static IList<ProgressItem> GetProgressFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<ProgressItem>("PROGRESS_FEATURE");
        }

        public static IList<ProgressItem> GetDefaultProgressFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<ProgressItem>("DEFAULT_PROGRESS_FEATURE");
        }

        public static IList<SpreadIconsItem> GetSpreadIconsFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<SpreadIconsItem>("SPREAD_ICONS");
        }

        public static int GetNextGameZoneFeature(this SpinResponse response, int regularZoneValue = 0)
        {
            // A null response gives back the caller's regular zone value, and the same value is
            // the fallback when the feature is absent. For example, with a null response and the
            // default of 0, the result is 0.
            if (response == null) return regularZoneValue;
            return response.GetFeatureValue("ACTIVE_ZONES_FEATURE", regularZoneValue);
        }

        public static IList<int> GetDenominationFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<int>("DENOMINATION_FEATURE");
        }

        public static int GetLastDenominationFeature(this SpinResponse response, int defaultDenomination)
        {
            // The caller's denomination is the fallback when no last denomination is present.
            return response.GetFeatureValue("LAST_DENOMINATION", defaultDenomination);
        }

        public static IList<IList<PaytableItem>> GetDenominationPaytableFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<IList<PaytableItem>>("DENOMINATION_PAYTABLE");
        }

        public static BookItem GetBookFeature(this SpinResponse response)
        {
            return response.GetFeatureValue<BookItem>("BOOK", null);
        }

        public static BookPage GetBookFeatureCurrentPage(this SpinResponse response)
        {
            var item = response.GetBookFeature();
            // With no book feature the result is null. Otherwise `currentPage` must be a valid
            // index into `pages`, or the indexer throws.
            return item?.pages[item.currentPage];
        }

        public static MonopolyItem GetMonopolyFeature(this SpinResponse response)
        {
            return response.GetFeatureValue<MonopolyItem>("BOARD_GAME", null);
        }

        public static int GetAdditionalItemsFeature(this SpinResponse response, int defaultValue = 0)
        {
            // Uses the value only when exactly one is present. For example, [5] gives 5, while an
            // empty list or [2, 3] gives `defaultValue`.
            var items = response.GetFeatureValues<int>("ADDITIONAL_ITEMS");
            if (items.Count == 1) return items[0];

            return defaultValue;
        }

        public static IList<Currency> GetCurrencyBalanceFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<Currency>("CURRENCY_BALANCE");
        }

        public static IList<QuestInfoResponse> GetQuestFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<QuestInfoResponse>("QUEST_FEATURE");
        }

        public static IList<TotalBetMultiplierItem> GetTotalBetMultiplierFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<TotalBetMultiplierItem>("TOTAL_BET_MULTIPLIER");
        }

        public static IList<MultiplierMessageItem> GetMultiplierFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<MultiplierMessageItem>("WIN_MULTIPLIER");
        }

        public static MultiplierMessageItem GetWonMultiplierFeature(this SpinResponse response)
        {
            // Returns the first multiplier flagged as won. `First` with a predicate throws when no
            // item is flagged, so a won multiplier must be present.
            return response.GetMultiplierFeature().First(i => i.Won);
        }

        public static IList<SpecialIconWinItem> GetSpecialIconWinFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<SpecialIconWinItem>("SPECIAL_ICONS_WIN");
        }

        public static SpecialIconWinItem GetSpecialIconWinItemFeature(this SpinResponse response)
        {
            var items = response.GetSpecialIconWinFeature();
            // Prefers the first won item and otherwise falls back to the first item. Unlike the
            // `Won` filter, `items[0]` throws when the list is empty.
            return items.FirstOrDefault(i => i.Won) ?? items[0];
        }

        public static IList<FeatureBetMultiplierItem> GetFeatureBetFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<FeatureBetMultiplierItem>("FEATURE_BET_MULTIPLIER");
        }

        public static IList<ReelNudgingItem> GetNudgingFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<ReelNudgingItem>("NUDGING_ICONS");
        }

        public static IList<IconsInfoItem> GetIconsInfoFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<IconsInfoItem>("ICONS_INFO");
        }

        public static IList<MappingItem> GetMappingFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<MappingItem>("MAPPING_FEATURE");
        }

        public static IList<FreeSpinsInfo> GetFreeSpinsInfoFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<FreeSpinsInfo>("FREE_SPINS_INFO");
        }

        /// <summary>
        /// Changes the response in place and returns the same instance, so calls can be chained.
        /// </summary>
        public static SpinResponse ApplyNudging(this SpinResponse response)
        {
            foreach (var nudgingItem in response.GetNudgingFeature())
            {
                // Replaces the whole reel at `ReelId` with a new list of the nudged icons.
                // `ReelId` must be an existing index in `ViewReels`; a later item for the same
                // reel overwrites an earlier one.
                response.ViewReels[nudgingItem.ReelId] = nudgingItem.NudgingIcons.ToList();
            }

            return response;
        }

        public static IList<FallenIconsItemModel> GetFallenIconsFeature(this SpinResponse response)
        {
            // Turns each fallen-icons step into a model, keeping the order in which the steps
            // arrive.
            IList<MultiFallenIcons> fallenIcons = response.GetFeatureValues<MultiFallenIcons>("MULTI_FALLEN_ICONS");
            var models = new List<FallenIconsItemModel>();
            for (var i = 0; i < fallenIcons.Count; i++)
            {
                // The step's `ViewReels` are transposed before they are passed in, together with
                // the ids of the icons removed in that step.
                var model = new FallenIconsItemModel(fallenIcons[i].ViewReels.Transpose(), fallenIcons[i].RemovedIconIds);
                foreach (var position in fallenIcons[i].MovedPositions)
                {
                    // Movements are added in the order the feature lists them, each as a pair of
                    // source and destination positions.
                    model.AddMovement(position.SourcePosition, position.DestinationPosition);
                }
                models.Add(model);
            }

            return models;
        }

        public static List<List<int>> GetFallenIconsInitialViewReelsOrDefault(this SpinResponse response)
        {
            // Reads the initial layout from the first fallen-icons step. Without any steps, the
            // response's own `ViewReels` is used as the layout.
            var fallenIconsFeature = response.GetFallenIconsFeature();
            if (fallenIconsFeature.Count > 0)
            {
                return fallenIconsFeature[0].InitialViewReels;
            }
            else
            {
                return response.ViewReels;
            }
        }

        public static JackpotMessage GetJackpotFeature(this SpinResponse response)
        {
            return response.GetFeatureValue<JackpotMessage>("JACKPOTS", null);
        }

        public static IList<JackpotOnGameFieldMessage> GetJackpotOnGameFieldFeatures(this SpinResponse response)
        {
            return response.GetFeatureValues<JackpotOnGameFieldMessage>("JACKPOT_ON_GAME_FIELD");
        }

        public static IList<JackpotWinItemMessage> GetJackpotWinFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<JackpotWinItemMessage>("JACKPOT_WIN");
        }

        public static IList<CumulativeJackpotsState> GetCumulativeJackpotsFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<CumulativeJackpotsState>("CUMULATIVE_JACKPOTS");
        }

        public static IList<CumulativeJackpotsProgressiveMessage> GetCumulativeJackpotsProgressesFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<CumulativeJackpotsProgressiveMessage>("CUMULATIVE_JACKPOTS_INCREASED_PROGRESSES");
        }

        public static IList<CumulativeJackpotWinMessage> GetCumulativeJackpotWinFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<CumulativeJackpotWinMessage>("CUMULATIVE_JACKPOTS_WINS");
        }

        public static IList<JackpotExpectedWinMessage> GetJackpotExpectedWinMessages(this SpinResponse response)
        {
            return response.GetFeatureValues<JackpotExpectedWinMessage>("CUMULATIVE_JACKPOTS_EXPECTED_WINS");
        }

        public static JackpotExpectedWinMessage GetJackpotExpectedWinMessage(this SpinResponse response)
        {
            return response.GetJackpotExpectedWinMessages().FirstOrDefault();
        }

        public static ReSpinCounter GetAscendingReSpinCountFeature(this SpinResponse response)
        {
            return response.GetFeatureValue<ReSpinCounter>("CURRENT_RESPIN_NUMBER", null);
        }

        public static IList<ExplosionTimersSpinMode> GetExplosiveIconsFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<ExplosionTimersSpinMode>("EXPLOSIVE_ICONS_FEATURE_MINES");
        }

        public static IList<StickyIcons> GetStickyIconsFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<StickyIcons>("STICKY_ICONS");
        }

        public static IList<ProgressByBet> GetProgressByBetFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<ProgressByBet>("PROGRESS_FEATURE_BY_BET");
        }

        public static IList<PerReelProgressByBet> GetPerReelProgressByBetFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<PerReelProgressByBet>("PER_REEL_PROGRESS_FEATURE_BY_BET");
        }

        public static IList<ItemsOnReelsByBet> GetItemsOnReelsByBetFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<ItemsOnReelsByBet>("ITEMS_ON_REELS_BY_BET");
        }

        public static IList<ProgressivePrize> GetProgressivePrizesFeature(this SpinResponse response)
        {
            var features = response.GetFeatureValues<BonusProgressivePrizeResponse>("PROGRESSIVE_PRIZES");
            // A null lookup result gives an empty list. A non-null but empty result makes
            // `features[0]` throw, and only the first response's prize messages are returned.
            if (features == null) return new List<ProgressivePrize>();
            return features[0].PrizeMessages;
        }

        public static IList<MachineExternalBonusGame> GetExternalBonusGames(this SpinResponse response)
        {
            return response.GetFeatureValues<MachineExternalBonusGame>("EXTERNAL_BONUS_GAME");
        }

        public static IList<StickyIconsByBet> GetStickyIconsByBetFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<StickyIconsByBet>("STICKY_ICONS_BY_BET");
        }

        //Mini Games
        public static IList<FreeSpinsWithWildsItem> GetMiniGameFreeSpinsFeature(this SpinResponse response)
        {
            // Reads mini-game choices as free-spins-with-wilds items.
            return response.GetFeatureValues<FreeSpinsWithWildsItem>("MINI_GAME_CHOICES");
        }

        public static IList<int> GetCollectedWatermarksAmount(this SpinResponse response)
        {
            // Reads the same `ADDITIONAL_ITEMS` trigger type as `GetAdditionalItemsFeature`, but
            // returns every value instead of requiring exactly one.
            return response.GetFeatureValues<int>("ADDITIONAL_ITEMS");
        }

        public static IList<SuperFreeSpins> GetSuperFreeSpinFeature(this SpinResponse response)
        {
            return response.GetFeatureValues<SuperFreeSpins>("SUPER_FREE_SPINS");
        }

        public static bool IsSuperFreeSpinsAppear(this SpinResponse response)
        {
            var spinResponse = response.GetSuperFreeSpinFeature();
            // False when the lookup gives null or no items; otherwise the result is the first
            // item's flag.
            return spinResponse != null && spinResponse.Count > 0 && spinResponse.First().superFreeSpinsAppear;
        }

        public static void RemoveAllFeaturesById(this SpinResponse response, string id)
        {
            // The argument is matched against `TriggerType`, and every matching entry is removed.
            // When nothing matches, the list is left unchanged.
            response.Features.RemoveAll(m => m.TriggerType == id);
        }

        public static void RemoveAllExternalBonusGames(this SpinResponse response)
        {
            // Removes every entry added by `AddExternalBonusGame`, whatever its bonus number.
            response.RemoveAllFeaturesById("EXTERNAL_BONUS_GAME");
        }

        public static DynamicMaxBetInfo GetDynamicMaxBetInfo(this SpinResponse response)
        {
            // When the feature is absent, callers get a new info object built from false and 0,
            // not null.
            return response.GetFeatureValue<DynamicMaxBetInfo>("DYNAMIC_MAX_BETS", null)
                ?? new DynamicMaxBetInfo(false, 0L);
        }

        /// <summary>
        /// Returns null when the golden kite feature is absent. The frenzy and communal-jackpot
        /// getters below use the same null fallback.
        /// </summary>
        public static GoldenKiteFeatureInfo GetGoldenKiteFeatureInfo(this SpinResponse response) =>
            response.GetFeatureValue<GoldenKiteFeatureInfo>("GOLDEN_KITE_BONUS_FEATURE", null);

        public static FrenzyFeatureInfo GetFrenzyFeatureInfo(this SpinResponse response) =>
            response.GetFeatureValue<FrenzyFeatureInfo>("FRENZY_MODE", null);

        public static CommunalJackpotsBonusMessage GetCommunalJackpotBonusFeature(this SpinResponse response) =>
            response.GetFeatureValue<CommunalJackpotsBonusMessage>("COMMUNAL_JACKPOT_BONUS_FEATURE", null);
    }
}
