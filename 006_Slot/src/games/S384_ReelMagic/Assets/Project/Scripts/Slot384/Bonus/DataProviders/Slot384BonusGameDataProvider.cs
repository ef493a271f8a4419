/*
 * Supplies the pick-bonus screens with board, jackpot, direction and win data read from two server
 * models: the spin model when one is current, otherwise the start-game model, which is the restore
 * path. Most getters follow that same preference, so during play they read the live spin state and
 * after a restore the saved start-game state. Reward keys are turned into board positions through
 * the position provider, and type, color and move strings are parsed into enums that fall back to
 * None, NoColor or Static. Money values come from reward amounts and multipliers scaled by the bet
 * manager's total feature value. After each pick, UpdateSpinResponseData writes route, win,
 * balance, win type and milestones back into the stored models so later getters see the new state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
using TelmeRia.Slot.Slot.Slot384.Model;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot384.Bonus.Filters;
using Monosyne.Ext;
using Slots.Common.Utils;
using Enum = System.Enum;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders
{
    /// <summary>
    /// Keeps no bonus state of its own; every answer is recomputed from the providers' current
    /// models, so it reflects whatever the last update wrote.
    /// </summary>
    public class Slot384BonusGameDataProvider
    {
        /// <summary>
        /// Start-game model: the fallback whenever no spin model is current, and the only source
        /// for jackpot info and in GetAccumulateWinAmount.
        /// </summary>
        private readonly IResponseProvider<Slot384MaasStartGameModel> _startGameResponseProvider;
        /// <summary>
        /// Spin model; when its Current is non-null it takes precedence over the start-game model.
        /// </summary>
        private readonly IResponseProvider<Slot384MaasSpinModel> _responseProvider;
        /// <summary>
        /// Generic spin response whose win type and amount are refreshed after every pick.
        /// </summary>
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly Slot384MainConfig _config;
        /// <summary>
        /// Converts the server's string grid keys into int board positions.
        /// </summary>
        private readonly Slot384BoardPositionProvider _positionProvider;
        private readonly ISlot384GameMechanicDataFilterProcessor _filterProcessor;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IRequestRouteService _requestRouteService;

        public Slot384BonusGameDataProvider(IResponseProvider<Slot384MaasStartGameModel> startGameResponseProvider,
            IResponseProvider<Slot384MaasSpinModel> responseProvider, Slot384MainConfig config,
            Slot384BoardPositionProvider positionProvider, ISlot384GameMechanicDataFilterProcessor filterProcessor,
            IBetManagerProvider betManagerProvider, IRequestRouteService requestRouteService,
            IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _config = config;
            _positionProvider = positionProvider;
            _filterProcessor = filterProcessor;
            _betManagerProvider = betManagerProvider;
            _requestRouteService = requestRouteService;
            _spinResponseProvider = spinResponseProvider;
        }

        /// <summary>
        /// Every bet-scaled value below multiplies by this same total feature value.
        /// </summary>
        public long CurrentBet => _betManagerProvider.BetManager.TotalFeatureValue;

        /// <summary>
        /// True when no spin model is current, so all bonus data must come from the start-game
        /// model.
        /// </summary>
        public bool IsRestoreBonus() => _responseProvider.Current == null;

        public Slot384PickBonusData GetGameData()
        {
            if (_responseProvider.Current != null)
                return _responseProvider.Current.PickBonusData;

            return _startGameResponseProvider.Current.PickBonusData;
        }

        /// <summary>
        /// A bonus counts as new only while its pick history is empty; one recorded pick makes this
        /// false.
        /// </summary>
        public bool IsNewBonusGame()
        {
            if (_responseProvider.Current != null)
                return !_responseProvider.Current.PickBonusData.PickHistory.Any();
            
            return !_startGameResponseProvider.Current.PickBonusData.PickHistory.Any();
        }

        public int GetModeId()
        {
            if (_responseProvider.Current != null)
            {
                return _responseProvider.Current.PickBonusData.ModeId;
            }
            
            return _startGameResponseProvider.Current.PickBonusData.ModeId;
        }

        public List<Slot384BowlColor> GetGameMechanics()
        {
            var modId = GetModeId();
            // The mode id is used directly as the lookup into GameMechanicsOrdering, so each mode
            // the server sends must be configured there.
            return _config.PickBonusConfig.GameMechanicsOrdering[modId];
        }

        /// <summary>
        /// Re-keys rewards by board position and, when filter is true, passes the result through
        /// the filter processor once per mechanic, in list order; with filter false the mechanics
        /// list is ignored.
        /// </summary>
        public Dictionary<int, Slot384GridPositionRewardDto> CreateBoardData(Dictionary<string, Slot384GridPositionRewardDto> rewards, List<Slot384BowlColor> mechanics, bool filter)
        {
            var boardItems = new Dictionary<int, Slot384GridPositionRewardDto>();
            foreach (var reward in rewards)
            {
                // Add throws if two reward keys resolve to the same position.
                boardItems.Add(_positionProvider.GetPosition(reward.Key), reward.Value);
            }

            if (filter)
            {
                foreach (var mechanic in mechanics)
                {
                    // Every mechanic receives the same dictionary, so the returned board is
                    // whatever remains after all of them have run.
                    _filterProcessor.Process(mechanic, boardItems);
                }
            }

            return boardItems;
        }

        /// <summary>
        /// Keeps only rewards that sit on the static positions configured for the given color,
        /// keyed by board position.
        /// </summary>
        public Dictionary<int, Slot384GridPositionRewardDto> GetDataForMechanic(Slot384BowlColor color)
        {
            var filteredData = new Dictionary<int, Slot384GridPositionRewardDto>();
            // The color indexes GreenMechanicStaticPositions whatever the color is, so every color
            // passed in needs an entry there.
            var staticPositions = _config.PickBonusConfig.GreenMechanicStaticPositions[color];
            var rewards = GetRewards();
            foreach (var reward in rewards)
            {
                var position = _positionProvider.GetPosition(reward.Key);
                if (staticPositions.Contains(position))
                {
                    filteredData.Add(position, reward.Value);
                }
            }

            return filteredData;
        }

        private Dictionary<string, Slot384GridPositionRewardDto> GetRewards()
        {
            if (_responseProvider.Current != null)
                return _responseProvider.Current.PickBonusData.GridPositionRewards;
            
            return _startGameResponseProvider.Current.PickBonusData.GridPositionRewards;
        }

        public Dictionary<int, long> GetJackpotValues()
        {
            var values = new Dictionary<int, long>();
            // Values are computed at call time, so a bet change is reflected on the next call.
            var currBet = _betManagerProvider.BetManager.TotalFeatureValue;
            var jackpots = _startGameResponseProvider.Current.Jackpots.JackpotsInfo;
            foreach (var jackpot in jackpots)
            {
                // The product is truncated to long; for example a multiplier of 2.5 at a bet of
                // 300 gives 750. A repeated JackpotId makes Add throw.
                var value = (long) (jackpot.Multiplier * currBet);
                values.Add(jackpot.JackpotId, value);
            }

            return values;
        }

        /// <summary>
        /// Builds one display tuple per board item: the resolved reward type, the value as a
        /// shortened string, and whether an extra multiplier applies.
        /// </summary>
        public List<Tuple<Slot384RewardTypes, string, bool>> GetRestoreBoardValues(Dictionary<int, Slot384GridPositionRewardDto> boardItems)
        {
            var result = new List<Tuple<Slot384RewardTypes, string, bool>>();
            void CreateData(Slot384GridPositionRewardDto element)
            {
                var rewardType = GetReward(element.Type, element.Value.Amount);
                double value;
                // Multipliers show amount times extra multiplier, jackpots show only the extra
                // multiplier, and anything else is scaled by the bet: amount 5, extra 2, bet 100
                // gives 1000.
                if (element.Type == "multiplier")
                {
                    value = element.Value.Amount * element.Value.AdditionalMultiplier;
                }
                else if (element.Type == "jackpot")
                {
                    value = element.Value.AdditionalMultiplier;
                }
                else
                {
                    value = element.Value.Amount * element.Value.AdditionalMultiplier * _betManagerProvider.BetManager.TotalFeatureValue;
                }

                // Flags items whose extra multiplier exceeds 1, the same threshold GetBlueData and
                // GetWinPopupAnimType use.
                bool additional = element.Value.AdditionalMultiplier > 1;

                result.Add(new Tuple<Slot384RewardTypes, string, bool>(rewardType, value.ToShortenedStringDigitsEx(3), additional));
            }
            // Reads by index, so the board must be keyed 0 to Count-1 with no gaps; a missing key
            // throws KeyNotFoundException. The output order follows those keys.
            for (int i = 0; i < boardItems.Count; i++)
            {
                var item = boardItems[i];
                CreateData(item);
            }

            return result;
        }

        /// <summary>
        /// Unparsable type strings become None; Multiplier and None pass through as they are, and
        /// any other parsed type is resolved from the amount as a jackpot tier.
        /// </summary>
        private Slot384RewardTypes GetReward(string rewardType, double amount)
        {
            if (!Enum.TryParse(rewardType, true, out Slot384RewardTypes type))
            {
                return Slot384RewardTypes.None;
            }

            if (type == Slot384RewardTypes.Multiplier || type == Slot384RewardTypes.None)
                return type;

            return GetJackpotValueFromType(amount);
        }

        private Slot384RewardTypes GetJackpotValueFromType(double amount)
        {
            // An amount of 4 maps to MegaReward before the jackpot list is consulted.
            if ((int) amount == 4)
                return Slot384RewardTypes.MegaReward;
            
            var jackpots = _startGameResponseProvider.Current.Jackpots.JackpotsInfo;
            // Other amounts are matched against JackpotId, and the matched entry's Type string is
            // parsed into the reward enum; no match or an unparsable type yields None.
            var type = jackpots.FirstOrDefault(jp => AreEqual(jp.JackpotId, amount))?.Type;
            if (type == null)
            {
                return Slot384RewardTypes.None;
            }
            
            if (Enum.TryParse(type, true, out Slot384RewardTypes jackpotType))
            {
                return jackpotType;
            }
            return Slot384RewardTypes.None;
        }

        /// <summary>
        /// With the default tolerance of Double.Epsilon, this passes only when the two values are
        /// exactly equal.
        /// </summary>
        private bool AreEqual(double a, double b, double tolerance = Double.Epsilon)
        {
            return Math.Abs(a - b) < tolerance;
        }

        /// <summary>
        /// Win so far: the spin model's WinAmount during play, otherwise the start-game
        /// AccumulatedWin.
        /// </summary>
        public long GetInitialWinAmount()
        {
            if (_responseProvider.Current != null)
                return _responseProvider.Current.WinAmount;
            return _startGameResponseProvider.Current.AccumulatedWin;
        }

        public int GetPosition(string position)
        {
            return _positionProvider.GetPosition(position);
        }

        /// <summary>
        /// Pairs the picked item's bowl color with the arrow direction derived from its move
        /// deltas.
        /// </summary>
        public KeyValuePair<Slot384BowlColor, Slot384PickDirection> GetArrowDirection(Slot384PickBonusResponse pickResponse)
        {
            var color = GetColorFromResponse(pickResponse.PickBonusSelection.PickItem.AdditionalInfo.Color);
            var direction = GetDirectionFromResponse(pickResponse.PickBonusSelection.PickItem.DirectionMove);
            return new KeyValuePair<Slot384BowlColor, Slot384PickDirection>(color, direction);
        }

        public int GetColorProgressionIndex(string color)
        {
            var bowlColor = GetColorFromResponse(color);
            // Looks up the color in BowlsColorConfig, so every color that can arrive, including
            // the NoColor fallback, needs an entry there.
            return _config.BowlsColorConfig[bowlColor];
        }

        /// <summary>
        /// The string is lower-cased and parsed case-insensitively; any unknown color becomes
        /// NoColor.
        /// </summary>
        private Slot384BowlColor GetColorFromResponse(string info)
        {
            if (!Enum.TryParse(info.ToLowerInvariant(), true, out Slot384BowlColor color))
            {
                return Slot384BowlColor.NoColor;
            }

            return color;
        }

        /// <summary>
        /// Builds a direction name from the deltas, x part first then y, and parses it into the
        /// enum; deltaX -1 with deltaY 1 gives "left_down".
        /// </summary>
        private Slot384PickDirection GetDirectionFromResponse(Slot384DirectionDto directionMove)
        {
            var sb = new StringBuilder();
            // Zero movement on both axes means the item stays in place.
            if (directionMove.DeltaX == 0 && directionMove.DeltaY == 0)
                return Slot384PickDirection.Static;
            if (directionMove.DeltaX == 0)
            {
                //Move UP Or Down
                CalculateForYOnly(sb, directionMove.DeltaY);
            } 
            else if (directionMove.DeltaY == 0)
            {
                //MOve LEFT OR RIGHT
                CalculateForXOnly(sb, directionMove.DeltaX);
            }
            else
            {
                //RESOLVE DIRECTION ORDER BY X, Y
                CalculateForXOnly(sb, directionMove.DeltaX);
                sb.Append("_");
                CalculateForYOnly(sb, directionMove.DeltaY);
            }

            // Any name the enum lacks, for example a diagonal it does not define, falls back to
            // Static.
            if (!Enum.TryParse(sb.ToString().ToLowerInvariant(), true, out Slot384PickDirection color))
            {
                return Slot384PickDirection.Static;
            }

            return color;
        }

        private void CalculateForYOnly(StringBuilder sb, int directionMoveDeltaY)
        {
            // Only a delta of exactly 1 gives down; any other nonzero value, such as -1 or 2,
            // gives up.
            sb.Append(directionMoveDeltaY == 1 ? "down" : "up");
        }

        private void CalculateForXOnly(StringBuilder sb, int directionMoveDeltaX)
        {
            // Only a delta of exactly 1 gives right; any other nonzero value gives left.
            sb.Append(directionMoveDeltaX == 1 ? "right" : "left");
        }

        /// <summary>
        /// Copies a pick response into the stored models: the spin model only when one is current,
        /// and the start-game model and generic spin response every time.
        /// </summary>
        public void UpdateSpinResponseData(Slot384PickBonusResponse response)
        {
            if (_responseProvider.Current != null)
            {
                UpdateSpinResponse(response);
            }

            UpdateStartGameResponse(response);
            _spinResponseProvider.Current.WinType =
                response.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);
            // Keeps the generic spin response's win in step with the bonus's accumulated win.
            _spinResponseProvider.Current.WinAmount = response.AccumulatedWin.Value;
        }

        private void UpdateSpinResponse(Slot384PickBonusResponse response)
        {
            _responseProvider.Current.NextRoute = response.Route.Next;
            // Queues the next route with the route service.
            _requestRouteService.PushNext(response.Route.Next);
            _responseProvider.Current.WinAmount = response.AccumulatedWin.Value;
            _responseProvider.Current.BalanceInCoins = response.UserBalance.BalanceInCoins;
            _responseProvider.Current.WinType =
                response.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);
            // The spin model takes the milestone update object as a whole, while the start-game
            // model only gets fresh per-color copies.
            _responseProvider.Current.Milestones = response.MilestonesUpdate;
        }

        private void UpdateStartGameResponse(Slot384PickBonusResponse response)
        {
            _startGameResponseProvider.Current.NextRoute = response.Route.Next;
            _requestRouteService.PushNext(response.Route.Next);
            _startGameResponseProvider.Current.AccumulatedWin = response.AccumulatedWin.Value;
            _startGameResponseProvider.Current.BalanceInCoins = response.UserBalance.BalanceInCoins;
            _startGameResponseProvider.Current.WinType =
                response.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);
            // Only colors present in the update are replaced; the others keep their earlier
            // progression.
            UpdateStartGameMilestones(response);
        }

        private void UpdateStartGameMilestones(Slot384PickBonusResponse response)
        {
            
            // A response without milestones leaves the start-game milestones untouched.
            if(response.MilestonesUpdate == null)
                return;
            
            if(response.MilestonesUpdate.BlueBowlProgression != null)
                UpdateBlueMilestone(response.MilestonesUpdate.BlueBowlProgression);
            if(response.MilestonesUpdate.GreenBowlProgression != null)
                UpdateGreenMilestone(response.MilestonesUpdate.GreenBowlProgression);
            if(response.MilestonesUpdate.RedBowlProgression != null)
                UpdateRedMilestone(response.MilestonesUpdate.RedBowlProgression);
        }

        private void UpdateRedMilestone(Slot384MilestoneBowlProgressionModel progressionModel)
        {
            if (progressionModel == null)
                return;
            
            // Copies only Color and CurrentMilestoneId into a new restore model, so the start-game
            // model's Milestones object must already exist.
            _startGameResponseProvider.Current.Milestones.RedBowlProgression =
                new Slot384RestoreMilestoneBowlProgressionModel
                {
                    Color = progressionModel.Color,
                    CurrentMilestoneId = progressionModel.CurrentMilestoneId 
                };
        }

        private void UpdateGreenMilestone(Slot384MilestoneBowlProgressionModel progressionModel)
        {
            if (progressionModel == null)
                return;
            
            _startGameResponseProvider.Current.Milestones.GreenBowlProgression =
                new Slot384RestoreMilestoneBowlProgressionModel
                {
                    Color = progressionModel.Color,
                    CurrentMilestoneId = progressionModel.CurrentMilestoneId 
                };
        }

        private void UpdateBlueMilestone(Slot384MilestoneBowlProgressionModel progressionModel)
        {
            if (progressionModel == null)
                return;
            _startGameResponseProvider.Current.Milestones.BlueBowlProgression =
                new Slot384RestoreMilestoneBowlProgressionModel
                {
                    Color = progressionModel.Color,
                    CurrentMilestoneId = progressionModel.CurrentMilestoneId 
                };
        }

        /// <summary>
        /// Converts each past pick into a DTO with its pick index, parsed direction and color,
        /// keeping history order.
        /// </summary>
        public List<Slot384PickItemDto> GetPickHistoryData(List<Slot384PickItem> history)
        {
            var data = new List<Slot384PickItemDto>();
            foreach (var item in history)
            {
                var color = GetColorFromResponse(item.AdditionalInfo.Color);
                data.Add(new Slot384PickItemDto(item.PickIndex, GetDirectionFromResponse(item.DirectionMove), color));
            }

            return data;
        }

        public long GetBonusGameWinValue()
        {
            // Same preference as GetInitialWinAmount, written as a null-conditional fallback.
            return _responseProvider.Current?.WinAmount ?? _startGameResponseProvider.Current.AccumulatedWin;
        }

        public long GetRewardValue(Slot384GridPositionRewardValue reward)
        {
            // Truncated product of amount, extra multiplier and bet: 0.5 × 2 × 300 gives 300.
            return (long) (reward.Amount * reward.AdditionalMultiplier * _betManagerProvider.BetManager.TotalFeatureValue);
        }

        public Dictionary<int, Slot384RewardTypes> GetRedJackpotNodes(Dictionary<int, Slot384GridPositionRewardDto> boardItems)
        {
            var jackpotNodes = new Dictionary<int, Slot384RewardTypes>();
            foreach (var item in boardItems)
            {
                // Every item's amount is resolved as a jackpot tier regardless of its reward type,
                // so non-jackpot amounts usually map to None.
                jackpotNodes.Add(item.Key, GetJackpotValueFromType(item.Value.Value.Amount));
            }
            
            return jackpotNodes;
        }

        public Dictionary<int, KeyValuePair<Slot384RewardTypes, long>> GetLightShowData(Slot384PickBonusGridUpdateDto stateControllerGridUpdateData)
        {
            var result = new Dictionary<int, KeyValuePair<Slot384RewardTypes, long>>();
            
            if(stateControllerGridUpdateData == null)
                return result;
            
            foreach (var data in stateControllerGridUpdateData.UpdatedGridRewards)
            {
                // Enum.Parse throws on a type string the enum does not know, unlike the TryParse
                // paths elsewhere.
                var rewardType = (Slot384RewardTypes)Enum.Parse(typeof(Slot384RewardTypes), data.Value.Type, true);
                // Reward types other than Jackpot, Multiplier and None keep a value of 0.
                double value = 0;
                if (rewardType == Slot384RewardTypes.Jackpot)
                {
                    rewardType = GetJackpotValueFromType(data.Value.Value.Amount);
                    value = data.Value.Value.AdditionalMultiplier;
                }
                else if (rewardType == Slot384RewardTypes.Multiplier)
                {
                    value = data.Value.Value.Amount * data.Value.Value.AdditionalMultiplier;
                }
                else if (rewardType == Slot384RewardTypes.None)
                {
                    value = data.Value.Value.Amount * data.Value.Value.AdditionalMultiplier *
                            _betManagerProvider.BetManager.TotalFeatureValue;
                }

                // Values are truncated to long, and Add throws if two keys map to the same
                // position.
                result.Add(_positionProvider.GetPosition(data.Key), new KeyValuePair<Slot384RewardTypes, long>(rewardType, (long)value));
            }
            
            return result;
        }

        /// <summary>
        /// Collects the reward cells from the current model that carry an extra multiplier.
        /// </summary>
        public Slot384PickBonusGridUpdateDto GetPickBonusGridUpdates()
        {
            if (_responseProvider.Current != null)
                return GetBlueData(_responseProvider.Current.PickBonusData.GridPositionRewards);
            return GetBlueData(_startGameResponseProvider.Current.PickBonusData.GridPositionRewards);
        }

        private Slot384PickBonusGridUpdateDto GetBlueData(Dictionary<string, Slot384GridPositionRewardDto> dto)
        {
            // Keeps only entries whose extra multiplier is above 1; their string keys are left
            // unconverted.
            var matchMultiplierItems = dto
                .Where(p => p.Value.Value.AdditionalMultiplier > 1)
                .ToDictionary(p => p.Key, p => p.Value);
            
            return new Slot384PickBonusGridUpdateDto
            {
                UpdatedGridRewards = matchMultiplierItems
            };
        }

        public List<Tuple<int, Slot384BowlColor, Slot384PickDirection>> GetUnpickedArrowDirections(List<Slot384PickItem> unpickedItems)
        {
            var result = new List<Tuple<int, Slot384BowlColor, Slot384PickDirection>>();

            foreach (var item in unpickedItems)
            {
                Tuple<int, Slot384BowlColor, Slot384PickDirection> tuple = new Tuple<int, Slot384BowlColor, Slot384PickDirection>(item.PickIndex, GetColorFromResponse(item.Color), GetDirectionFromResponse(item.DirectionMove));
                result.Add(tuple);
            }
            
            return result;
        }

        /// <summary>
        /// Jackpot rewards name their animation after the amount, e.g. amount 2 gives "win_jp_2";
        /// other rewards choose the multiplied variant only when the extra multiplier exceeds 1.
        /// </summary>
        public string GetWinPopupAnimType(Slot384PickItemReward rewardType)
        {
            if (rewardType.Type == "jackpot")
            {
                return $"win_jp_{rewardType.Value.Amount.ToString(CultureInfo.InvariantCulture)}";
            }

            return rewardType.Value.AdditionalMultiplier <= 1 ? "win_value" : "win_value_multiplied";
        }

        /// <summary>
        /// Reads the start-game model only, which UpdateStartGameResponse refreshes after every
        /// pick.
        /// </summary>
        public long GetAccumulateWinAmount()
        {
            return _startGameResponseProvider.Current.AccumulatedWin;
        }
    }
}
