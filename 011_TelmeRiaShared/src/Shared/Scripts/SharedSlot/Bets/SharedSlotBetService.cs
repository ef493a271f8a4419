/*
 * Caches the bet options of every wager of a shared slot and tracks the current bet token.
 * InitializeBetsAsync stores the wager info and game id and loads the bets. Level-ups reload them
 * and raise BetsUpdated. Wager changes switch the active wager and raise WagerChanged with that
 * wager's cached bets. One semaphore serializes initialization, reloads, token reads and wager
 * changes. InitializeBetsAsync has to run first, because every lookup reads _wagersInfo and
 * _gameId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using Slots.Common.API;
using Slots.Common.API.Model;
using Slots.Common.API.Model.SmartBet;

namespace TelmeRia.Shared.SharedSlot.Bets
{
    public class SharedSlotBetService : ISharedSlotBetService, IDisposable
    {
        public event Action<MaasBetDto> BetsUpdated;
        public event Action<MaasBetDto> WagerChanged;
        /// <summary>
        /// Set from the last bet in UpdateBetsAsync and null until one is found. The public setter
        /// writes it without taking the lock.
        /// </summary>
        public string BetToken { get; set; } = null;
        
        /// <summary>
        /// With one permit, only one locked method runs at a time. The helpers they call do not
        /// take it, since a second wait inside a locked method would never complete.
        /// </summary>
        private readonly SemaphoreSlim _betsUpdateLock = new (1, 1);
        
        private readonly ISmartBetApi _betsApi;
        
        /// <summary>
        /// Dictionary of MaasBetDto keyed by wager as a string. UpdateBetsAsync resets it before
        /// reloading, while ChangeWagerAsync reads it without a reset.
        /// </summary>
        private readonly ResponseWithCache<Dictionary<string, MaasBetDto>> _bets =
            new (ResponseCacheTimeOut.None);
        
        private SharedSlotWagersInfo _wagersInfo;
        private int _gameId;
        
        public SharedSlotBetService(ISmartBetApi betsApi)
        {
            _betsApi = betsApi;
        }

        public async Task InitializeBetsAsync(SharedSlotWagersInfo wagersInfo, int gameId)
        {
            using var _ = await _betsUpdateLock.LockAsync();

            _wagersInfo = wagersInfo;
            _gameId = gameId;
            
            await UpdateBetsAsync();
        }

        private async Task<MaasBetDto> UpdateBetsAsync()
        {
            // Resetting first makes the following GetBetsAsync build the dictionary again from the
            // API instead of returning the earlier one.
            _bets.Reset();
            var bets = await GetBetsAsync();

            // Bets are keyed by total bet as text, so a LastBet of 500 looks up "500". If the
            // active wager has no bet with that total, BetToken keeps its previous value.
            if (bets.Bets.TryGetValue(bets.LastBet.ToString(), out var bet))
            {
                BetToken = bet.Token;
            }

            return bets;
        }

        public async Task<MaasBetDto> GetBetsAsync()
        {
            // One API call returns bets for all wagers, which are then split per wager. A later
            // wager change can be answered from the same dictionary.
            var responseBets = await _bets.GetValue(async () =>
            {
                var wagedBets = await _betsApi.GetWagedBetsAsync(_gameId, _wagersInfo.Wagers);

                return _wagersInfo.Wagers.ToDictionary(wager => wager.ToString(), 
                    wager => ToMaasBetDto(wagedBets, wager));
            });
            
            // Only the active wager's entry is returned. For wagers [1, 2] with ActiveWager 2 the
            // key is "2", and an ActiveWager not among Wagers throws KeyNotFoundException.
            return responseBets[_wagersInfo.ActiveWager.ToString()];
        }

        private static MaasBetDto ToMaasBetDto(WagedBetsResponse wagedBets, int activeWager)
        {
            // Keeps the bets of one wager and keys them by TotalBet text. Two bets of that wager
            // with the same TotalBet would make ToDictionary throw.
            var bets = wagedBets.Bets
                .Where(bet => bet.Wager == activeWager)
                .ToDictionary(bet => bet.TotalBet.ToString(),
                    bet => new EligibilityBet { EligibleId = bet.EligibleId, Token = bet.Token });

            // LastBet, HigherMaxBet and OriginalMaxBet come from the shared response, so every
            // wager's dto carries the same values. OriginalMaxBet becomes 0 when it is null.
            return new MaasBetDto(bets, wagedBets.LastBet, wagedBets.HigherMaxBet, wagedBets?.OriginalMaxBet ?? 0);
        }

        public async Task OnLevelUpAsync()
        {
            using var _ = await _betsUpdateLock.LockAsync();

            var bets = await UpdateBetsAsync();
            
            // Raised while the lock is still held, so a handler that awaits another locked method
            // of this service would wait forever.
            BetsUpdated?.Invoke(bets);
        }

        public async Task<string> GetBetTokenAsync()
        {
            using var _ = await _betsUpdateLock.LockAsync();
            
            // The lock makes this read wait for any reload in progress, so it returns the token
            // from the latest finished update.
            return BetToken;
        }

        public async Task ChangeWagerAsync(int wager)
        {
            using var _ = await _betsUpdateLock.LockAsync();
            
            // Changes the active wager in place on the shared wagers info. The read that follows
            // uses the cached dictionary without a reset.
            _wagersInfo.ChangeActiveWager(wager);

            var bets = await GetBetsAsync();
            WagerChanged?.Invoke(bets);
        }

        public void Dispose()
        {
            // A locked method still waiting on or releasing the semaphore after this point gets
            // ObjectDisposedException.
            _betsUpdateLock.Dispose();
        }
    }
    
    public class SharedSlotBetsModule: Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Each lifetime scope gets its own bet cache, token and lock.
            builder.RegisterType<SharedSlotBetService>()
                .As<ISharedSlotBetService>()
                .InstancePerLifetimeScope();
        }
    }
}
