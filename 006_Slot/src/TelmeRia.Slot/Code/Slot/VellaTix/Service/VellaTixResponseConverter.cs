/*
 * Converts VellaTix game state into the response shapes the client reads. It maps free-spin routes
 * and counts to mode ids, picks multipliers and bet bases, trims the hat progression and appends
 * feature messages. Most writers come in pairs, one for the SpinResponse model and one for the
 * SpinResult DTO. Both kinds end in an AddFeatureWithValue overload that appends a FeatureMessage
 * under a trigger-type string. The wheel-start setters write bonusChoosenRoom before adding the
 * external bonus game, because that helper reads the room back as the game uid.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Model.Progress;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.ExternalBonus;

namespace TelmeRia.Slot.Slot.VellaTix.Service
{
    // ReSharper disable once InconsistentNaming
    public class VellaTixResponseConverter : IVellaTixResponseConverter
    {
        /// <summary>
        /// Table mapping a route and a free-spin count to a mode id. InitializeItems fills it with
        /// 20 rows: four routes times the counts 7, 14, 21, 28 and 35. GetFreeSpinModeId returns
        /// the first matching row.
        /// </summary>
        private IList<FreeSpinsItem> _fsConfig = new List<FreeSpinsItem>();

        public VellaTixResponseConverter()
        {
            InitializeItems();
        }

        private void InitializeItems()
        {
            _fsConfig.Add(new FreeSpinsItem("freeSpinWilds", 7, 7));
            _fsConfig.Add(new FreeSpinsItem("freeSpinWilds", 14, 12));
            _fsConfig.Add(new FreeSpinsItem("freeSpinWilds", 21, 13));
            _fsConfig.Add(new FreeSpinsItem("freeSpinWilds", 28, 14));
            _fsConfig.Add(new FreeSpinsItem("freeSpinWilds", 35, 15));

            _fsConfig.Add(new FreeSpinsItem("freeSpinWins", 7, 8));
            _fsConfig.Add(new FreeSpinsItem("freeSpinWins", 14, 16));
            _fsConfig.Add(new FreeSpinsItem("freeSpinWins", 21, 17));
            _fsConfig.Add(new FreeSpinsItem("freeSpinWins", 28, 18));
            _fsConfig.Add(new FreeSpinsItem("freeSpinWins", 35, 19));

            _fsConfig.Add(new FreeSpinsItem("freeSpinPrize", 7, 9));
            _fsConfig.Add(new FreeSpinsItem("freeSpinPrize", 14, 20));
            _fsConfig.Add(new FreeSpinsItem("freeSpinPrize", 21, 21));
            _fsConfig.Add(new FreeSpinsItem("freeSpinPrize", 28, 22));
            _fsConfig.Add(new FreeSpinsItem("freeSpinPrize", 35, 23));

            _fsConfig.Add(new FreeSpinsItem("freeSpinSpins", 7, 10));
            _fsConfig.Add(new FreeSpinsItem("freeSpinSpins", 14, 24));
            _fsConfig.Add(new FreeSpinsItem("freeSpinSpins", 21, 25));
            _fsConfig.Add(new FreeSpinsItem("freeSpinSpins", 28, 26));
            _fsConfig.Add(new FreeSpinsItem("freeSpinSpins", 35, 27));
        }

        /// <summary>
        /// The count defaults to 7, and an explicit 0 is also turned into 7, so callers that pass
        /// only a route get the 7-spin row. For example, ("freeSpinWins", 14) gives 16 and
        /// ("freeSpinWins", 0) gives 8. An unknown route, or a count that is not 7, 14, 21, 28 or
        /// 35, returns -1.
        /// </summary>
        public int GetFreeSpinModeId(string route, int fsCount = 7)
        {
            if (fsCount == 0)
            {
                fsCount = 7;
            }

            var item = _fsConfig.FirstOrDefault(i => i.IsMatch(fsCount, route));
            if (item != null)
            {
                return item.FreeSpinModeId;
            }

            return -1;
        }

        /// <summary>
        /// Picks a multiplier by the next route. Wilds use the freeSpinWilds progression when it is
        /// above zero. Wins and spins use multiplierInfo, or 1 and 2 when it is null. Every other
        /// route, freeSpinPrize included, yields -1. progressions is read only on the wilds branch.
        /// </summary>
        public int GetMultiplier(string routeNext, IDictionary<string, int> progressions, int? multiplierInfo)
        {
            switch (routeNext)
            {
                case "freeSpinWilds":
                    // A missing key and a value of 0 or less both fall through to 7. For example,
                    // {freeSpinWilds: 12} returns 12 and {freeSpinWilds: 0} returns 7.
                    if (progressions.TryGetValue("freeSpinWilds", out var newValue) && newValue > 0)
                    {
                        return newValue;
                    }

                    return 7;
                case "freeSpinWins":
                    return multiplierInfo ?? 1;
                case "freeSpinSpins":
                    return multiplierInfo ?? 2;
                default:
                    return -1;
            }
        }

        public bool IsSuperBonusProgressCompletedStart(MaasProgressStateModel progressStateModel)
        {
            var superBonusState = progressStateModel.Get("superBonus");
            // Progress counts as complete once Current is within 0.0001 of Size or past it. Size
            // 10 with Current 10 gives 0 < 0.0001, so true; Current 9.5 gives 0.5, so false.
            return superBonusState.Size - superBonusState.Current < 0.0001f;
        }

        /// <summary>
        /// Prefers this spin's superBonus update, judged against the stored Size. It falls back to
        /// the stored state's own IsCompleted when the spin carried no superBonus update.
        /// </summary>
        public bool IsSuperBonusProgressCompletedSpin(MaasProgressUpdateModel progressUpdateModel, MaasProgressStateModel progressStateModel)
        {
            var superBonusState = progressStateModel.Get("superBonus");
            if (progressUpdateModel.TryGet("superBonus", out var superBonusUpdate))
            {
                return superBonusUpdate.IsCompleted(superBonusState.Size);
            }

            return superBonusState.IsCompleted();
        }

        private class FreeSpinsItem
        {
            public int FreeSpinsCount { get; }
            
            public string FreeSpinsMode { get; }
            
            public int FreeSpinModeId { get; }

            public FreeSpinsItem(string freeSpinsMode, int freeSpinsCount, int freeSpinModeId)
            {
                FreeSpinsCount = freeSpinsCount;
                FreeSpinsMode = freeSpinsMode;
                FreeSpinModeId = freeSpinModeId;
            }
            
            public bool IsMatch(int fsCount, string fsMode)
            {
                // Count and mode must both match exactly, and the string comparison is ordinal and
                // case-sensitive.
                return FreeSpinsCount == fsCount && fsMode == FreeSpinsMode;
            }
        }

        /// <summary>
        /// The base is defaultBet, or averageBet once super bonus progress is complete, then scaled
        /// by prizeMultiplier when one is given. For example, defaultBet 100, averageBet 250.5,
        /// completed, multiplier 3 gives 751.5; with no multiplier the result is 250.5.
        /// </summary>
        public double GetTotalBetFeatureValueSpin(int? prizeMultiplier, double averageBet, long defaultBet,
            bool isSuperBonusProgressCompleted)
        {
            double totalBet = defaultBet;
            if (isSuperBonusProgressCompleted)
            {
                totalBet = averageBet;
            }

            if (prizeMultiplier.HasValue)
            {
                return totalBet * prizeMultiplier.Value;
            }

            return totalBet;
        }

        /// <summary>
        /// For every route except jackpotWheel/play, truncates the hat list in place, so the
        /// caller's dictionary changes. On those routes the dictionary must contain a "hat" key.
        /// </summary>
        public void FixHatProgression(string route, IDictionary<string,List<double>> progressions)
        {
            if (route == "jackpotWheel/play")
            {
                return;
            }

            var hat = progressions["hat"];
            if (hat.Count > 7)
            {
                // With 10 entries, countToRemove is 3, and RemoveRange(7, 3) drops indices 7 to 9
                // and keeps 0 to 6. Lists of seven or fewer are left untouched.
                var countToRemove = hat.Count - 7;
                hat.RemoveRange(7, countToRemove);
            }
        }

        /// <summary>
        /// Marks a start-game response as an unfinished bonus. The room must be set before the
        /// helper call, because the helper turns bonusChoosenRoom into the game uid.
        /// </summary>
        public void SetJackpotWheelStart(StartGameResponse response)
        {
            response.bonusGameCompleted = false;
            response.lastSpinResult.bonusChoosenRoom = 20;
            AddExternalBonusGameToSpinDto(response.lastSpinResult, ExternalBonusGameType.VellaTix_jackpot);
        }

        public void SetFreeSpinWheelStart(StartGameResponse response)
        {
            response.bonusGameCompleted = false;
            response.lastSpinResult.bonusChoosenRoom = 0;
            AddExternalBonusGameToSpinDto(response.lastSpinResult, ExternalBonusGameType.VellaTix_freeSpins);
        }

        public void SetSuperBonusWheelStart(StartGameResponse response)
        {
            response.bonusGameCompleted = false;
            response.lastSpinResult.bonusChoosenRoom = 21;
            AddExternalBonusGameToSpinDto(response.lastSpinResult, ExternalBonusGameType.VellaTix_superbonus);
        }

        /// <summary>
        /// Spin-path counterpart of the start setters: flags the model as a bonus, sets the room
        /// and registers the external bonus game. The callback ignores its argument.
        /// </summary>
        public void SetJackpotWheelSpin(SpinResponse response)
        {
            response.IsBonus = true;
            response.BonusRoom = 20;
            response.AddExternalBonusGame((_) => ExternalBonusGameType.VellaTix_jackpot);
        }
        
        public void SetFreeSpinWheelSpin(SpinResponse response)
        {
            response.IsBonus = true;
            response.BonusRoom = 0;
            response.AddExternalBonusGame((_) => ExternalBonusGameType.VellaTix_freeSpins);
        }
        
        public void SetSuperBonusWheelSpin(SpinResponse response)
        {
            response.IsBonus = true;
            response.BonusRoom = 21;
            response.AddExternalBonusGame((_) => ExternalBonusGameType.VellaTix_superbonus);
        }

        /// <summary>
        /// The Model and Dto variants emit the same trigger type and payload and differ only in
        /// which feature list receives it.
        /// </summary>
        public void AddAverageBetFeatureToModel(SpinResponse response, double averageBet)
        {
            AddFeatureWithValue(response, "AVERAGE_BET", new AverageBetItem {AverageBet = averageBet});
        }

        public void AddAverageBetFeatureToDto(SpinResult response, double averageBet)
        {
            AddFeatureWithValue(response, "AVERAGE_BET", new AverageBetItem {AverageBet = averageBet});
        }

        public void AddDenominationFeatureToDto(SpinResult response, IList<int> bets)
        {
            // The object array is passed directly as the params array, so each bet becomes a
            // separate value. For example, bets [10, 20, 50] give three values, not one nested
            // array.
            AddFeatureWithValue(response, "DENOMINATION_FEATURE", bets.Cast<object>().ToArray());
        }

        public void AddDenominationFeatureToModel(SpinResponse response, IList<int> bets)
        {
            AddFeatureWithValue(response, "DENOMINATION_FEATURE", bets.Cast<object>().ToArray());
        }

        public void AddSpinMultiplierFeatureToDto(SpinResult response, int multiplier)
        {
            AddFeatureWithValue(response, "WIN_MULTIPLIER", new MultiplierMessageItem
            {
                MultiplierValue = multiplier,
                Won = true
            });
        }

        public void AddSpinMultiplierFeatureToModel(SpinResponse response, int multiplier)
        {
            AddFeatureWithValue(response,"WIN_MULTIPLIER", new MultiplierMessageItem
            {
                MultiplierValue = multiplier,
                Won = true
            });
        }

        public void AddTotalBetFeatureToDto(SpinResult response, int multiplier, double totalBet)
        {
            AddFeatureWithValue(response,"TOTAL_BET_MULTIPLIER", new TotalBetMultiplierItem
            {
                multiplier = multiplier,
                totalBet = totalBet
            });
        }

        public void AddDynamicMaxBetToDto(SpinResult response, long originalMaxBet)
        {
            AddFeatureWithValue(response, "DYNAMIC_MAX_BETS", new DynamicMaxBetInfo(true, originalMaxBet));
        }
        
        public void AddTotalBetFeatureToModel(SpinResponse response, int multiplier, double totalBet)
        {
            AddFeatureWithValue(response, "TOTAL_BET_MULTIPLIER", new TotalBetMultiplierItem
            {
                multiplier = multiplier,
                totalBet = totalBet
            });
        }

        /// <summary>
        /// GameUids holds the room number as text, so room 21 becomes "21".
        /// </summary>
        private void AddExternalBonusGameToSpinDto(SpinResult response, ExternalBonusGameType gameType)
        {
            AddFeatureWithValue(response, "EXTERNAL_BONUS_GAME", new MachineExternalBonusGame
            {
                GameType = gameType.String(),
                GameUids = new List<string> {response.bonusChoosenRoom.ToString()}
            });
        }

        /// <summary>
        /// Each call appends a new feature message and does not look for an existing one with the
        /// same trigger type. The values are copied into a new list, so the params array is not
        /// kept.
        /// </summary>
        private void AddFeatureWithValue(SpinResponse response, string triggerType, params object[] values)
        {
            response.Features.Add(new TelmeRia.Core.ReelNetAPI.Model.FeatureMessage
            {
                TriggerType = triggerType,
                Values = new List<object>(values)
            });
        }

        /// <summary>
        /// Same as the model overload, but writes the lower-case fields of the Slots.Common
        /// FeatureMessage into SpinResult.features.
        /// </summary>
        private void AddFeatureWithValue(SpinResult response, string triggerType, params object[] values)
        {
            response.features.Add(new Slots.Common.API.Model.Machine.FeatureMessage
            {
                triggerType = triggerType,
                values = new List<object>(values)
            });
        }
    }
}
