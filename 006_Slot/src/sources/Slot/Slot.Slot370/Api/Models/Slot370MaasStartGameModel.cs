/*
 * Holds the game-start response for the slot, mapped from the server reply, and exposes it through
 * shared response interfaces for balance, view reels, routing and jackpot bonuses. The condition
 * registrar reads NextRoute, TotalFreeSpinAmount, FreeSpins and MiniGameInfo from it. These fields
 * decide restore behaviour: whether a wheel game is pending, and whether free spins ended into the
 * bonus game.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.StartGame;
using Slots.Common.API.Model.Machine;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;

namespace TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame
{
   public class Slot370MaasStartGameModel : ICommunalJackpotBonusProvider
         , IViewReelsResponse
         , IUserBalanceResponse
         , IRouteResponse
         , IStartGameRoutResponse

   {
      public long BalanceInCoins { get; set; }
      /// <summary>
      /// Compared with "playBonusGame" to detect free spins that finished into a pending bonus
      /// wheel.
      /// </summary>
      public string NextRoute { get; set; }

      public int AverageBet { get; set; }
      public bool IsAnyFreeSpins { get; set; }
      public List<long> Bets { get; set; }

      public DynamicMaxBetModel DynamicMaxBet { get; set; }
      public long LastBet { get; set; }
      public List<int> EligibleBets { get; set; }

      public List<List<int>> ViewReels { get; set; }

      public long AccumulatedWin { get; set; }

      public List<PaytableItem> PayTable { get; set; }

      /// <summary>
      /// Used as the baseline for free-spin retrigger detection on the first spin after start game.
      /// </summary>
      public int TotalFreeSpinAmount { get; set; }
      public FreeSpinsDto FreeSpins { get; set; }
      public Slot336MaasJackpots Jackpots { get; set; }
      public Slot370MiniGame StartMiniGame { get; set; }
      public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
      public Slot370WheelStartGameProgression Progressions { get; set; }
      /// <summary>
      /// A non-null value means a wheel game is to be restored, which also suppresses the start
      /// popup.
      /// </summary>
      public Slot370StartGameMiniGameInfo MiniGameInfo { get; set; }
      public bool IsFreeSpinsFinishedInBonusGame { get; set; }
      public TypedBetDto TypedBet { get; set; }
   }
}
