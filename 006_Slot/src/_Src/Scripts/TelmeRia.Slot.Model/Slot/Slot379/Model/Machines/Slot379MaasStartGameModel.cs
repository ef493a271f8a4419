/*
 * Carries the start-game response that sets up the machine before the first spin: balance, bet
 * ladder, last and eligible bets, view reels, paytable, any ongoing free spins, and the slot's
 * shape, watermark, super-free-spin and jackpot state. Its interfaces let shared start-game,
 * route, balance and view-reel code read it by interface. Slot379MaasModule exposes its provider
 * as IResponseProvider<ICommunalJackpotBonusProvider> as well, so communal jackpot code reads
 * CommunalJackpotsBonusModel from this same object.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class Slot379MaasStartGameModel : IUserBalanceResponse, IViewReelsResponse, IStartGameRoutResponse, IRouteResponse, ICommunalJackpotBonusProvider
    {
        public          string                 NextRoute                      { get; set; }
        public          long                   BalanceInCoins                 { get; set; }
        public          IList<long>            Bets                           { get; set; }
        public          DynamicMaxBetModel     DynamicMaxBet                  { get; set; }
        public          long             LastBet            { get; set; }
        public          IList<long>            EligibleBets                   { get; set; }
        /// <summary>
        /// Initial symbol grid, in the same list-of-lists shape as the spin model's ViewReels.
        /// </summary>
        public          List<List<int>>        ViewReels                      { get; set; }
        public          long             AccumulatedWin     { get; set; }
        public          List<PaytableItem>     PayTable                       { get; set; }
        public          int                    TotalFreeSpinAmount            { get; set; }
        public          FreeSpinsDto           FreeSpins                      { get; set; }
        public          int                    MysteryFakeReelsIconIdReplacement { get; set; }
        public          List<ShapePositions>   ShapesPositions            { get; set; }
        /// <summary>
        /// Same watermark model type the spin response uses, so the running total can be shown
        /// before any spin.
        /// </summary>
        public          Slot379WatermarksModel Watermarks  { get; set; }
        public          Slot379SuperFreeSpinsInfo                  SuperFreeSpinsInfo             { get; set; }
        public          Slot336MaasJackpots              Jackpots       { get; set; }
        public          CommunalJackpotsBonusModel       CommunalJackpotsBonusModel          { get; set; }
        public TypedBetDto                                       TypedBet                       { get; set; }
    }
}
