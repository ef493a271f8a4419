/*
 * Converts the slot's start-game model into the common-library start-game response. Bets become
 * bet features, and session data fills the user fields. A last-spin result is rebuilt from the
 * saved reels, the last bet, the free-spin counters, the accumulated win and any jackpots.
 * ConvertObject creates a new target and passes it to Map, which can also fill an existing
 * response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot408.Model;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Jackpot;

namespace TelmeRia.Slot.Slot.Slot408.Providers.StartGame;

public class Slot408StartGameResponseProvider : IProvider<Slot408MaasStartGameModel, Slots.Common.API.Model.Machine.StartGameResponse>
{
    private readonly IGameSession _gameSession;

    public Slot408StartGameResponseProvider(IGameSession gameSession)
    {
        _gameSession = gameSession;
    }
    
    public Slots.Common.API.Model.Machine.StartGameResponse ConvertObject(Slot408MaasStartGameModel obj)
    {
        var response = new Slots.Common.API.Model.Machine.StartGameResponse();
        
        Map(obj, response);

        return response;
    }
    
    public void Map(Slot408MaasStartGameModel source, Slots.Common.API.Model.Machine.StartGameResponse target)
    {
        var betId = 0;
        // Bet ids follow list order, so bets [10, 20, 50] become features with ids 0, 1 and 2.
        target.gameFeatures =  source.Bets.Select(b =>
            {
                var gameFeature = new GameFeature { value = b };
                gameFeature.id = betId;
                betId++;
                gameFeature.type = GameFeatureType.Bet.ToString();
                return gameFeature;
            })
            .ToList();

        // The line count and the bonus-completed flag are fixed values here and are not read from
        // the model.
        target.linesCount = 1;
        target.bonusGameCompleted = true;
        target.payTable = source.PayTable;
        target.userLevel = _gameSession.UserLevel;
        target.userStatus = _gameSession.UserStatus;

        var spin = new SpinResult();

        // Picks the bet feature whose value equals the last bet. If none matches, the spin gets an
        // empty feature instead of null.
        var defaultBet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new();
        
        spin.betMultiplier = new GameFeature();
        spin.features = new List<FeatureMessage>();
        spin.viewReels = source.ViewReels;
        spin.bet = defaultBet;
        target.lastSpinResult = spin;
        
        // Without free-spin data, both counters are 0. The accumulated win is cast to double and
        // stored in freeSpinsAmount.
        spin.totalFreeSpins = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
        spin.freeSpinsAmount = (double)source.AccumulatedWin;
        spin.freeSpins = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;

        // A jackpot feature is added only when the model carries jackpots. This must come after
        // the features list is created above.
        if (source.Jackpots != null)
            AddJackpotFeature(spin, ConvertJackpotToFeature(source.Jackpots));

    }
    
    private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot)
    {
        spin.features.Add(new FeatureMessage
        {
            triggerType = "JACKPOTS",
            values = new List<object> { jackpot }
        });
    }

    /// <summary>
    /// Each jackpot item keeps its id and takes its multiplier as its value. The cast to long drops
    /// any fractional part.
    /// </summary>
    private JackpotMessage ConvertJackpotToFeature(Slot336MaasJackpots sourceJackpots)
    {
        var jackpotFeature = new JackpotMessage
        {
            Jackpots = new List<JackpotItemMessage>()
        };
        
        foreach (var item in sourceJackpots.JackpotsInfo)
        {
            jackpotFeature.Jackpots.Add(new JackpotItemMessage
            {
                Id = item.JackpotId,
                Value = (long)item.Multiplier
            });
        }
    
        return jackpotFeature;
    }
}
