/*
 * Turns the slot's start-game model into the common StartGameResponse. It builds the bet-selection
 * list, copies the session's user level and status, and creates a synthetic last spin result. That
 * spin result carries the view reels, the free-spin counters and progressive states, and a list of
 * feature messages. The private helpers turn jackpots and per-bet progressions into those feature
 * messages, and they merge entries that share a trigger type into one message.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot355.Providers.Progressions;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.API.Model.Machine.Features.ByBet;
using Slots.Common.API.Model.Machine.Jackpot;
using MaasBetType = TelmeRia.Shared.Maas.Model.Bet.BetType;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot376.Providers.StartGame;

public class Slot376StartGameResponseProvider : IProvider<Slot376MaasStartGameModel, StartGameResponse>
{
    private readonly IGameSession _gameSession;
    private readonly ISlot355MaasProgressProvider _progressConverter;

    public Slot376StartGameResponseProvider(IGameSession gameSession, ISlot355MaasProgressProvider progressConverter)
    {
        _gameSession = gameSession;
        _progressConverter = progressConverter;
    }

    public StartGameResponse ConvertObject(Slot376MaasStartGameModel obj)
    {
        var startGameResponse = new StartGameResponse();
        Map(obj, startGameResponse);

        return startGameResponse;
    }

    public void Map(Slot376MaasStartGameModel source, StartGameResponse target)
    {
        // Ids count up from 0 in the order of source.Bets, so bets [100, 500, 1000] get ids 0, 1
        // and 2.
        var betId = 0;
        target.gameFeatures = source.Bets.Select(i => new GameFeature
        {
            value = i, 
            id = betId++, 
            type = GameFeatureType.BetSelect.ToString()
        }).ToList();
        
        // The typed bet value is copied only when the mode resolves to TypeBet; ReelsBet is the
        // value passed as the fallback.
        if (source.TypedBet != null && source.TypedBet.Mode.ParseValuedEnum<MaasBetType>(MaasBetType.ReelsBet) ==
            MaasBetType.TypeBet)
        {
            target.typedBetValue = source.TypedBet.Value;
        }

        target.linesCount = 1;
        target.bonusGameCompleted = true;
        target.payTable = source.PayTable;
        target.userLevel = _gameSession.UserLevel;
        target.userStatus = _gameSession.UserStatus;

        var freeSpinSpin = new SpinResult();
        // The last bet is matched by value against the features built above, and an empty
        // GameFeature stands in when no bet matches.
        var bet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();
     
        freeSpinSpin.betMultiplier = new GameFeature();
        freeSpinSpin.features = new List<FeatureMessage>();
        freeSpinSpin.viewReels = source.ViewReels;
        freeSpinSpin.bet = bet;

        // The spin result is attached before its remaining fields are filled in; because it is the
        // same object, those later assignments still show up in the response.
        target.lastSpinResult = freeSpinSpin;
        freeSpinSpin.totalFreeSpins = source.FreeSpins.TotalFreeSpinAmount;
        // freeSpinsAmount carries the accumulated win, not a count of spins.
        freeSpinSpin.freeSpinsAmount = source.AccumulatedWin;
        freeSpinSpin.freeSpins = source.FreeSpins.CurrentFreeSpinAmount;

        freeSpinSpin.progressiveStates = _progressConverter.CreateProgressiveState(source.ProgressState);
        freeSpinSpin.freeSpinModeId = source.FreeSpinModeId;
        // The jackpot feature is added on every call, and the converter reads
        // source.Jackpots.JackpotsInfo without a null check.
        AddJackpotFeature(freeSpinSpin, ConvertJackpotToFeature(source.Jackpots));
        if (source.WildReelsByBet!=null)
        {
            // Each bet progression feeds two features, its spin progress and its badge counts per
            // reel.
            foreach (var betProgression in source.WildReelsByBet.WildReelsByBetInfos)
            {
                AddProgressByBetFeature(freeSpinSpin, ConvertProgressToFeature(betProgression));
                AddItemsOnReelByBetFeature(freeSpinSpin, ConvertItemsOnReelsToFeature(betProgression));                
            }
        }

        if (source.DynamicMaxBet != null)
        {
            freeSpinSpin.features.Add(new FeatureMessage
            {
                triggerType = "DYNAMIC_MAX_BETS",
                values = new List<object> { new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet) }
            });
        }
    }

    /// <summary>
    /// Wraps every jackpot entry into one JackpotMessage, keeping the id and casting the multiplier
    /// to long.
    /// </summary>
    private JackpotMessage ConvertJackpotToFeature(Slot376MaasJackpots sourceJackpots)
    {
        var jackpot = new JackpotMessage
        {
            Jackpots = new List<JackpotItemMessage>()
        };

        foreach (var jp in sourceJackpots.JackpotsInfo)
        {
            jackpot.Jackpots.Add(new JackpotItemMessage
            {
                Id = jp.JackpotId,
                Value = (long)jp.Multiplier
            });
        }

        return jackpot;
    }

    private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
    {
        spin.features.Add(new FeatureMessage
        {
            triggerType = "JACKPOTS",
            values = new List<object>
            {
                jackpot
            }
        });
    }
    /// <summary>
    /// Keeps a single PROGRESS_FEATURE_BY_BET message per spin, so two bet progressions produce one
    /// message with two values instead of two messages.
    /// </summary>
    private void AddProgressByBetFeature(SpinResult spin, ProgressByBet progressByBet)
    {
        var feature = spin.features.FirstOrDefault(x => x.triggerType == "PROGRESS_FEATURE_BY_BET");
        if (feature != null)
        {
            feature.values.Add(progressByBet);
            return;
        }

        spin.features.Add(new FeatureMessage
        {
            triggerType = "PROGRESS_FEATURE_BY_BET",
            values = new List<object> { progressByBet }
        });
    }

    /// <summary>
    /// Size is the progression's total spins and Value is the spin it has reached.
    /// </summary>
    private ProgressByBet ConvertProgressToFeature(Api.Dto.ProgressiveWildBet.Slot376BetProgressionInfo betProgression)
    {
        return new ProgressByBet
        {
            Size = betProgression.TotalSpins,
            Value = betProgression.CurrentSpin,
            BetValue = betProgression.Bet
        };
    }
    
    
    /// <summary>
    /// Uses the same merge-by-trigger rule as AddProgressByBetFeature, here for
    /// ITEMS_ON_REELS_BY_BET.
    /// </summary>
    private void AddItemsOnReelByBetFeature(SpinResult spin, ItemsOnReelsByBet itemsOnReelsByBet)
    {
        var feature = spin.features.FirstOrDefault(x => x.triggerType == "ITEMS_ON_REELS_BY_BET");
        if (feature != null)
        {
            feature.values.Add(itemsOnReelsByBet);
            return;
        }

        spin.features.Add(new FeatureMessage
        {
            triggerType = "ITEMS_ON_REELS_BY_BET",
            values = new List<object> { itemsOnReelsByBet }
        });
    }
    
    private ItemsOnReelsByBet ConvertItemsOnReelsToFeature(Api.Dto.ProgressiveWildBet.Slot376BetProgressionInfo betProgression)
    {
        return new ItemsOnReelsByBet
        {
            BetValue = betProgression.Bet,
            ItemsCountByReel = betProgression.Badges
        };
    }
}
