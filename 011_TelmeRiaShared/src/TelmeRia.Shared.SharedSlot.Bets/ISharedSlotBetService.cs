/*
 * Bet state for a shared slot: two events carry MaasBetDto data, and asynchronous methods
 * initialize bets from wagers info and a game id, read bets and the bet token, handle a level-up,
 * and change the wager.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Api;

namespace TelmeRia.Shared.SharedSlot.Bets
{
    public interface ISharedSlotBetService
    {
        event Action<MaasBetDto> BetsUpdated;

        event Action<MaasBetDto> WagerChanged;

        /// <summary>
        /// Settable directly, unlike GetBetTokenAsync, which supplies a token asynchronously.
        /// </summary>
        string BetToken { get; set; }

        Task InitializeBetsAsync(SharedSlotWagersInfo wagersInfo, int gameId);

        Task<MaasBetDto> GetBetsAsync();

        Task OnLevelUpAsync();
        
        Task<string> GetBetTokenAsync();

        Task ChangeWagerAsync(int wager);
    }
}
